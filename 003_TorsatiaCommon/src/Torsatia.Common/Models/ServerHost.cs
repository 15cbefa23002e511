namespace Torsatia.Common.Models;

public class ServerHost()
{
    public string IP = "";
    public string Host = "";
    public int Port;
    public bool IsError;
}
