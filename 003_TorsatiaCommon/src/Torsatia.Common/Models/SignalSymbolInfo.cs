namespace Torsatia.Common.Models;

public class SignalSymbolInfo
{
    public string symbol_code { get; set; } = "";
    public int digits { get; set; } = 5;
    public decimal vol_min { get; set; } = 0.01m;
    public decimal vol_max { get; set; } = 0.01m;
    public decimal vol_step { get; set; } = 0.01m;
    public int vol_precision { get; set; } = 2;
    public decimal contract_size { get; set; } = 1m;
    public decimal stop_level { get; set; }
}
