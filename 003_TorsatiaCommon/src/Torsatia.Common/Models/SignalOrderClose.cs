namespace Torsatia.Common.Models;

public class SignalOrderClose
{
    public string OrderNumber { get; set; }
    public decimal Volume { get; set; }
    public decimal VolumeRatio { get; set; }
    public DateTime SentTime = DateTime.MinValue;
}
