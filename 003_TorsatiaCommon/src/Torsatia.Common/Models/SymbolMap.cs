#pragma warning disable CS8618
namespace Torsatia.Common.Models;

public class SymbolMap
{
    public string Follower_SymbolCode { get; set; }
    public bool IsChecked { get; set; }
}
