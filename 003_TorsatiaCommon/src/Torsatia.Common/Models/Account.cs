/*
 * Holds one trading account's data as a mutable object: broker and connection details, copy rules,
 * money management, targets, filters, notifications, and live figures such as balance, equity,
 * positions and open orders. It has no methods, and apart from ClassName and the private legacy
 * setters every member is public and both readable and writable. Public fields sit beside
 * properties, and Json.NET serializes both by default. Attributes shape the stored form:
 * snake_case keys for the delay settings, write-only legacy setters that feed those settings from
 * older keys, and custom converters for PositionsList and DailyPL_Max. The order lists and
 * PositionsList are ConcurrentDictionary instances, so single adds, reads and removes can run from
 * several threads without outside locking.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Torsatia.Common.Helpers;
using static Torsatia.Common.Helpers.Enums;

namespace Torsatia.Common.Models
{
    /// <summary>
    /// Declares no constructor, so the implicit parameterless one runs the member initializers,
    /// which set every default seen below.
    /// </summary>
    public class Account
    {
        /// <summary>
        /// These are public fields, not properties, yet Json.NET still stores them; all three start
        /// false, while the _Manually and _Expert fields further down start true.
        /// </summary>
        public bool PlacedTypeRandomize_Mobile = false;
        public bool PlacedTypeRandomize_Web = false;
        public bool PlacedTypeRandomize_Signal = false;

        #region User Input Persistence

        /// <summary>
        /// Get-only and expression-bodied, it always returns "Account"; Json.NET writes it on save,
        /// but with no setter a stored value is skipped on load.
        /// </summary>
        public string ClassName => nameof(Account);

        /// <summary>
        /// Key, UniqueID and the two color strings have no initializer and stay null until
        /// assigned.
        /// </summary>
        public string Key { get; set; }

        public string UniqueID { get; set; }
        public string ColorNormal { get; set; }
        public string ColorDebug { get; set; }

        /// <summary>
        /// These strings start empty rather than null on a new instance; an explicit JSON null
        /// still sets them to null on load.
        /// </summary>
        public string tradername { get; set; } = "";
        public string brokerabbr { get; set; } = "";
        public string brokershortname { get; set; } = "";
        public string brokerserver { get; set; } = "";
        public string broker_logo_url { get; set; } = "";
        /// <summary>
        /// A public field that starts as an empty list on each new Account; nothing here limits its
        /// length or checks for duplicate addresses.
        /// </summary>
        public List<BrokerIpAddress> brokerIpAddresses = new List<BrokerIpAddress>();

        public string username { get; set; } = "";
        public string password { get; set; } = "";

        // Multi-OTP Support: "Password:OTP" e.g. "myPass:123456"
        // Used by brokers that require password + 2FA simultaneous transmission
        public string OtpPassword { get; set; } = "";

        /// <summary>
        /// Number is kept as a string and is null until set; IsAddNew starts false.
        /// </summary>
        public string Number { get; set; }
        public bool IsAddNew { get; set; } = false;

        /// <summary>
        /// Locked account is aimed to lock those accounts that user cannot unlock after the first time
        /// This is used in the case of "Expert Edition" to lock those accounts that user installed the second
        /// time while using "FIFO"
        /// </summary>
        public bool LockedAccount { get; set; } = false;

        /// <summary>
        /// Aimed to hide certain accounts that ONLY related to their generated key to make it FIFO and DEACTIVATABLE 2 accounts that shared
        /// their priority to process news
        /// </summary>
        public bool free { get; set; } = false;

        /// <summary>
        /// The proxy strings start empty and are stored whatever the value of proxyenable further
        /// down.
        /// </summary>
        public string custom_CID { get; set; } = "";
        public string proxyserver { get; set; } = "";
        public string proxyusername { get; set; } = "";
        public string proxypassword { get; set; } = "";
        public string proxytype { get; set; } = "";

        /// <summary>
        /// DateTime.MinValue is the earliest DateTime, so it sorts before any real timestamp until
        /// one is assigned.
        /// </summary>
        public DateTime FirstTimeLoaded_Busy_TimeStamp { get; set; } = DateTime.MinValue;
        public bool Is_FirstTimeLoaded_Busy { get; set; } = false;

        // This can be use to ENABLE/DISABLE account FOREVER
        public bool IsAccountNew { get; set; } = false;

        public bool master { get; set; } = false;

        /// <summary>
        /// enable has no initializer, so a new account starts with it false.
        /// </summary>
        public bool enable { get; set; }


        /// <summary>
        /// The Obsolete attribute makes every compile-time use of terminal raise a warning; the
        /// property still reads and writes normally, and TerminalType holds the enum form.
        /// </summary>
        [Obsolete("Use TerminalType instead.")]
        public string terminal { get; set; }

        public Torsatia.Common.Helpers.Enums.Terminal TerminalType { get; set; }
        public bool IsFIFO { get; set; } = false;

        /// <summary>
        /// This string is separate from the decimal Balance in the Volatile region; nothing in this
        /// class keeps the two in step.
        /// </summary>
        public string balance { get; set; }

        /// <summary>
        /// CTRADER_ClientId_Enable starts true and Mapped starts at 0.
        /// </summary>
        public bool CTRADER_ClientId_Enable { get; set; } = true;
        public int Mapped { get; set; } = 0;

        // MT4-Bridge EA Connection Settings - Required for Torsatia.ExpertAdvisor
        public string EA_Host { get; set; } = "127.0.0.1"; // EA bridge host address
        public int EA_Port_Command { get; set; } = 101;    // EA command service port (bidirectional communication)

        public int EA_Port_Data { get; set; } = 102;       // EA data service port (broker -> copier data stream)

        // BACKUP IP ADDRESS FUNCTION (NO LOGIN) 
        // 0 = ALL (BOTH) ON | 1 = USE 1ST (ONE) ONLY | 2 = USE 2ND (TWO) ONLY | 3 = NEITHER OF THEM
        public int BackupIPOption { get; set; } = 0;

        // -----------------------------------------------------
        // PROXY SUPPORT 
        public bool proxyenable { get; set; } = false;

        // CTRADER SETTINGS
        public string CTRADER_ClientId { get; set; }
        public string CTRADER_ClientSecret { get; set; }
        public string CTRADER_RedirectUrl { get; set; }
        public string CTRADER_AuthCode { get; set; }
        public string CTRADER_apiHost { get; set; }
        /// <summary>
        /// CTRADER_apiPort has no initializer and is 0 until set; the other cTrader strings are
        /// null until set.
        /// </summary>
        public int CTRADER_apiPort { get; set; }
        public string CTRADER_Mode { get; set; }
        public long CTRADER_TraderLoginAccountNo { get; set; }
        public string CTRADER_Token { get; set; }
        public string CTRADER_RefreshToken { get; set; }
        /// <summary>
        /// A DateTimeOffset carries its UTC offset with the instant, and this one stays at
        /// default(DateTimeOffset) until assigned.
        /// </summary>
        public DateTimeOffset CTRADER_ExpiresIn { get; set; }

        /// <summary>
        /// © F3.33.5 this is used to show some account details revision done for cTrader but not for MT5...so
        /// we advice user to re-load/re-login these account and once done it will auto-turn-back to FALSE ONLY after re-login .2024.05.07 11:20
        /// </summary>
        public bool ForceToReconnect { get; set; } = false;

        public bool AutoTimerForReconnect_Enable { get; set; } = false;
        /// <summary>
        /// Counted in minutes, it defaults to 60, which is one hour.
        /// </summary>
        public int AutoTimerForReconnect_InMinute { get; set; } = 60;

        // SYMBOLS
        public Dictionary<string, SymbolId> Symbols_BuySide = new Dictionary<string, SymbolId>();
        /// <summary>
        /// Both side dictionaries are public fields that start empty, whereas the Symbols list
        /// below has no initializer and stays null until assigned.
        /// </summary>
        public Dictionary<string, SymbolId> Symbols_SellSide = new Dictionary<string, SymbolId>();

        // _workingSymbolsTable[SIGNAL].SymbolIndex["EURUSD"] = 5
        // _workingSymbolsTable[SIGNAL].SymbolList[5] = "EURUSD"
        public List<SymbolId> Symbols { get; set; }

        public bool autologin { get; set; } = false;

        #region CopierActions
        /// <summary>
        /// autoopen starts true, like autoclose further down.
        /// </summary>
        public bool autoopen { get; set; } = true;


        /// <summary>
        /// @F3.33.4 Choose what auto open to follower<para></para>
        /// 1 = EXCLUSION LIST [ACTIVATED] <para></para>
        /// 2 = INCLUSION LIST [NO WAY HEDGING] <para></para>
        /// 3 = BOTH ABOVE/ALL P/L [MAJORITY] </summary>
        public byte Auto_Open_Option { get; set; } = 3;
        /// <summary>
        /// Auto_Open_Option_HasUpgraded starts false and is a separate flag; the default of 3 on
        /// Auto_Open_Option is code 3 in its list.
        /// </summary>
        public bool Auto_Open_Option_HasUpgraded { get; set; } = false;

        public bool IsHedgeAllow { get; set; } = true; // Applies to Auto_Open_Option AS WELL "NO WAY HEDGING" THIS WILL BE IGNORED!

        /// <summary>
        /// autoclose starts true, yet Auto_Close_Option below has no initializer and starts at 0,
        /// the first code in its list.
        /// </summary>
        public bool autoclose { get; set; } = true;

        /// <summary>
        /// 0 = NO CLOSING (DISABLED) | 1 = BY MAGIC NUMBER | 2 = BY COMMENT |  3 = BY MAGIC AND/OR COMMENT
        /// </summary>
        public byte Auto_Close_Option { get; set; }


        /// <summary>
        /// Counted in seconds, default 30; the flag after it starts false.
        /// </summary>
        public int DoNotCloseTradeAfterConnectionChanged_InSecond { get; set; } = 30;
        public bool CloseMasterTradeWhenFollowerTradeIsClosed { get; set; } = false;

        /// <summary>
        /// CloseTradesAsync has no initializer and starts false; EquityInclCredit starts true, and
        /// Credit is stored separately in the Volatile region.
        /// </summary>
        public bool CloseTradesAsync { get; set; }
        public bool EquityInclCredit { get; set; } = true;
        #endregion

        /// <summary>
        /// These three decimals have no initializer and start at 0.
        /// </summary>
        public decimal VirtualBalance { get; set; }
        public decimal First_Balance { get; set; }
        public decimal First_TotalPL { get; set; }

        #region REQUOTE HANDLING

        /// <summary>
        /// Open retries start at 0 while close retries start at 10; the pauses are in seconds, 60
        /// for open and 30 for close.
        /// </summary>
        public int ReOrder_on_Failed_OpenOrder_Max { get; set; }
        public int ReOrder_on_Failed_OpenOrder_Pause_InSecond { get; set; } = 60;
        public bool Autolink_UnknownOrders { get; set; } = false;
        public int ReOrder_on_Failed_CloseOrder_Max { get; set; } = 10;
        public int ReOrder_on_Failed_CloseOrder_Pause_InSecond { get; set; } = 30;
        #endregion

        #region RepeatOpenOrders
        /// <summary>
        /// 0 = Link to Broker | 1 = Size-based | 2 = Tick-Movement
        /// </summary>
        public int RepeatOpenOrders_Option { get; set; } = 0;
        /// <summary>
        /// RepeatOpenOrders_Option starts at code 0 in its list, and the fixed count and max lot
        /// here also start at 0.
        /// </summary>
        public int RepeatOpenOrders_Fixed { get; set; } = 0;
        public bool RepeatOpenOrders_Fixed_SplitLots { get; set; } = false;
        public decimal RepeatOpenOrders_MaxLot { get; set; } = 0;
        public bool RepeatOpenOrders_Ignore_Broker { get; set; } = false;
        #endregion

        public int Master_DoNotCopy_OlderThan { get; set; } = -1;
        public int Master_DoNotCopy_OlderThan_InHour { get; set; } = 0;
        public int Master_DoNotCopy_OlderThan_Option { get; set; } = 0;



        /// <summary>
        /// Label starts empty, while Master_Mirror_Custom_Comment has no initializer and is null.
        /// </summary>
        public string Label { get; set; } = "";
        public string Master_Mirror_Custom_Comment { get; set; }
        /// <summary>
        /// Market buy and sell flags start true.
        /// </summary>
        public bool market_orders_buy { get; set; } = true;
        public bool market_orders_sell { get; set; } = true;

        /// <summary>
        /// The limit and stop groups each have a main flag plus buy and sell flags, and all six
        /// start false.
        /// </summary>
        public bool pending_orders_limit { get; set; } = false;
        public bool pending_orders_limit_buy { get; set; } = false;
        public bool pending_orders_limit_sell { get; set; } = false;

        public bool pending_orders_stop { get; set; } = false;
        public bool pending_orders_stop_buy { get; set; } = false;
        public bool pending_orders_stop_sell { get; set; } = false;

        public bool pending_orders_updateprice { get; set; } = false;

        public int pending_orders_offset { get; set; }
        /// <summary>
        /// autodeactivate starts false, and autodeactivate_datetime starts at default(DateTime),
        /// which equals DateTime.MinValue.
        /// </summary>
        public bool autodeactivate { get; set; }
        public DateTime autodeactivate_datetime { get; set; }

        public bool IsFirstTime_ToLoad_PendingOrders { get; set; } = true;

        #region Execution Settings

        /// <summary>
        /// With no initializer, PlacedType holds the enum's zero value until set.
        /// </summary>
        public PlacedType PlacedType { get; set; }
        public bool PlacedTypeRandomize { get; set; } = false;
        public bool PlacedTypeRandomize_Manually = true;
        public bool PlacedTypeRandomize_Expert = true;

        /// <summary>
        /// QtyMaxDigits is a plain int that defaults to 2; nothing here limits its range.
        /// </summary>
        public int QtyMaxDigits { get; set; } = 2;

        /// <summary>
        /// The property and its type share the name CopyOrder_Magic; C# resolves the name to the
        /// type or the property as the context needs, and the same holds for PlacedType,
        /// CopyOrder_Comment, MirrorLoginType, ConnectionStatus and MirrorStatus.
        /// </summary>
        public CopyOrder_Magic CopyOrder_Magic { get; set; }
        public string MagicNumber { get; set; }

        public long SlippageMax_InPoint { get; set; }
        /// <summary>
        /// The three reverse flags have no initializer and start false.
        /// </summary>
        public bool reverse { get; set; }
        public bool reverse_tpsl { get; set; }
        public bool reverse_tpsl_auto_distance {  get; set; }

        public string note {  get; set; }
        /// <summary>
        /// JsonProperty fixes the stored key to this snake_case name, so the C# property can be
        /// renamed without changing what saved files contain.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("delay_opentrades_ms_enable")]
        public bool DelayOpenTradesMsEnable { get; set; }
        /// <summary>
        /// Min and max milliseconds are stored as given; this class does not check that min is at
        /// most max, and both start at 0.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("delay_opentrades_ms_min")]
        public int DelayOpenTradesMsMin { get; set; }
        [Newtonsoft.Json.JsonProperty("delay_opentrades_ms_max")]
        public int DelayOpenTradesMsMax { get; set; }

        [Newtonsoft.Json.JsonProperty("delay_opentrades_point_enable")]
        public bool DelayOpenTradesPointEnable { get; set; }
        [Newtonsoft.Json.JsonProperty("delay_opentrades_point_max")]
        public int DelayOpenTradesPointMax { get; set; }

        /// <summary>
        /// The close-trade delays repeat the open-trade layout, each with its own snake_case key.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("delay_closetrades_ms_enable")]
        public bool DelayCloseTradesMsEnable { get; set; }
        [Newtonsoft.Json.JsonProperty("delay_closetrades_ms_min")]
        public int DelayCloseTradesMsMin { get; set; }
        [Newtonsoft.Json.JsonProperty("delay_closetrades_ms_max")]
        public int DelayCloseTradesMsMax { get; set; }

        [Newtonsoft.Json.JsonProperty("delay_closetrades_point_enable")]
        public bool DelayCloseTradesPointEnable { get; set; }
        [Newtonsoft.Json.JsonProperty("delay_closetrades_point_max")]
        public int DelayCloseTradesPointMax { get; set; }

        // Backward-compatibility: deserialize old keys
        [Newtonsoft.Json.JsonProperty("master_delay_trades_ms_enable")]
        private bool LegacyDelayOpenTradesMsEnable { set => DelayOpenTradesMsEnable = value; }

        /// <summary>
        /// Each Legacy property is private with only a setter: Json.NET reads the old key through
        /// its JsonProperty attribute and forwards the value to the current property, but never
        /// writes it back, since it cannot be read. If a file holds both the old and new key, the
        /// one read later wins.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("master_delay_trades_ms_min")]
        private int LegacyDelayOpenTradesMsMin { set => DelayOpenTradesMsMin = value; }

        [Newtonsoft.Json.JsonProperty("master_delay_trades_ms_max")]
        private int LegacyDelayOpenTradesMsMax { set => DelayOpenTradesMsMax = value; }

        [Newtonsoft.Json.JsonProperty("master_delay_trades_point_enable")]
        private bool LegacyDelayOpenTradesPointEnable { set => DelayOpenTradesPointEnable = value; }

        [Newtonsoft.Json.JsonProperty("master_delay_trades_point_max")]
        private int LegacyDelayOpenTradesPointMax { set => DelayOpenTradesPointMax = value; }

        /// <summary>
        /// The close-trade legacy keys are named master_delay_closetrades_*, while the open-trade
        /// legacy keys above are master_delay_trades_* without "open".
        /// </summary>
        [Newtonsoft.Json.JsonProperty("master_delay_closetrades_ms_enable")]
        private bool LegacyDelayCloseTradesMsEnable { set => DelayCloseTradesMsEnable = value; }

        [Newtonsoft.Json.JsonProperty("master_delay_closetrades_ms_min")]
        private int LegacyDelayCloseTradesMsMin { set => DelayCloseTradesMsMin = value; }

        [Newtonsoft.Json.JsonProperty("master_delay_closetrades_ms_max")]
        private int LegacyDelayCloseTradesMsMax { set => DelayCloseTradesMsMax = value; }

        [Newtonsoft.Json.JsonProperty("master_delay_closetrades_point_enable")]
        private bool LegacyDelayCloseTradesPointEnable { set => DelayCloseTradesPointEnable = value; }

        [Newtonsoft.Json.JsonProperty("master_delay_closetrades_point_max")]
        private int LegacyDelayCloseTradesPointMax { set => DelayCloseTradesPointMax = value; }

        /// <summary>
        /// The filters are raw strings, null until set; this class does not parse them.
        /// </summary>
        public string FilterMagic { get; set; }
        public string FilterComments { get; set; }
        public string FilterLotSize { get; set; }
        /// <summary>
        /// Prefix and suffix strings are null until set.
        /// </summary>
        public string Prefix_Add_Before_Symbol { get; set; }
        public string Suffix_Add_After_Symbol { get; set; }

        public Torsatia.Common.Helpers.Enums.MM_Mode MM { get; set; }

        /// <summary>
        /// All the MM decimals have no initializer and start at 0.
        /// </summary>
        public decimal MM_Multiplier { get; set; }
        public decimal MM_Multiplier_Normal { get; set; }
        public decimal MM_SameLotAsMasterPerc { get; set; }
        public decimal MM_Multiplier_Ratio { get; set; }
        public decimal MM_FixedLotSize { get; set; }
        public decimal MM_RiskPercentage { get; set; }

        public bool MM_Balance { get; set; }
        public bool MM_Equity { get; set; }
        /// <summary>
        /// MM_UseContractSize is a public field, not a property, and starts false.
        /// </summary>
        public bool MM_UseContractSize = false;
        /// <summary>
        /// Override and filter limits each pair an _Enable flag with a decimal value; all start as
        /// false and 0.
        /// </summary>
        public bool MM_Min_LotSize_Override_Enable { get; set; }
        public decimal MM_Min_LotSize_Override { get; set; }
        public bool MM_Max_LotSize_Override_Enable { get; set; }
        public decimal MM_Max_LotSize_Override { get; set; }

        public bool MM_Min_LotSize_Filter_Enable { get; set; }
        public decimal MM_Min_LotSize_Filter { get; set; }
        public bool MM_Max_LotSize_Filter_Enable { get; set; }
        public decimal MM_Max_LotSize_Filter { get; set; }
        #endregion

        #region CopyOrder_Comment
        public CopyOrder_Comment CopyOrder_Comment { get; set; }
        public string CopyOrder_Comment_Custom { get; set; }
        #endregion

        #region Global Settings

        /// <summary>
        /// LastLoginTimeStamp and LastBrokerServer_Time start at DateTime.MinValue, and IsSelected
        /// starts false.
        /// </summary>
        public bool IsLoginRequire { get; set; } = false;
        public DateTime LastLoginTimeStamp { get; set; }
        public DateTime LastBrokerServer_Time { get; set; }
        public bool IsSelected { get; set; } = false;

        public MirrorLoginType MirrorLoginType { get; set; }
        #endregion
        #endregion

        #region Volatile


        /// <summary>
        /// The backing field is created empty with each Account, so the getter returns a non-null
        /// dictionary until something assigns another value.
        /// </summary>
        private ConcurrentDictionary<string, TradeCount> _PositionsList = new ConcurrentDictionary<string, TradeCount>();
        /// <summary>
        /// The attribute makes Json.NET use PositionsListConverter for this one member instead of
        /// its default dictionary handling.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(PositionsListConverter))]
        public ConcurrentDictionary<string, TradeCount> PositionsList
        {
            get { return _PositionsList; }
            // The setter swaps the whole dictionary; code that kept a reference to the old one
            // keeps seeing the old entries.
            set { _PositionsList = value; }
        }
        

        /// <summary>
        /// The trade counts and quantities start at 0, and IsCountTradesDone starts false.
        /// </summary>
        public bool IsCountTradesDone { get; set; } = false;
        public int PosBuy { get; set; } = 0;
        public decimal QtyBuy { get; set; } = 0;
        public int PosSell { get; set; } = 0;
        public decimal QtySell { get; set; } = 0;

        public int Positions { get; set; } = 0;
        /// <summary>
        /// The _Max figures sit beside their current values, and all start at 0.
        /// </summary>
        public int TotalPos_Max { get; set; } = 0;
        public decimal TotalQty { get; set; } = 0;
        public decimal TotalQty_Max { get; set; } = 0;
        

        public decimal TotalPL { get; set; } = 0;
        public decimal TotalPLInPerc { get; set; } = 0;
        /// <summary>
        /// Balance, Equity and the other money figures are decimals that start at 0.
        /// </summary>
        public decimal Balance { get; set; } = 0;
        public decimal BalanceRatio { get; set; } = 0;
        public decimal Equity { get; set; } = 0;
        public decimal EquityRatio { get; set; } = 0;
        public decimal Credit { get; set; } = 0;
        public decimal MarginUsed { get; set; } = 0;
        public decimal UnrealizedNetProfit { get; set; } = 0;
        public decimal UnrealizedGrossProfit { get; set; } = 0;
        public decimal Leverage { get; set; } = 0;
        public decimal MarginFree { get; set; } = 0;
        public decimal MarginLevel { get; set; } = 0;
        /// <summary>
        /// Drawdown is kept as an amount and as a percent, each with a _Max companion, all starting
        /// at 0.
        /// </summary>
        public decimal DD { get; set; } = 0;
        public decimal DD_Max { get; set; } = 0;
        public decimal DDInPerc { get; set; } = 0;
        public decimal DDInPerc_Max { get; set; } = 0;
        public decimal QtyBuy_Max { get; set; } = 0;
        public decimal QtySell_Max { get; set; } = 0;

        public decimal TotalPoint {  get; set; } = 0;
        public decimal AvgPoint { get; set; } = 0;

        /// <summary>
        /// Both subscription counters start at 0.
        /// </summary>
        public int TotalSubscribed { get; set; } = 0;
        public int TotalSubscribedReceivedQuote { get; set; } = 0;

        public ConnectionStatus ConnectionStatus { get; set; }
        /// <summary>
        /// Ping and the IP location fields are strings with no initializer.
        /// </summary>
        public string Ping { get; set; }
        public string IP_City { get; set; }
        public string IP_Country { get; set; }
        public bool IsLoginBusy { get; set; } = false;
        public MirrorStatus MirrorStatus { get; set; }
        /// <summary>
        /// MirrorStatus_ExtraInfo starts empty rather than null.
        /// </summary>
        public string MirrorStatus_ExtraInfo { get; set; } = "";
        #endregion

        #region TP/SL/SETTINGS


        /// <summary>
        /// Every Account gets its own TicketBox instance.
        /// </summary>
        public TicketBox TicketBox { get; set; } = new TicketBox();

        // LST
        public ConcurrentDictionary<long, OrderInfo> OrdersList { get; set; } = new ConcurrentDictionary<long, OrderInfo>();
        /// <summary>
        /// OrdersList, OrdersList_MASTER and OrdersList_SIGNAL are three separate dictionaries
        /// keyed by long, each starting empty.
        /// </summary>
        public ConcurrentDictionary<long, OrderInfo> OrdersList_MASTER { get; set; } = new ConcurrentDictionary<long, OrderInfo>();
        public ConcurrentDictionary<long, OrderInfo> OrdersList_SIGNAL { get; set; } = new ConcurrentDictionary<long, OrderInfo>();
        /// <summary>
        /// Keyed by symbol string with a byte value, this dictionary starts empty.
        /// </summary>
        public ConcurrentDictionary<string, byte> Failed_OpenOrder_Symbols {  get; set; } = new ConcurrentDictionary<string, byte>();



        /// <summary>
        /// The TP/SL flags all start false.
        /// </summary>
        public bool TP_Enable { get; set; } = false;
        public bool SL_Enable { get; set; } = false;
        public bool TPSL_Modify { get; set; } = false;
        public bool TP_Modify { get; set; } = false;
        public bool SL_Modify { get; set; } = false;
        public bool TPSL_CombineOrder { get; set; } = false;

        public int TP_AddOffsetRandomDistanceMin { get; set; } = 0;
        /// <summary>
        /// TP_AddOffsetRandomDistanceMax has no initializer, so it starts at 0 like the min, and
        /// the SL pair is the same.
        /// </summary>
        public int TP_AddOffsetRandomDistanceMax { get; set; }
        public int SL_AddOffsetRandomDistanceMin { get; set; } = 0;
        public int SL_AddOffsetRandomDistanceMax { get; set; }

        /// <summary>
        /// The setup ranges start disabled with min and max both 0.
        /// </summary>
        public bool TP_SetupRandomDistance {  get; set; } = false;
        public int TP_SetupRandomDistanceMin { get; set; } = 0;
        public int TP_SetupRandomDistanceMax { get; set; } = 0;
        public bool SL_SetupRandomDistance {  get; set; } = false;
        public int SL_SetupRandomDistanceMin { get; set; } = 0;
        public int SL_SetupRandomDistanceMax { get; set; } = 0;
        #endregion

        #region Equity_Protector

        public bool Equity_Protector_MinLevel_Enable { get; set; } = false;
        public decimal Equity_Protector_MinLevel { get; set; } = 0; // if X then don't allow to trade
        /// <summary>
        /// Both protector levels start disabled at 0, while their CloseAllTrades flags start true.
        /// </summary>
        public bool Equity_Protector_MinLevel_CloseAllTrades { get; set; } = true;

        public bool Equity_Protector_MaxLevel_Enable { get; set; } = false;
        public decimal Equity_Protector_MaxLevel { get; set; } = 0; // if X then don't allow to trade
        public bool Equity_Protector_MaxLevel_CloseAllTrades { get; set; } = true;

        /// <summary>
        /// Equity_Protector_IsHit starts false.
        /// </summary>
        public bool Equity_Protector_IsHit { get; set; } = false;
        #endregion

        #region TargetBased


        public Torsatia.Common.Helpers.Enums.TargetBased_Type TargetInAmount_Based { get; set; }
        /// <summary>
        /// TargetInAmount_Based_Upgrade1 starts false.
        /// </summary>
        public bool TargetInAmount_Based_Upgrade1 { get; set; } = false;

        /// <summary>
        /// The amount targets have no initializer, so each starts false or 0.
        /// </summary>
        public bool TargetInAmount_Below_Enable { get; set; }
        public decimal TargetInAmount_Below { get; set; }
        public bool TargetInAmount_Below_Stop { get; set; }

        public bool TargetInAmount_Above_Enable { get; set; }
        public decimal TargetInAmount_Above { get; set; }
        public bool TargetInAmount_Above_Stop { get; set; }

        public bool TargetInPercent_Below_Enable { get; set; }
        public decimal TargetInPercent_Below { get; set; } 
        public bool TargetInPercent_Above_Enable { get; set; }
        public decimal TargetInPercent_Above { get; set; }

        /// <summary>
        /// The point targets are ints, unlike the decimal amount and percent targets.
        /// </summary>
        public bool TargetInPoint_Below_Enable { get; set; } = false;
        public int TargetInPoint_Below { get; set; }

        public bool TargetInPoint_Above_Enable { get; set; }
        public int TargetInPoint_Above { get; set; }

        /// <summary>
        /// The previous balance starts at 0 with time DateTime.MinValue, the earliest possible
        /// DateTime.
        /// </summary>
        public decimal previous_balance_amount { get; set; } = 0;
        public DateTime previous_balance_time { get; set; } = DateTime.MinValue;

        public decimal DailyPL { get; set; }
        /// <summary>
        /// decimal.MinValue is below any real P/L, so any recorded daily value compares greater
        /// than it; the attribute makes Json.NET use SafeDecimalConverter for this one member.
        /// </summary>
        [Newtonsoft.Json.JsonConverter(typeof(SafeDecimalConverter))]
        public decimal DailyPL_Max { get; set; } = decimal.MinValue;
        public bool Daily_ResetPL_Enable { get; set; } = false;

        public string Daily_ResetPL_Time { get; set; } = "01:00"; // 24-hour format, server time
        /// <summary>
        /// Daily_ResetPL_Time is a string, not a TimeSpan, so nothing here checks its format;
        /// Daily_ResetPL_Utc starts false.
        /// </summary>
        public bool Daily_ResetPL_Utc {  get; set; } = false;
        public bool Daily_Enable_ToCopy { get; set; } = true;
        /// <summary>
        /// Each daily target starts disabled, while its _Stop flag starts true.
        /// </summary>
        public bool Daily_TargetInAmount_Below_Enable { get; set; } = false;
        public decimal Daily_TargetInAmount_Below { get; set; }
        public bool Daily_TargetInAmount_Below_Stop { get; set; } = true;
        public bool Daily_TargetInAmount_Above_Enable { get; set; } = false;
        public decimal Daily_TargetInAmount_Above { get; set; }
        public bool Daily_TargetInAmount_Above_Stop { get; set; } = true;
        public bool Daily_TargetInPercent_Below_Enable { get; set; } = false;
        public decimal Daily_TargetInPercent_Below { get; set; }
        public bool Daily_TargetInPercent_Above_Enable { get; set; } = false;
        public decimal Daily_TargetInPercent_Above { get; set; }
        #endregion

        #region CopyTime
        /// <summary>
        /// The bool CopyTime shares its name with the CopyTime class; in the generic argument of
        /// CopyTimes only a type can appear, so that name means the class.
        /// </summary>
        public bool CopyTime { get; set; }
        public string CopyTime_Start {  get; set; }
        public string CopyTime_End { get; set; }
        public Torsatia.Common.Helpers.Enums.TimeZone CopyTime_Zone { get; set; }

        /// <summary>
        /// The dictionary starts empty, and reading a missing day with the indexer throws
        /// KeyNotFoundException, which TryGetValue avoids.
        /// </summary>
        public Dictionary<int, CopyTime> CopyTimes { get; set; } = new Dictionary<int, CopyTime>();  // index represents a day.
        #endregion

        /// <summary>
        /// Both limits are ints with no initializer and start at 0.
        /// </summary>
        public int OpenMaxPerSymbol { get; set; }
        public int OpenMaxTrades { get; set; }

        #region Webhook
        /// <summary>
        /// Webhook and file-drop settings have no initializer, so the flags start false and the
        /// strings null.
        /// </summary>
        public bool Webhook_Enable { get; set; }
        public string Webhook_Path { get; set; } 
        public string Webhook_PIN { get; set; } 
        #endregion

        #region FileDrop
        public bool FileDropTech_Enable { get; set; }

        public string FileDropTech_Path { get; set; }
        public string FileDropTech_Filter {  get; set; }
        #endregion
        public bool IsFollowerSignal {  get; set; } = false;
        public bool IsFollowerSignalConnected { get; set; } = false;
        /// <summary>
        /// The failed-login counter starts at 0.
        /// </summary>
        public int SignalReceiver_LoginFailed_Count { get; set; } = 0;
        /// <summary>
        /// Signal_Provider is a public field holding a new SignalProvider for each Account.
        /// </summary>
        public SignalProvider Signal_Provider = new SignalProvider();
        public string SignalReceiver_IP_Address { get; set; } = "";
        public string SignalReceiver_Username { get; set; } = "";
        public string SignalReceiver_Password { get; set; } = "";
        /// <summary>
        /// The receiver strings start empty except the echo message, which defaults to "Hello".
        /// </summary>
        public string SignalReceiver_Echo_Message { get; set; } = "Hello";

        /// <summary>
        /// The notification flags have no initializer and start false.
        /// </summary>
        public bool EnablePushNotifications { get; set; }
        public bool EnableConnectionNotifications { get; set; }
        public bool EnableDisconnectedNotifications { get; set; }
        /// <summary>
        /// Counted in seconds, default 60; DisconnectedNotifications_Flag starts false.
        /// </summary>
        public int DisconnectedNotifications_InSecond { get; set; } = 60;
        public bool DisconnectedNotifications_Flag { get; set; } = false;
        public bool EnableConnectedNotifications { get; set; }
        public bool EnableTradeNotifications { get; set; }

        #region News Filter
        public bool News_UseFilter { get; set; }
        /// <summary>
        /// ApplyToAllFollowers starts true, while the allow-open and allow-close flags start false.
        /// </summary>
        public bool News_UseFilter_ApplyToAllFollowers { get; set; } = true;
        public bool News_Impact_AllowTradeOpen { get; set; }
        public bool News_Impact_AllowTradeClose { get; set; }

        /// <summary>
        /// All six impact types start included.
        /// </summary>
        public bool News_Impact_Include_High { get; set; } = true;
        public bool News_Impact_Include_Medium { get; set; } = true;
        public bool News_Impact_Include_Low { get; set; } = true;
        public bool News_Impact_Include_Speaks_High { get; set; } = true;
        public bool News_Impact_Include_Speaks_Medium { get; set; } = true;
        public bool News_Impact_Include_Speaks_Low { get; set; } = true;
        /// <summary>
        /// Each before and after window defaults to 5.
        /// </summary>
        public int News_Impact_High_Before { get; set; } = 5;
        public int News_Impact_High_After { get; set; } = 5;
        public int News_Impact_Medium_Before { get; set; } = 5;
        public int News_Impact_Medium_After { get; set; } = 5;
        public int News_Impact_Low_Before { get; set; } = 5;
        public int News_Impact_Low_After { get; set; } = 5;
        /// <summary>
        /// All nine currency flags start true.
        /// </summary>
        public bool News_Currency_USD { get; set; } = true;
        public bool News_Currency_EUR { get; set; } = true;
        public bool News_Currency_GBP { get; set; } = true;
        public bool News_Currency_JPY { get; set; } = true;
        public bool News_Currency_AUD { get; set; } = true;
        public bool News_Currency_NZD { get; set; } = true;
        public bool News_Currency_CHF { get; set; } = true;
        public bool News_Currency_CAD { get; set; } = true;
        public bool News_Currency_CNY { get; set; } = true;
        public bool News_CloseAllTrades_BeforeNews {  get; set; } = false;
        /// <summary>
        /// News_AppliedSymbols starts empty and maps symbol strings to bytes.
        /// </summary>
        public Dictionary<string, byte> News_AppliedSymbols { get; set; } = new Dictionary<string, byte>();
        #endregion

        #region LOGS
        /// <summary>
        /// Debug is null until set, and the three log flags start false.
        /// </summary>
        public string Debug { get; set; }
        public bool Log_Show_Request { get; set; }
        public bool Log_Show_Response { get; set; }
        public bool Log_Show_SymbolSubscribing { get; set; }
        #endregion

        /// <summary>
        /// SubTraders is a public field holding a plain Dictionary, not a concurrent one, and
        /// starts empty.
        /// </summary>
        public Dictionary<string, SubTrader> SubTraders = new Dictionary<string, SubTrader>();

        /// <summary>
        /// IsSaveNeeded has no initializer and starts false.
        /// </summary>
        public bool IsSaveNeeded {  get; set; }
    }
}
