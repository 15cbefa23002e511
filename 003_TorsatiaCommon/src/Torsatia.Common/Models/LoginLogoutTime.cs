namespace Torsatia.Common.Models;

public class LoginLogoutTime
{
    public bool Login_Enable_1 { get; set; }
    public bool Login_Enable_2 { get; set; }
    public bool Logout_Enable_1 { get; set; }
    public bool Logout_Enable_2 { get; set; }
    public string Login_Start_1 { get; set; } = "00:00";
    public string Login_Start_2 { get; set; } = "00:00";
    public string Logout_Start_1 { get; set; } = "00:00";
    public string Logout_Start_2 { get; set; } = "00:00";
    public DateTime? LastLogin1 { get; set; } = DateTime.MinValue;
    public DateTime? LastLogin2 { get; set; } = DateTime.MinValue;
    public DateTime? LastLogout1 { get; set; } = DateTime.MinValue;
    public DateTime? LastLogout2 { get; set; } = DateTime.MinValue;
}
