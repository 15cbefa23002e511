/*
 * Wraps one AlgoTradeInfo in a public field that stays null until assigned.
 */
namespace Torsatia.Common.Models
{
    public class Algo1
    {
        public AlgoTradeInfo TradeInfo;
    }

}
