namespace Torsatia.Common.Models;

public class SignalOrderModify
{
    public string OrderNumber { get; set; }
    public decimal OrderPrice { get; set; }
    public decimal StopLoss { get; set; }
    public decimal TakeProfit { get; set; }
    public DateTime SentTime = DateTime.MinValue;
}
