namespace Torsatia.Common.Models;

public class Tool
{
    public string i = "";
    public string c = "";
    public string p = "";
    public string v = "";
    public string e = "";
    public string h = "";
    public string m = "";
    public string u = "";
    public string k = "";
}
