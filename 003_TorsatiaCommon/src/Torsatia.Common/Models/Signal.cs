namespace Torsatia.Common.Models;

public class Signal
{
    public string Key_EndPoint_IpAddress { get; set; }
    public SignalMessage SignalMessage { get; set; }
    public bool PrintLog { get; set; }
}
