namespace Torsatia.Common.Models;

public class SymbolId
{
    public bool BasedOnParent { get; set; } = true;
    public long Id { get; set; }
    public string Name { get; set; }
    public int ReSubscribeTimeOut { get; set; }
    public bool IsEnabled = true;
    public bool MM_Enable { get; set; }
    public Enums.MM_Mode MM { get; set; }
    public decimal MM_Multiplier { get; set; }
    public decimal MM_Multiplier_Normal { get; set; }
    public decimal MM_SameLotAsMasterPerc { get; set; }
    public decimal MM_Multiplier_Ratio { get; set; }
    public decimal MM_FixedLotSize { get; set; }
    public decimal MM_RiskPercentage { get; set; }
    public bool MM_UseContractSize { get; set; } = true;
    public bool MM_Balance { get; set; }
    public bool MM_Equity { get; set; }
    
    public bool TP_Enable { get; set; }
    public int TP_InPoint { get; set; }
    public bool SL_Enable { get; set; }
    public int SL_InPoint { get; set; }
    public bool TPSL_CombineOrder { get; set; }
    public bool Hidden_TP { get; set; }
    public bool Hidden_SL { get; set; }

    public bool RandomDistance_TP { get; set; }
    public int RandomDistanceMinTP { get; set; }
    public int RandomDistanceMaxTP { get; set; }
    public bool RandomDistance_SL { get; set; }
    public int RandomDistanceMinSL { get; set; }
    public int RandomDistanceMaxSL { get; set; }
    public bool Gap_Distance_Max_Enable { get; set; }
    public int Gap_Distance_Max_InPoint { get; set; }

    public byte Flag { get; set; }

}
