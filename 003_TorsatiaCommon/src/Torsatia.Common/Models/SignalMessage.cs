namespace Torsatia.Common.Models;

public class SignalMessage
{
    public Enums.SignalMethod method { get; set; }
    public string json { get; set; }
    public string version = "1.0";
    public Enums.SignalType type = Enums.SignalType.Response;
    public string token { get; set; }
}
