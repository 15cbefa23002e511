/*
 * Holds one quote: bid and ask prices and volumes, the source time, price gaps and the previous
 * prices.
 */
namespace Torsatia.Common.Models
{
    public class DataFeed
    {
        /// <summary>
        /// DateTime.Now.AddHours(24) sets the stamp one day after creation, in local time, and the
        /// class itself never changes it.
        /// </summary>
        public DateTime LastStamp = DateTime.Now.AddHours(24);
        public decimal Bid_Price { get; set; }
        public decimal Ask_Price { get; set; }
        public decimal Bid_Volume { get; set; }
        public decimal Ask_Volume { get; set; }
        public DateTime TheirTime { get; set; }

        public decimal Bid_Price_Gap { get; set; }
        public decimal Ask_Price_Gap { get; set; }

        public decimal Previous_Bid_Price { get; set; }
        public decimal Previous_Ask_Price { get; set; }
    }
}
