namespace Torsatia.Common.Models;

public class SignalResult
{
    public bool IsSuccess { get; set; }
    public string ReasonNotSuccess { get; set; }
    public bool IsError { get; set; }
    public string LogMessage { get; set; }
}
