namespace Torsatia.Common.Models;

public class SignalUser
{
    public bool IsApproved { get; set; }
    public DateTime ExpiryTime { get; set; }
    public bool IsExpired { get; set; }
    public bool IsPaid { get; set; }
    public bool IsLogin { get; set; }
    public SignalIpAddress IpAddress { get; set; }
    public SignalLogin Login { get; set; }
    public SignalHeartbeat Heartbeat { get; set; }
    public string LastMessageFromUser { get; set; }
    public DateTime FirstTimeStamp { get; set; }
    public DateTime LastTimeStamp { get; set; }
    public string TOKEN_KEY_APPROVAL { get; set; }
    public string TOKEN_KEY_SUBSCRIBE_BALANCEINFO { get; set; }
    public string TOKEN_KEY_SUBSCRIBE_DATAFEED { get; set; }
    public string Note { get; set; }
}
