namespace Torsatia.Common.Models;

public class SymbolInfo
{
    public Enums.SymbolStatus SymbolStatus;
    public long SubscribeCounter;
    public string SymbolCode = "";
    public decimal Divider = 1;
    public decimal VolumeMin { get; set; }
    public decimal VolumeMax { get; set; } = 0.01m;
    public decimal VolumeStep { get; set; } = 0.01m;
    public int VolumePrecision { get; set; } = 2;
    public decimal MarginReq_Buy = 1;
    public decimal MarginReq_Sell = 1;
    public decimal TickValue = 1m;
    public int Digits = 5;
    public decimal Point = 0.00001m;
    public int Lot_Precision { get; set; } = 2;
    public decimal ContractSize = 1;
    public long SymbolId;
    public Dictionary<int, Sessions> Sessions_Quotes { get; set; }
    public Dictionary<int, Sessions> Sessions_Trades { get; set; }
    public string Category { get; set; }
    public decimal Lot_Min { get; set; }
    public decimal Lot_Max { get; set; }
    public decimal Lot_Step { get; set; }
    public decimal StopLevel { get; set; }
    public bool SwapEnable { get; set; }
    public decimal SwapLong { get; set; }
    public decimal SwapShort { get; set; }
    public string SwapType { get; set; }
}
