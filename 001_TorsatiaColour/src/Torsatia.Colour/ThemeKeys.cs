/*
 * Exposes public string constants, grouped by comment into colour families (red, green, blue,
 * orange, yellow, purple, grayscale) and UI elements such as title bar, buttons, combo box, grid,
 * menu, scroll bar, icons and group panels. There is no state and no methods, so nothing depends
 * on call order. All but four values equal their member name character for character, and every
 * value is distinct. Because the members are const, each value is compiled into any assembly that
 * references it, so an edited string only takes effect there after a rebuild.
 */
namespace Torsatia.Colour;

/// <summary>
/// Static, so it cannot be instantiated; the compiler does not reject two constants with the same
/// value, so a new entry must be checked by hand against the existing strings.
/// </summary>
public static class ThemeKeys
{
    /// <summary>
    /// The value carries a c_ prefix that the member name lacks, so code matching on the literal
    /// text must use c_Lime rather than Lime.
    /// </summary>
    public const string Lime = "c_Lime";

    // Red
    public const string RedBack2 = "RedBack2";
    /// <summary>
    /// Each colour family repeats the same five suffixes in the same order: Back2, Back, Relax, the
    /// bare colour, and Dim; Red, Green, Blue, Orange and Purple follow this exactly.
    /// </summary>
    public const string RedBack = "RedBack";
    public const string RedRelax = "RedRelax";
    public const string Red = "Red";
    public const string RedDim = "RedDim";

    // Green
    public const string GreenBack2 = "GreenBack2";
    public const string GreenBack = "GreenBack";
    public const string GreenRelax = "GreenRelax";
    public const string Green = "Green";
    public const string GreenDim = "GreenDim";

    // Blue
    public const string BlueBack2 = "BlueBack2";
    public const string BlueBack = "BlueBack";
    public const string BlueRelax = "BlueRelax";
    public const string Blue = "Blue";
    public const string BlueDim = "BlueDim";

    // Orange
    public const string OrangeBack2 = "OrangeBack2";
    public const string OrangeBack = "OrangeBack";
    public const string OrangeRelax = "OrangeRelax";
    public const string Orange = "Orange";
    public const string OrangeDim = "OrangeDim";

    // Yellow
    public const string YellowBack2 = "YellowBack2";
    public const string YellowBack = "YellowBack";
    public const string YellowRelax = "YellowRelax";
    public const string Yellow = "Yellow";
    public const string YellowDim = "YellowDim";
    /// <summary>
    /// Yellow is the only family with members beyond the five shared suffixes: YellowHighLight and
    /// YellowHighDark.
    /// </summary>
    public const string YellowHighLight = "YellowHighLight";
    public const string YellowHighDark = "YellowHighDark";

    // Purple
    public const string PurpleBack2 = "PurpleBack2";
    public const string PurpleBack = "PurpleBack";
    public const string PurpleRelax = "PurpleRelax";
    public const string Purple = "Purple";
    public const string PurpleDim = "PurpleDim";

    // Grayscale
    public const string White = "White";
    /// <summary>
    /// The grayscale run holds eleven members, White, then Gray9 down to Gray1, then Black, with
    /// the number falling toward Black.
    /// </summary>
    public const string Gray9 = "Gray9";
    public const string Gray8 = "Gray8";
    public const string Gray7 = "Gray7";
    public const string Gray6 = "Gray6";
    public const string Gray5 = "Gray5";
    public const string Gray4 = "Gray4";
    public const string Gray3 = "Gray3";
    public const string Gray2 = "Gray2";
    public const string Gray1 = "Gray1";
    public const string Black = "Black";

    // Title Bar
    public const string Title_Background_Dark = "Title_Background_Dark";
    public const string Title_Background = "Title_Background";
    public const string Title_Background_Body = "Title_Background_Body";
    public const string Title_Foreground = "Title_Foreground";

    // General
    public const string General_MainBorder = "General_MainBorder";
    public const string General_Background = "General_Background";
    public const string General_Background_Medium = "General_Background_Medium";
    public const string General_Border = "General_Border";

    public const string General_Label_Foreground = "General_Label_Foreground";
    public const string General_Label_Foreground_Disabled = "General_Label_Foreground_Disabled";

    public const string General_Disabled_Background = "General_Disabled_Background";
    public const string General_Disabled_Foreground = "General_Disabled_Foreground";

    // Buttons
    public const string Button_Background = "Button_Background";
    /// <summary>
    /// Plain buttons have seven members covering normal, hover, pressed and selected; each coloured
    /// variant below (Orange, Red, Green, Blue) has the same six without Selected, so a coloured
    /// button has no selected key.
    /// </summary>
    public const string Button_Foreground = "Button_Foreground";
    public const string Button_Border = "Button_Border";

