/*
 * Groups the parts of an account key: a Master flag starting false, a trader name, a connector and
 * a company abbreviation.
 */
using Torsatia.Common.Models;
using static Torsatia.Common.Helpers.Enums;

namespace Torsatia.Common.Models
{
    public class AccountKey
    {
        public bool Master { get; set; } = false;
        public string TraderName { get; set; }
        public string Connector { get; set; }
        public string CompanyAbbr { get; set; }

    }
}
