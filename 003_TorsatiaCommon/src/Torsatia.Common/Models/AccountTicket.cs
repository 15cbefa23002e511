/*
 * Pairs an account key string, starting empty, with a long ticket as public fields.
 */
namespace Torsatia.Common.Models
{
    public class AccountTicket
    {
        public string AccountKey = "";
        public long Ticket;
    }
}