    public const string Button_Background_Hover = "Button_Background_Hover";
    public const string Button_Border_Hover = "Button_Border_Hover";

    public const string Button_Background_Pressed = "Button_Background_Pressed";

    public const string Button_Background_Selected = "Button_Background_Selected";

    public const string Button_Background_Orange = "Button_Background_Orange";
    public const string Button_Foreground_Orange = "Button_Foreground_Orange";
    /// <summary>
    /// Unlike its member name, the value inserts Status_ before the colour; Red and Green do the
    /// same, while the Blue border value does not.
    /// </summary>
    public const string Button_Border_Orange = "Button_Border_Status_Orange";
    public const string Button_Background_Hover_Orange = "Button_Background_Hover_Orange";
    public const string Button_Border_Hover_Orange = "Button_Border_Hover_Orange";
    public const string Button_Background_Pressed_Orange = "Button_Background_Pressed_Orange";

    public const string Button_Background_Red = "Button_Background_Red";
    public const string Button_Foreground_Red = "Button_Foreground_Red";
    public const string Button_Border_Red = "Button_Border_Status_Red";
    public const string Button_Background_Hover_Red = "Button_Background_Hover_Red";
    public const string Button_Border_Hover_Red = "Button_Border_Hover_Red";
    public const string Button_Background_Pressed_Red = "Button_Background_Pressed_Red";

    public const string Button_Background_Green = "Button_Background_Green";
    public const string Button_Foreground_Green = "Button_Foreground_Green";
    public const string Button_Border_Green = "Button_Border_Status_Green";
    public const string Button_Background_Hover_Green = "Button_Background_Hover_Green";
    public const string Button_Border_Hover_Green = "Button_Border_Hover_Green";
    public const string Button_Background_Pressed_Green = "Button_Background_Pressed_Green";

    public const string Button_Background_Blue = "Button_Background_Blue";
    public const string Button_Foreground_Blue = "Button_Foreground_Blue";
    /// <summary>
    /// This value keeps the same text as its member name, with no Status_ segment, so the four
    /// coloured border strings do not share one pattern.
    /// </summary>
    public const string Button_Border_Blue = "Button_Border_Blue";
    public const string Button_Background_Hover_Blue = "Button_Background_Hover_Blue";
    public const string Button_Border_Hover_Blue = "Button_Border_Hover_Blue";
    public const string Button_Background_Pressed_Blue = "Button_Background_Pressed_Blue";

    /// <summary>
    /// These three share their suffixes with the StatusColor members Gray, Success and Halfway, but
    /// this class does not refer to StatusColor, so adding a status to one does not add it to the
    /// other.
    /// </summary>
    public const string Status_Success = "Status_Success";
    public const string Status_Halfway = "Status_Halfway";
    public const string Status_Gray = "Status_Gray";

    // Combo Box
    public const string ComboBox_Background = "ComboBox_Background";
    public const string ComboBox_Background_Hover = "ComboBox_Background_Hover";
    public const string ComboBox_Foreground = "ComboBox_Foreground";
    public const string ComboBox_Border = "ComboBox_Border";
    public const string ComboBox_Background_Highlight = "ComboBox_Background_Highlight";
    public const string ComboBox_Background_Selected = "ComboBox_Background_Selected";

    // Tab Control
    public const string TabItem_Selected_Background = "TabItem_Selected_Background";
    /// <summary>
    /// Tab selection has a plain key plus Master and Follower variants; the same Master/Follower
    /// split recurs in the icon and group panel keys.
    /// </summary>
    public const string TabItem_Selected_Background_Master = "TabItem_Selected_Background_Master";
    public const string TabItem_Selected_Background_Follower = "TabItem_Selected_Background_Follower";

    /// <summary>
    /// These text box keys sit under the Tab Control heading but carry the General_ prefix,
    /// grouping them with the general keys by name.
    /// </summary>
    public const string General_TextBox_Background = "General_TextBox_Background";
    public const string General_TextBox_Foreground = "General_TextBox_Foreground";
    public const string General_TextBox_Border = "General_TextBox_Border";
    public const string General_TextBox_ReadOnly_Background = "General_TextBox_ReadOnly_Background";

