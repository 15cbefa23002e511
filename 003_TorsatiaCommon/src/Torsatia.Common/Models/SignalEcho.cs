#pragma warning disable CS8618
namespace Torsatia.Common.Models;

public class SignalEcho
{
    public string message { get; set; }
    public string name_of_signal { get; set; }
}
