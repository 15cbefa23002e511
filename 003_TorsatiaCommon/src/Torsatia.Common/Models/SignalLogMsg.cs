namespace Torsatia.Common.Models;

#pragma warning disable CS8618
public class SignalLogMsg
{
    public bool iserror = false;
    public char tag = 'n';
    public string message = "";
}
