namespace Torsatia.Common.Models;

public class MirrorWww()
{
    public bool ENABLE = false;
    public bool ISRUNNING = false;
    public int PORT = 5080;
    public string USERNAME = "";
    public string PASSWORD = "";

    public int LoginAttempts = 5;       
    public int LoginLockoutMin = 15;
}
