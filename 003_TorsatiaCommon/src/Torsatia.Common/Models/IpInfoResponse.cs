namespace Torsatia.Common.Models;

public class IpInfoResponse
{
    /// <summary>
    /// 1= ipinfo.io
    /// 2= ip-api.com
    /// </summary>
    public byte ProviderId { get; set; }
    public bool Success { get; set; }
    public IpInfoShort IpInfoS { get; set; } = new();
}
