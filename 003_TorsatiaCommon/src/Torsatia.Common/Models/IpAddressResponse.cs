/*
 * Reports the chosen broker IP, whether a re-login is needed, an error flag, and a ping that
 * starts at -1.
 */
namespace Torsatia.Common.Models
{
    public class IpAddressResponse
    {
        public string BrokerIpAddressSelected { get; set; } = "";
        public bool IsReLoginRequire { get; set; } = false;
        public bool IsError { get; set; } = false;
        public double Ping { get; set; } = -1;
    }
}
