using System.Collections.Concurrent;

namespace Torsatia.Common.Models;
public class TicketBox
{
    public bool IsStatusOK { get; set; }
    public ConcurrentDictionary<long, byte> Tickets { get; set; } = [];

    public ConcurrentDictionary<long, TicketPartialCloseInfo> PartialClose_Tickets { get; set; } = [];
}
