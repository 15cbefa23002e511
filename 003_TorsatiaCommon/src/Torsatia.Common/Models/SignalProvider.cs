using System.Collections.Concurrent;
#pragma warning disable CS8618
namespace Torsatia.Common.Models;

public class SignalProvider
{
    public string NameOfSignal { get; set; } = "Demo";
    public ConcurrentDictionary<string, SignalUser> Followers = new();

    public int WebSocket_Port { get; set; } = 4189;
    public bool SendData_BalanceInfo { get; set; }
    public bool SendData_ProfitLossInfo { get; set; }
    public bool SendData_Feed_Live { get; set; }
    public bool Enable { get; set; }
    public bool Log_Show_ReceivedMessage_Incoming { get; set; } = true;
    public bool Log_Show_ReceivedMessage_Outgoing { get; set; } = true;
    public bool Log_Show_Heartbeat { get; set; }
    public bool Log_Show_Login { get; set; } = true;
}