    // Grid
    public const string Grid_Background = "Grid_Background";
    public const string Grid_Foreground = "Grid_Foreground";
    public const string Grid_AlternatingRowBackground1 = "Grid_AlternatingRowBackground1";
    public const string Grid_AlternatingRowBackground2 = "Grid_AlternatingRowBackground2";
    public const string Grid_Foreground_Disabled = "Grid_Foreground_Disabled";
    /// <summary>
    /// Grid foregrounds come in five colours (Blue, Green, Orange, Red, Purple) plus a disabled
    /// form; Yellow has no grid foreground.
    /// </summary>
    public const string Grid_Foreground_Blue = "Grid_Foreground_Blue";
    public const string Grid_Foreground_Green = "Grid_Foreground_Green";
    public const string Grid_Foreground_Orange = "Grid_Foreground_Orange";
    public const string Grid_Foreground_Red = "Grid_Foreground_Red";
    public const string Grid_Foreground_Purple = "Grid_Foreground_Purple";
    public const string Grid_HorizontalLine = "Grid_HorizontalLine";
    /// <summary>
    /// The value matches the member spelling exactly, so any literal lookup must use
    /// Grid_VerticaLine as written.
    /// </summary>
    public const string Grid_VerticaLine = "Grid_VerticaLine";
    public const string Grid_Highlight_Background = "Grid_Highlight_Background";
    public const string Grid_Highlight_Foreground = "Grid_Highlight_Foreground";

    // Menu Item
    public const string Menu_Background = "Menu_Background";
    public const string Menu_Foreground = "Menu_Foreground";
    public const string Menu_Separator = "Menu_Separator";
    public const string Menu_Border = "Menu_Border";
    public const string Menu_Disabled_Foreground = "Menu_Disabled_Foreground";

    /// <summary>
    /// Menu items have selected and highlight states, each with a background and border, plus a
    /// highlight pair for the disabled case.
    /// </summary>
    public const string MenuItem_Selected_Background = "MenuItem_Selected_Background";
    public const string MenuItem_Selected_Border = "MenuItem_Selected_Border";
    public const string MenuItem_Highlight_Background = "MenuItem_Highlight_Background";
    public const string MenuItem_Highlight_Border = "MenuItem_Highlight_Border";
    public const string MenuItem_Highlight_Disabled_Background = "MenuItem_Highlight_Disabled_Background";
    public const string MenuItem_Highlight_Disabled_Border = "MenuItem_Highlight_Disabled_Border";

    // Trade Speed Colors
    public const string TradeSpeedColor_Foreground_1_White = "TradeSpeedColor_Foreground_1_White";
    /// <summary>
    /// Speed colours are ranked 1 to 5 with the rank and the colour both embedded in each name and
    /// value.
    /// </summary>
    public const string TradeSpeedColor_Foreground_2_Green = "TradeSpeedColor_Foreground_2_Green";
    public const string TradeSpeedColor_Foreground_3_Yellow = "TradeSpeedColor_Foreground_3_Yellow";
    public const string TradeSpeedColor_Foreground_4_Orange = "TradeSpeedColor_Foreground_4_Orange";
    public const string TradeSpeedColor_Foreground_5_Red = "TradeSpeedColor_Foreground_5_Red";

    // Scrollbar
    public const string ScrollBar_Background = "ScrollBar_Background";
    public const string ScrollBar_Thumb_Background = "ScrollBar_Thumb_Background";

    // Icons
    public const string IconPowerDisable = "IconPowerDisable";
    /// <summary>
    /// Power icons cover disabled, busy, login (with Lime and Medium variants) and logout; Master
    /// and Follower icons each come in Darker, Lighter and Disabled.
    /// </summary>
    public const string IconPowerBusy = "IconPowerBusy";
    public const string IconPowerLogin = "IconPowerLogin";
    public const string IconPowerLoginLime = "IconPowerLoginLime";
    public const string IconPowerLoginMedium = "IconPowerLoginMedium";
    public const string IconPowerLogout = "IconPowerLogout";
    public const string IconMasterDarker = "IconMasterDarker";
    public const string IconMasterLighter = "IconMasterLighter";
    public const string IconMasterDisabled = "IconMasterDisabled";
    public const string IconFollowerDarker = "IconFollowerDarker";
    public const string IconFollowerLighter = "IconFollowerLighter";
    public const string IconFollowerDisabled = "IconFollowerDisabled";

    // Group Panel
    public const string GroupPanelHeader_Background_Master = "GroupPanelHeader_Background_Master";
    /// <summary>
    /// Group panels pair Header and Body with Master and Follower, giving four keys.
    /// </summary>
    public const string GroupPanelBody_Background_Master = "GroupPanelBody_Background_Master";
    public const string GroupPanelHeader_Background_Follower = "GroupPanelHeader_Background_Follower";
    public const string GroupPanelBody_Background_Follower = "GroupPanelBody_Background_Follower";

    /// <summary>
    /// Expiry_Foreground follows the group panel keys without a heading of its own.
    /// </summary>
    public const string Expiry_Foreground = "Expiry_Foreground";
}
