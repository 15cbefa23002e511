namespace Torsatia.Common.Models;

public class SignalBalance
{
    public bool ShowBalance;
    public decimal TotalPL;
    public decimal DailyPL;
    public decimal DailyPL_Max = decimal.MinValue;
    public decimal Balance;
    public decimal BalanceRatio;
    public decimal Equity;
    public decimal EquityRatio;
    public decimal Credit;
    public decimal MarginUsed;
    public decimal MarginFree;
    public decimal MarginLevel;
    public decimal UnrealizedNetProfit;
    public decimal UnrealizedGrossProfit;
    public decimal Leverage;
    public decimal First_Balance;
    public decimal previous_balance_amount;
    public decimal DD;
    public decimal DD_Max;
    public decimal DDInPerc;
    public decimal DDInPerc_Max;
}
