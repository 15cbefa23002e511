/*
 * Holds the state of one algo trade: trigger, hold time, volume, price and Op direction, the
 * mKey/mSymbol and fKey/fSymbol pairs, ticket and fill, hedge settings, and two busy flags.
 */
using static Torsatia.Common.Helpers.Enums;

namespace Torsatia.Common.Models
{
    public class AlgoTradeInfo
    {
        public long TriggerId { get; set; }
        public int HoldTime { get; set; }
        public decimal VolumeToTrade { get; set; }
        public string AlgoName { get; set; } = string.Empty;

        public decimal OrderPrice { get; set; }
        public Op op { get; set; } = Op.None;
        public DateTime OpenedTime { get; set; } = DateTime.MinValue;
        /// <summary>
        /// OpenedTime starts at DateTime.MinValue and TimeToClose at DateTime.MaxValue, so no real
        /// clock time reaches TimeToClose until it is set.
        /// </summary>
        public DateTime TimeToClose { get; set; } = DateTime.MaxValue;

        public int Digit { get; set; }
        public decimal Point { get; set; }

        public string mKey { get; set; } = string.Empty;
        public string mSymbol { get; set; } = string.Empty;
        public string fKey { get; set; } = string.Empty;
        public string fSymbol { get; set; } = string.Empty;

        public long Ticket { get; set; }

        public decimal OpenedVolume { get; set; }
        public decimal OpenedPrice { get; set; }
        public bool IsHedgeSystem { get; set; }
        public string HedgeReferToKey { get; set; } = string.Empty;
        public bool CloseByFunc { get; set; }

        /// <summary>
        /// Both busy flags start false.
        /// </summary>
        public bool IsOpenOrderBusy { get; set; } = false;
        public bool IsCloseOrderBusy { get; set; } = false;



    }
}
