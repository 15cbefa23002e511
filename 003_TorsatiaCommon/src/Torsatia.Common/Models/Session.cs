namespace Torsatia.Common.Models;

public class Session
{
    public bool Enable { get; set; }
    public string Start { get; set; }
    public string End { get; set; }
}
