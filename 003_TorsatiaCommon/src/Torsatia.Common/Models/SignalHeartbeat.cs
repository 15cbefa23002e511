#pragma warning disable CS8618
namespace Torsatia.Common.Models;

public class SignalHeartbeat
{
    public string ping { get; set; }
    public long ticks { get; set; }
}
