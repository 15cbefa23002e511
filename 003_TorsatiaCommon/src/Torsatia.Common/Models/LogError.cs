namespace Torsatia.Common.Models;

public class LogError
{
    public DateTime DT { get; set; }
    public string Msg { get; set; }
    public bool NewFlag { get; set; } = true; 
}
