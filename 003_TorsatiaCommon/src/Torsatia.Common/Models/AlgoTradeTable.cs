/*
 * Maps string keys to AlgoTradeInfo entries in a ConcurrentDictionary that starts empty.
 */
using System.Collections.Concurrent;

namespace Torsatia.Common.Models
{
    public class AlgoTradeTable
    {
        public ConcurrentDictionary<string, AlgoTradeInfo> AlgoTradeFollowers = new ConcurrentDictionary<string, AlgoTradeInfo>();

    }
}
