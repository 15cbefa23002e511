namespace Torsatia.Common.Models;

#pragma warning disable CS8618
public class SignalLogout
{
    public string name_of_signal = "";
}
