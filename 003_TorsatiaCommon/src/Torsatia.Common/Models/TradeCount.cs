#pragma warning disable CS8618
namespace Torsatia.Common.Models;

public class TradeCount
{
    public int Trades;
    public bool Flag;
}
