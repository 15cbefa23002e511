#pragma warning disable CS8618
namespace Torsatia.Common.Models;

public class SignalLogin
{
    public string trader_name { get; set; }
    public string signal_name { get; set; }
    public string signal_abbr { get; set; }
    public string user_name { get; set; }
    public string password { get; set; }
    public string machine_id { get; set; }
    public int app_instance { get; set; }
}
