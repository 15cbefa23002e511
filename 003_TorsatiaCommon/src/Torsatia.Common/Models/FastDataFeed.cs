/*
 * Plain settable data holder: one string, two decimals and a DateTime value.
 */
namespace Torsatia.Common.Models
{
    public class FastDataFeed
    {
        public string s { get; set; }
        public decimal b { get; set; }
        public decimal a { get; set; }
        public DateTime t { get; set; }
    }
}
