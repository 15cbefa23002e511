namespace Torsatia.Common.Models;

public class SignalBroadcast
{
    public SignalMessage SignalMessage { get; set; }
    public bool PrintLog { get; set; }
}
