namespace Torsatia.Common.Models;

public class TicketPartialCloseInfo
{
    public long TicketNew { get; set; }
    public long TicketOld { get; set; }
    public decimal Lots { get; set; }
}
