/*
 * Describes one broker IP address with its ping, location, server name, selection state, next
 * address and login pass and fail counts.
 */
using System;

namespace Torsatia.Common.Models
{
    public class BrokerIpAddress
    {
        public string IP { get; set; } = "";
        public string Ping { get; set; } = "";
        public string IP_City { get; set; } = "";
        public string IP_Country {  get; set; } = "";
        public string Server { get; set; } = "";
        public bool IsSelected {  get; set; } = false;
        /// <summary>
        /// IsLoginSuccess starts true before any attempt, the counters start at 0, and
        /// LastPassedTimeStamp starts at DateTime.MinValue.
        /// </summary>
        public bool IsLoginSuccess {  get; set; } = true;
        public long CountFailed {  get; set; } = 0;
        public long CountPassed {  get; set; } = 0;
        public string NextIP {  get; set; } = "";

        public DateTime LastPassedTimeStamp { get; set; } = DateTime.MinValue;
        public string LastPing {  get; set; } = "";

    }
}
