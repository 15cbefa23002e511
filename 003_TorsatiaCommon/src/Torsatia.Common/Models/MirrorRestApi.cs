#pragma warning disable CS0618 // Type or member is obsolete
namespace Torsatia.Common.Models;

public class MirrorRestApi()
{
    public bool AUTO_STARTSERVICE = false;
    public bool ENABLE = false;
    public bool ISRUNNING = false;

    public bool Allow_AutoDetectIP = false;
    public bool Allow_AddAccount = false;
    public bool Allow_EditAccount = false;
    public bool Allow_DeleteAccount = false;
    public bool Allow_LoginAccount = false;
    public bool Allow_GetBrokers = false;
    public bool Allow_GetBalances = false;
    public bool Allow_Trading_Open = false;
    public bool Allow_Trading_Close = false;

    [Obsolete("Use Allow_GetTradesHistory instead.")]
    public bool Allow_GetTradeHistorys = false;
    public bool Allow_GetTradesHistory = false;

    public string INSTANCENAME = "";
    public string URL_ADDRESS = @"http://+:17191";
    public int PORT = 17191;
    public int TimeOut_Seconds = 180;
    public string USERNAME = "";
    public string PASSWORD = "";
    public int TOKEN_ExpireMinutes = 60;
    public DateTime LastLoginTime = DateTime.MinValue;
    public int TradesHistory_MaxRow = 100;

    public bool Logging_Show_Request_Global = true;
    public bool Logging_Show_Response_Global = true;
}
