#pragma warning disable CS8618
namespace Torsatia.Common.Models;

public class UserPair
{
    public string AccountKey { get; set; }
    public string Value { get; set; }
    public DateTime TargetTime { get; set; }
    public bool IsPingingSystemRequire { get; set; } = true;
}
