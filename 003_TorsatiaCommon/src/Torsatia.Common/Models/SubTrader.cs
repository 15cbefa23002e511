#pragma warning disable CS8618
namespace Torsatia.Common.Models;

public class SubTrader
{
    public string Key { get; set; }
    public string Name { get; set; }
    public string MirrorLoginType { get; set; }
    public string Username { get; set; }
    public string Broker { get; set; }
    public string BrokerAbbr { get; set; }
    public Enums.ConnectionStatus ConnectionStatus { get; set; }
    public string TotalSymbols { get; set; }
    public string Mapped { get; set; }
    public bool Flag { get; set; }
}
