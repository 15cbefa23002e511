/*
 * Holds a name string and a symbol string, both null until assigned.
 */
namespace Torsatia.Common.Models
{
    public class ChemicalElement
    {
        public string name { get; set; }
        public string symbol { get; set; }
    }
}
