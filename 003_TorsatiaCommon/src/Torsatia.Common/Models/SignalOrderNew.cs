namespace Torsatia.Common.Models;

public class SignalOrderNew
{
    public string OrderNumber { get; set; }
    public string Symbol { get; set; }
    public decimal OrderPrice { get; set; }
    public Enums.Op OrderType { get; set; }
    public decimal Volume { get; set; }
    public decimal StopLoss { get; set; }
    public decimal TakeProfit { get; set; }
    public string Comment { get; set; }
    public decimal VolumeRatio { get; set; }
    public DateTime SentTime = DateTime.MinValue;
}
