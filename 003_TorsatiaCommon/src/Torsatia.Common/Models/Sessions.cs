namespace Torsatia.Common.Models;

public class Sessions
{
    public Dictionary<int, Session> ConSessions { get; set; }
}
