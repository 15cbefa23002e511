namespace Torsatia.Common.Models;

public class IpInfoShort
{
    public bool IsSuccess { get; set; }
    public string Ip { get; set; } = "";
    public string? City { get; set; } = "";
    public string? Region { get; set; }
    public string Country { get; set; } = "";
    public string? Timezone { get; set; }
    public string? Loc { get; set; }
    public string? Org { get; set; }
}
