namespace Torsatia.Common.Models;

public class SignalApproval
{
    public string name_of_signal = "";
    public bool result = false;
    public string reason = "";
}
