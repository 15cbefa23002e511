namespace Torsatia.Common.Models;

public class PipeInfo
{
    public string PipeName { get; set; }
}
