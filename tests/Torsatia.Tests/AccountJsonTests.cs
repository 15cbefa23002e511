using Newtonsoft.Json;
using Torsatia.Common.Models;

namespace Torsatia.Tests;

public class AccountJsonTests
{
    [Fact]
    public void LegacyDelayKeysLandInTheirProperties()
    {
        var account = JsonConvert.DeserializeObject<Account>(
            """{"master_delay_trades_ms_enable": true, "master_delay_trades_ms_min": 5, "master_delay_closetrades_point_max": 9}""")!;

        Assert.True(account.DelayOpenTradesMsEnable);
        Assert.Equal(5, account.DelayOpenTradesMsMin);
        Assert.Equal(9, account.DelayCloseTradesPointMax);
    }

    [Fact]
    public void PositionsListReadsTheOldAndTheNewForm()
    {
        var account = JsonConvert.DeserializeObject<Account>(
            """{"PositionsList": {"EURUSD": 3, "GBPUSD": {"Trades": 4, "Flag": true}}}""")!;

        Assert.Equal(3, account.PositionsList["EURUSD"].Trades);
        Assert.False(account.PositionsList["EURUSD"].Flag);
        Assert.Equal(4, account.PositionsList["GBPUSD"].Trades);
        Assert.True(account.PositionsList["GBPUSD"].Flag);
    }

    [Fact]
    public void DailyPlMaxSurvivesARoundTripAndReadsNumericStrings()
    {
        var saved = JsonConvert.SerializeObject(new Account());
        Assert.Equal(decimal.MinValue, JsonConvert.DeserializeObject<Account>(saved)!.DailyPL_Max);

        Assert.Equal(12.5m, JsonConvert.DeserializeObject<Account>("""{"DailyPL_Max": "12.5"}""")!.DailyPL_Max);
        Assert.Equal(7m, JsonConvert.DeserializeObject<Account>("""{"DailyPL_Max": 7}""")!.DailyPL_Max);
    }

    [Theory]
    [InlineData("null")]
    [InlineData("\"\"")]
    [InlineData("\"abc\"")]
    [InlineData("1e300")]
    public void DailyPlMaxKeepsItsDefaultOnAValueThatIsNoDecimal(string value)
    {
        var account = JsonConvert.DeserializeObject<Account>($$"""{"DailyPL_Max": {{value}}}""")!;

        Assert.Equal(decimal.MinValue, account.DailyPL_Max);
    }
}
