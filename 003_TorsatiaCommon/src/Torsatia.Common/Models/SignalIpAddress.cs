#pragma warning disable CS8618
namespace Torsatia.Common.Models;

public class SignalIpAddress
{
    public string endpoint { get; set; }
    public int port { get; set; }
}
