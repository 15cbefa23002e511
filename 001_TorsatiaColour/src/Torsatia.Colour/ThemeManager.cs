/*
 * Builds and publishes a WPF brush palette for a light and a dark theme, keyed by string names.
 * The static constructor first registers a fixed set of named palette brushes, then the
 * light-theme role brushes. Each registration goes through GetOrCreateBrush, which stores a new
 * SolidColorBrush both in a private dictionary and in Application.Current.Resources under the same
 * key. SetTheme rewrites the role keys with the other theme's colours on the UI dispatcher, while
 * the palette keys stay as first registered. GetBrush and GetStatusColor read registered brushes
 * back, and a set of log-colour getters plus a char-to-brush switch serve log text colouring.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Torsatia.Colour;

/// <summary>
/// Being static, its state lasts for the life of the app domain. The static constructor runs once,
/// on first use of any member, after all the static field initializers above it. That is why the
/// colour fields and _brushes are already set when ApplyTheme_General runs.
/// </summary>
public static class ThemeManager
{
    /// <summary>
    /// Starts as Light to match the ApplyLightTheme call in the static constructor, so a first
    /// SetTheme(ThemeMode.Light) does nothing. Only SetTheme changes it, and only when
    /// Application.Current exists.
    /// </summary>
    public static ThemeMode CurrentTheme { get; private set; } = ThemeMode.Light;

    // 颜色
    private static readonly Color c_Lime = Colors.Lime;

    /// <summary>
    /// Each hue comes in five steps: Back2 (darkest), Back, Relax, the full colour, and Dim. For
    /// red these are (54,18,17), (128,42,40), (236,89,82), (255,81,76) and (170,65,64). Light-theme
    /// roles mostly use the Relax and Dim steps, and dark-theme roles mostly use the full and Back
    /// steps.
    /// </summary>
    private static readonly Color c_RedBack2 = Color.FromRgb(54, 18, 17);
    private static readonly Color c_RedBack = Color.FromRgb(128, 42, 40);
    private static readonly Color c_RedRelax = Color.FromRgb(236, 89, 82);
    private static readonly Color c_Red = Color.FromRgb(255, 81, 76);
    private static readonly Color c_RedDim = Color.FromRgb(170, 65, 64);

    private static readonly Color c_GreenBack2 = Color.FromRgb(23, 38, 25);
    private static readonly Color c_GreenBack = Color.FromRgb(43, 71, 46);
    private static readonly Color c_GreenRelax = Color.FromRgb(108, 208, 110);
    private static readonly Color c_Green = Color.FromRgb(0, 248, 80);
    private static readonly Color c_GreenDim = Color.FromRgb(0, 148, 67);

    private static readonly Color c_BlueBack2 = Color.FromRgb(0, 33, 54);
    private static readonly Color c_BlueBack = Color.FromRgb(0, 85, 136);
    private static readonly Color c_BlueRelax = Color.FromRgb(64, 143, 248);
    private static readonly Color c_Blue = Color.FromRgb(0, 164, 255);
    private static readonly Color c_BlueDim = Color.FromRgb(0, 106, 166);

    private static readonly Color c_OrangeBack2 = Color.FromRgb(61, 40, 0);
    private static readonly Color c_OrangeBack = Color.FromRgb(166, 108, 0);
    private static readonly Color c_OrangeRelax = Color.FromRgb(241, 161, 72);
    private static readonly Color c_Orange = Color.FromRgb(255, 183, 0);
    private static readonly Color c_OrangeDim = Color.FromRgb(165, 116, 19);

    private static readonly Color c_YellowBack2 = Color.FromRgb(54, 54, 0);
    private static readonly Color c_YellowBack = Color.FromRgb(153, 153, 0);
    private static readonly Color c_YellowRelax = Color.FromRgb(242, 224, 164);
    /// <summary>
    /// Relax, full and Dim yellow share one RGB value, (242,224,164), so any key bound to one of
    /// the three shows the same colour.
    /// </summary>
    private static readonly Color c_Yellow = Color.FromRgb(242, 224, 164);
    private static readonly Color c_YellowDim = Color.FromRgb(242, 224, 164);
    /// <summary>
    /// Two translucent yellows: alpha 128 of 255 gives about 50% opacity and alpha 64 about 25%, so
    /// whatever lies beneath stays visible. The light grid highlight uses the first and the dark
    /// one uses the second.
    /// </summary>
    private static readonly Color c_YellowHighLight = Color.FromArgb(128, 212, 201, 106);
    private static readonly Color c_YellowHighDark = Color.FromArgb(64, 161, 144, 0);

    private static readonly Color c_PurpleBack2 = Color.FromRgb(30, 32, 74);
    private static readonly Color c_PurpleBack = Color.FromRgb(79, 82, 168);
    private static readonly Color c_PurpleRelax = Color.FromRgb(179, 182, 242);
    private static readonly Color c_Purple = Color.FromRgb(125, 128, 214);
    private static readonly Color c_PurpleDim = Color.FromRgb(90, 94, 184);

    /// <summary>
    /// The grays run from White (255) through Gray9 (237) down to Gray1 (31) and Black (0), and a
    /// higher number is lighter. The two themes mostly mirror each other across this scale; for
    /// example, General_Background is Gray8 in light and Gray2 in dark.
    /// </summary>
    private static readonly Color c_White = Color.FromRgb(255, 255, 255);
    private static readonly Color c_Gray9 = Color.FromRgb(237, 237, 237);
    private static readonly Color c_Gray8 = Color.FromRgb(218, 218, 218);
    private static readonly Color c_Gray7 = Color.FromRgb(199, 199, 199);
    private static readonly Color c_Gray6 = Color.FromRgb(156, 156, 156);
    private static readonly Color c_Gray5 = Color.FromRgb(112, 112, 112);
    private static readonly Color c_Gray4 = Color.FromRgb(82, 82, 82);
    private static readonly Color c_Gray3 = Color.FromRgb(62, 62, 62);
    private static readonly Color c_Gray2 = Color.FromRgb(41, 41, 41);
    private static readonly Color c_Gray1 = Color.FromRgb(31, 31, 31);
    private static readonly Color c_Black = Color.FromRgb(0, 0, 0);

    // 颜色笔刷
    private static readonly Dictionary<string, SolidColorBrush> _brushes = [];

    // 默认样式
    static ThemeManager()
    {
        // Palette keys go first, and neither theme method writes them again, so they keep their
        // values across theme switches.
        ApplyTheme_General();
        // Loads the light role keys, so every role key exists before any SetTheme call; this
        // matches CurrentTheme's initial Light value.
        ApplyLightTheme();
    }

    /// <summary>
    /// Registers one brush per palette colour under its hue-and-step name, so UI code can bind to a
    /// raw colour rather than to a role.
    /// </summary>
    private static void ApplyTheme_General()
    {
        // This key keeps the c_ prefix, unlike every other palette key, so lookups must use the
        // exact string "c_Lime".
        GetOrCreateBrush("c_Lime", c_Lime);

        GetOrCreateBrush("RedBack2", c_RedBack2);
        GetOrCreateBrush("RedBack", c_RedBack);
        GetOrCreateBrush("RedRelax", c_RedRelax);
        GetOrCreateBrush("Red", c_Red);
        GetOrCreateBrush("RedDim", c_RedDim);

        GetOrCreateBrush("GreenBack2", c_GreenBack2);
        GetOrCreateBrush("GreenBack", c_GreenBack);
        GetOrCreateBrush("GreenRelax", c_GreenRelax);
        GetOrCreateBrush("Green", c_Green);
        GetOrCreateBrush("GreenDim", c_GreenDim);

        GetOrCreateBrush("BlueBack2", c_BlueBack2);
        GetOrCreateBrush("BlueBack", c_BlueBack);
        GetOrCreateBrush("BlueRelax", c_BlueRelax);
        GetOrCreateBrush("Blue", c_Blue);
        GetOrCreateBrush("BlueDim", c_BlueDim);

        GetOrCreateBrush("OrangeBack2", c_OrangeBack2);
        GetOrCreateBrush("OrangeBack", c_OrangeBack);
        GetOrCreateBrush("OrangeRelax", c_OrangeRelax);
        GetOrCreateBrush("Orange", c_Orange);
        GetOrCreateBrush("OrangeDim", c_OrangeDim);

        GetOrCreateBrush("YellowBack2", c_YellowBack2);
        GetOrCreateBrush("YellowBack", c_YellowBack);
        GetOrCreateBrush("YellowRelax", c_YellowRelax);
        GetOrCreateBrush("Yellow", c_Yellow);
        GetOrCreateBrush("YellowDim", c_YellowDim);
        GetOrCreateBrush("YellowHighLight", c_YellowHighLight);
        GetOrCreateBrush("YellowHighDark", c_YellowHighDark);

        GetOrCreateBrush("PurpleBack2", c_PurpleBack2);
        GetOrCreateBrush("PurpleBack", c_PurpleBack);
        GetOrCreateBrush("PurpleRelax", c_PurpleRelax);
        GetOrCreateBrush("Purple", c_Purple);
        GetOrCreateBrush("PurpleDim", c_PurpleDim);

        GetOrCreateBrush("White", c_White);
        GetOrCreateBrush("Gray9", c_Gray9);
        GetOrCreateBrush("Gray8", c_Gray8);
        GetOrCreateBrush("Gray7", c_Gray7);
        GetOrCreateBrush("Gray6", c_Gray6);
        GetOrCreateBrush("Gray5", c_Gray5);
        GetOrCreateBrush("Gray4", c_Gray4);
        GetOrCreateBrush("Gray3", c_Gray3);
        GetOrCreateBrush("Gray2", c_Gray2);
        GetOrCreateBrush("Gray1", c_Gray1);
        GetOrCreateBrush("Black", c_Black);
    }

    /// <summary>
    /// Maps UI roles (title bar, buttons, menus, grid, icons and so on) to palette colours for the
    /// light theme. It is called from the static constructor and from SetTheme, and each call
    /// replaces the brush object under every role key.
    /// </summary>
    private static void ApplyLightTheme()
    {
        // 标题栏
        GetOrCreateBrush("Title_Background_Dark", c_Gray4);
        GetOrCreateBrush("Title_Background", c_Gray3);
        GetOrCreateBrush("Title_Background_Body", c_Gray7);
        GetOrCreateBrush("Title_Foreground", c_Gray7);

        // 主界面/通用
        GetOrCreateBrush("General_MainBorder", c_Gray6);
        GetOrCreateBrush("General_Background", c_Gray8);
        GetOrCreateBrush("General_Background_Medium", c_Gray5);
        GetOrCreateBrush("General_Border", c_Gray3);
        GetOrCreateBrush("General_Label_Foreground", c_Gray1);
        GetOrCreateBrush("General_Label_Foreground_Disabled", c_Gray5);

        // 禁用
        GetOrCreateBrush("General_Disabled_Background", c_Gray6);
        GetOrCreateBrush("General_Disabled_Foreground", c_Gray3);

        // 按钮
        GetOrCreateBrush("Button_Background", c_Gray6);
        GetOrCreateBrush("Button_Foreground", c_Gray1);
        GetOrCreateBrush("Button_Border", c_Gray3);

        GetOrCreateBrush("Button_Background_Hover", c_Gray5);
        GetOrCreateBrush("Button_Border_Hover", c_Gray4);

        GetOrCreateBrush("Button_Background_Pressed", c_Gray3);
        GetOrCreateBrush("Button_Background_Selected", c_Gray8);

        // Each coloured button set here uses the Relax shade as its resting and pressed background
        // and the Dim shade for hover and status border, with black text.
        GetOrCreateBrush("Button_Background_Orange", c_OrangeRelax);
        GetOrCreateBrush("Button_Foreground_Orange", c_Black);
        GetOrCreateBrush("Button_Border_Status_Orange", c_OrangeDim);
        GetOrCreateBrush("Button_Background_Hover_Orange", c_OrangeDim);
        GetOrCreateBrush("Button_Border_Hover_Orange", c_Gray8);
        GetOrCreateBrush("Button_Background_Pressed_Orange", c_OrangeRelax);

        GetOrCreateBrush("Button_Background_Red", c_RedRelax);
        GetOrCreateBrush("Button_Foreground_Red", c_Black);
        GetOrCreateBrush("Button_Border_Status_Red", c_RedDim);
        GetOrCreateBrush("Button_Background_Hover_Red", c_RedDim);
        GetOrCreateBrush("Button_Border_Hover_Red", c_Gray8);
        GetOrCreateBrush("Button_Background_Pressed_Red", c_RedRelax);

        GetOrCreateBrush("Button_Background_Green", c_GreenRelax);
        GetOrCreateBrush("Button_Foreground_Green", c_Black);
        GetOrCreateBrush("Button_Border_Status_Green", c_GreenDim);
        GetOrCreateBrush("Button_Background_Hover_Green", c_GreenDim);
        GetOrCreateBrush("Button_Border_Hover_Green", c_Gray8);
        GetOrCreateBrush("Button_Background_Pressed_Green", c_GreenRelax);

        GetOrCreateBrush("Button_Background_Blue", c_BlueRelax);
        GetOrCreateBrush("Button_Foreground_Blue", c_Black);
        GetOrCreateBrush("Button_Border_Blue", c_BlueDim);
        GetOrCreateBrush("Button_Background_Hover_Blue", c_BlueDim);
        GetOrCreateBrush("Button_Border_Hover_Blue", c_Gray8);
        GetOrCreateBrush("Button_Background_Pressed_Blue", c_BlueRelax);

        // 状态指示
        GetOrCreateBrush("Status_Success", c_Green);
        // Status_Success and Status_Halfway get the same colours in both themes (full green and
        // yellow); only Status_Gray differs, Gray6 here and Gray3 in dark.
        GetOrCreateBrush("Status_Halfway", c_Yellow);
        GetOrCreateBrush("Status_Gray", c_Gray6);

        // 下拉框
        GetOrCreateBrush("ComboBox_Background", c_Gray9);
        GetOrCreateBrush("ComboBox_Foreground", c_Gray1);
        GetOrCreateBrush("ComboBox_Border", c_Gray3);
        GetOrCreateBrush("ComboBox_Background_Hover", c_Gray5);
        GetOrCreateBrush("ComboBox_Background_Highlight", c_BlueDim);
        GetOrCreateBrush("ComboBox_Background_Selected", c_Gray1);

        // tab
        GetOrCreateBrush("TabItem_Selected_Background", c_Blue);
        GetOrCreateBrush("TabItem_Selected_Background_Master", c_Blue);
        GetOrCreateBrush("TabItem_Selected_Background_Follower", c_OrangeRelax);

        // 文本输入
        GetOrCreateBrush("General_TextBox_Background", c_Gray9);
        GetOrCreateBrush("General_TextBox_Foreground", c_Gray1);
        GetOrCreateBrush("General_TextBox_Border", c_Gray3);
        GetOrCreateBrush("General_TextBox_ReadOnly_Background", c_Gray6);

        // 滚动条
        GetOrCreateBrush("ScrollBar_Background", c_Gray2);
        GetOrCreateBrush("ScrollBar_Thumb_Background", c_Gray4);

        // 图标
        GetOrCreateBrush("IconMasterDarker", c_Blue);
        GetOrCreateBrush("IconMasterLighter", c_BlueDim);
        GetOrCreateBrush("IconMasterDisabled", c_Gray4);
        GetOrCreateBrush("IconFollowerDarker", c_Orange);
        GetOrCreateBrush("IconFollowerLighter", c_OrangeDim);
        GetOrCreateBrush("IconFollowerDisabled", c_Gray4);

        // GroupPanel
        GetOrCreateBrush("GroupPanelHeader_Background_Master", c_BlueRelax);
        GetOrCreateBrush("GroupPanelBody_Background_Master", c_Gray8);
        GetOrCreateBrush("GroupPanelHeader_Background_Follower", c_OrangeRelax);
        GetOrCreateBrush("GroupPanelBody_Background_Follower", c_Gray8);

        // 其他
        GetOrCreateBrush("Expiry_Foreground", c_RedDim);

        // QuickPopMenu

        GetOrCreateBrush("Menu_Background", c_Gray8);
        GetOrCreateBrush("Menu_Foreground", c_Gray1);
        GetOrCreateBrush("Menu_Separator", c_Gray6);
        GetOrCreateBrush("Menu_Border", c_Gray2);
        GetOrCreateBrush("Menu_Disabled_Foreground", c_Gray3);

        GetOrCreateBrush("MenuItem_Selected_Background", c_Gray4);
        GetOrCreateBrush("MenuItem_Selected_Border", c_Gray5);
        GetOrCreateBrush("MenuItem_Highlight_Background", c_Gray6);
        GetOrCreateBrush("MenuItem_Highlight_Border", c_Gray5);
        GetOrCreateBrush("MenuItem_Highlight_Disabled_Background", c_Gray4);
        GetOrCreateBrush("MenuItem_Highlight_Disabled_Border", c_Gray3);

        // OrderTable
        GetOrCreateBrush("Grid_Background", c_Gray8);
        GetOrCreateBrush("Grid_Foreground", c_Gray1);
        GetOrCreateBrush("Grid_AlternatingRowBackground1", c_Gray8);
        GetOrCreateBrush("Grid_AlternatingRowBackground2", c_Gray9);

        GetOrCreateBrush("Grid_Foreground_Disabled", c_Gray4);
        // Coloured grid text uses the Dim shade of each hue here, while the dark theme uses the
        // full hue.
        GetOrCreateBrush("Grid_Foreground_Blue", c_BlueDim);
        GetOrCreateBrush("Grid_Foreground_Green", c_GreenDim);
        GetOrCreateBrush("Grid_Foreground_Orange", c_OrangeDim);
        GetOrCreateBrush("Grid_Foreground_Red", c_RedDim);
        GetOrCreateBrush("Grid_Foreground_Purple", c_PurpleDim);

        GetOrCreateBrush("Grid_HorizontalLine", c_Gray6);
        GetOrCreateBrush("Grid_VerticaLine", c_Gray6);

        // Translucent highlight (alpha 128), so a highlighted grid row still shows the row
        // background underneath.
        GetOrCreateBrush("Grid_Highlight_Background", c_YellowHighLight);
        GetOrCreateBrush("Grid_Highlight_Foreground", c_Gray1);

        // In the light theme this key, despite its name, maps to black; the dark theme maps it to
        // white.
        GetOrCreateBrush("TradeSpeedColor_Foreground_1_White", c_Black);
        GetOrCreateBrush("TradeSpeedColor_Foreground_2_Green", c_GreenDim);
        GetOrCreateBrush("TradeSpeedColor_Foreground_3_Yellow", c_YellowDim);
        GetOrCreateBrush("TradeSpeedColor_Foreground_4_Orange", c_OrangeDim);
        GetOrCreateBrush("TradeSpeedColor_Foreground_5_Red", c_RedDim);

        // Login and LoginLime both map to GreenDim here, and both map to full green in the dark
        // theme, so the two keys always show the same colour.
        GetOrCreateBrush("IconPowerDisable", c_Gray4);
        GetOrCreateBrush("IconPowerBusy", c_OrangeDim);
        GetOrCreateBrush("IconPowerLogin", c_GreenDim);
        GetOrCreateBrush("IconPowerLoginLime", c_GreenDim);
        GetOrCreateBrush("IconPowerLoginMedium", c_BlueDim);
        GetOrCreateBrush("IconPowerLogout", c_Gray4);
    }

    /// <summary>
    /// Dark counterpart of ApplyLightTheme. It writes the same set of role keys, so a switch in
    /// either direction replaces every role brush and none keeps the previous theme's colour. Only
    /// SetTheme calls it.
    /// </summary>
    private static void ApplyDarkTheme()
    {
        // 标题栏
        GetOrCreateBrush("Title_Background_Dark", c_Gray3);
        GetOrCreateBrush("Title_Background", c_Gray4);
        GetOrCreateBrush("Title_Background_Body", c_Gray1);
        GetOrCreateBrush("Title_Foreground", c_Gray8);

        // 主界面/通用
        GetOrCreateBrush("General_MainBorder", c_Gray5);
        GetOrCreateBrush("General_Background", c_Gray2);
        GetOrCreateBrush("General_Background_Medium", c_Gray3);
        GetOrCreateBrush("General_Border", c_Gray4);
        GetOrCreateBrush("General_Label_Foreground", c_Gray7);
        GetOrCreateBrush("General_Label_Foreground_Disabled", c_Gray4);

        // 禁用
        GetOrCreateBrush("General_Disabled_Background", c_Gray3);
        GetOrCreateBrush("General_Disabled_Foreground", c_Gray5);

        // 按钮
        GetOrCreateBrush("Button_Background", c_Gray3);
        GetOrCreateBrush("Button_Foreground", c_Gray8);
        GetOrCreateBrush("Button_Border", c_Gray4);

        GetOrCreateBrush("Button_Background_Hover", c_Gray4);
        GetOrCreateBrush("Button_Border_Hover", c_Gray7);

        GetOrCreateBrush("Button_Background_Pressed", c_Gray5);
        GetOrCreateBrush("Button_Background_Selected", c_Gray5);

        // Dark buttons use the full-strength hue with near-black Gray1 text, where the light theme
        // uses the Relax shade with black text.
        GetOrCreateBrush("Button_Background_Orange", c_Orange);
        GetOrCreateBrush("Button_Foreground_Orange", c_Gray1);
        GetOrCreateBrush("Button_Border_Status_Orange", c_OrangeDim);
        GetOrCreateBrush("Button_Background_Hover_Orange", c_OrangeDim);
        GetOrCreateBrush("Button_Border_Hover_Orange", c_Gray6);
        GetOrCreateBrush("Button_Background_Pressed_Orange", c_Orange);

        GetOrCreateBrush("Button_Background_Red", c_Red);
        GetOrCreateBrush("Button_Foreground_Red", c_Gray1);
        GetOrCreateBrush("Button_Border_Status_Red", c_RedDim);
        GetOrCreateBrush("Button_Background_Hover_Red", c_RedDim);
        GetOrCreateBrush("Button_Border_Hover_Red", c_Gray6);
        GetOrCreateBrush("Button_Background_Pressed_Red", c_Red);

        GetOrCreateBrush("Button_Background_Green", c_Green);
        GetOrCreateBrush("Button_Foreground_Green", c_Gray1);
        GetOrCreateBrush("Button_Border_Status_Green", c_GreenDim);
        GetOrCreateBrush("Button_Background_Hover_Green", c_GreenDim);
        GetOrCreateBrush("Button_Border_Hover_Green", c_Gray6);
        GetOrCreateBrush("Button_Background_Pressed_Green", c_Green);

        GetOrCreateBrush("Button_Background_Blue", c_Blue);
        GetOrCreateBrush("Button_Foreground_Blue", c_Gray1);
        GetOrCreateBrush("Button_Border_Blue", c_BlueDim);
        GetOrCreateBrush("Button_Background_Hover_Blue", c_BlueDim);
        GetOrCreateBrush("Button_Border_Hover_Blue", c_Gray6);
        GetOrCreateBrush("Button_Background_Pressed_Blue", c_Blue);

        // 状态指示
        GetOrCreateBrush("Status_Success", c_Green);
        GetOrCreateBrush("Status_Halfway", c_Yellow);
        GetOrCreateBrush("Status_Gray", c_Gray3);

        // 下拉框
        GetOrCreateBrush("ComboBox_Background", c_Gray3);
        GetOrCreateBrush("ComboBox_Foreground", c_Gray8);
        GetOrCreateBrush("ComboBox_Border", c_Gray3);
        GetOrCreateBrush("ComboBox_Background_Hover", c_Gray4);
        GetOrCreateBrush("ComboBox_Background_Highlight", c_Blue);
        GetOrCreateBrush("ComboBox_Background_Selected", c_Gray8);

        // tab
        GetOrCreateBrush("TabItem_Selected_Background", c_Blue);
        GetOrCreateBrush("TabItem_Selected_Background_Master", c_BlueRelax);
        // Master and follower tabs take blue Relax and orange Back here, where the light theme
        // uses full blue and orange Relax.
        GetOrCreateBrush("TabItem_Selected_Background_Follower", c_OrangeBack);

        // 文本输入
        GetOrCreateBrush("General_TextBox_Background", c_Gray3);
        GetOrCreateBrush("General_TextBox_Foreground", c_Gray8);
        GetOrCreateBrush("General_TextBox_Border", c_Gray4);
        GetOrCreateBrush("General_TextBox_ReadOnly_Background", c_Gray5);

        // 滚动条
        GetOrCreateBrush("ScrollBar_Background", c_Gray8);
        // Unlike most roles, the scroll-bar track is light (Gray8) in the dark theme and dark
        // (Gray2) in the light theme.
        GetOrCreateBrush("ScrollBar_Thumb_Background", c_Gray4);

        // 图标
        GetOrCreateBrush("IconMasterDarker", c_BlueBack);
        GetOrCreateBrush("IconMasterLighter", c_Blue);
        GetOrCreateBrush("IconMasterDisabled", c_Gray5);
        GetOrCreateBrush("IconFollowerDarker", c_OrangeBack);
        GetOrCreateBrush("IconFollowerLighter", c_Orange);
        GetOrCreateBrush("IconFollowerDisabled", c_Gray5);

        // GroupPanel
        GetOrCreateBrush("GroupPanelHeader_Background_Master", c_BlueBack);
        GetOrCreateBrush("GroupPanelBody_Background_Master", c_Gray2);
        GetOrCreateBrush("GroupPanelHeader_Background_Follower", c_OrangeBack);
        GetOrCreateBrush("GroupPanelBody_Background_Follower", c_Gray2);

        // 其他
        GetOrCreateBrush("Expiry_Foreground", c_Red);

        // QuickPopMenu

        GetOrCreateBrush("Menu_Background", c_Gray1);
        GetOrCreateBrush("Menu_Foreground", c_Gray8);
        GetOrCreateBrush("Menu_Separator", c_Gray2);
        GetOrCreateBrush("Menu_Border", c_Gray2);
        GetOrCreateBrush("Menu_Disabled_Foreground", c_Gray2);

        GetOrCreateBrush("MenuItem_Selected_Background", c_Gray2);
        GetOrCreateBrush("MenuItem_Selected_Border", c_Gray5);
        GetOrCreateBrush("MenuItem_Highlight_Background", c_Gray3);
        GetOrCreateBrush("MenuItem_Highlight_Border", c_Gray5);
        GetOrCreateBrush("MenuItem_Highlight_Disabled_Background", c_Gray3);
        GetOrCreateBrush("MenuItem_Highlight_Disabled_Border", c_Gray2);

        // OrderTable
        GetOrCreateBrush("Grid_Background", c_Gray1);
        GetOrCreateBrush("Grid_Foreground", c_Gray8);
        GetOrCreateBrush("Grid_AlternatingRowBackground1", c_Gray2);
        GetOrCreateBrush("Grid_AlternatingRowBackground2", c_Gray3);

        GetOrCreateBrush("Grid_Foreground_Disabled", c_Gray5);
        GetOrCreateBrush("Grid_Foreground_Blue", c_Blue);
        GetOrCreateBrush("Grid_Foreground_Green", c_Green);
        GetOrCreateBrush("Grid_Foreground_Orange", c_Orange);
        GetOrCreateBrush("Grid_Foreground_Red", c_Red);
        GetOrCreateBrush("Grid_Foreground_Purple", c_Purple);

        GetOrCreateBrush("Grid_HorizontalLine", c_Gray3);
        GetOrCreateBrush("Grid_VerticaLine", c_Gray2);

        // Quarter-opacity dark yellow (alpha 64) lies over the Gray1 to Gray3 grid rows of this
        // theme.
        GetOrCreateBrush("Grid_Highlight_Background", c_YellowHighDark);
        GetOrCreateBrush("Grid_Highlight_Foreground", c_Gray8);

        GetOrCreateBrush("TradeSpeedColor_Foreground_1_White", c_White);
        GetOrCreateBrush("TradeSpeedColor_Foreground_2_Green", c_Green);
        GetOrCreateBrush("TradeSpeedColor_Foreground_3_Yellow", c_Yellow);
        GetOrCreateBrush("TradeSpeedColor_Foreground_4_Orange", c_Orange);
        GetOrCreateBrush("TradeSpeedColor_Foreground_5_Red", c_Red);

        GetOrCreateBrush("IconPowerDisable", c_Gray5);
        GetOrCreateBrush("IconPowerBusy", c_Orange);
        GetOrCreateBrush("IconPowerLogin", c_Green);
        GetOrCreateBrush("IconPowerLoginLime", c_Green);
        GetOrCreateBrush("IconPowerLoginMedium", c_Blue);
        GetOrCreateBrush("IconPowerLogout", c_Gray4);
    }

    /// <summary>
    /// Records the new mode, then rewrites all role brushes through the application's dispatcher.
    /// Dispatcher.Invoke runs the rewrite on the dispatcher thread and blocks the caller until it
    /// finishes; from that thread itself it runs directly.
    /// </summary>
    public static void SetTheme(ThemeMode mode)
    {
        // With no application there are no resources to update, and CurrentTheme is left
        // unchanged, so a later call with the same mode will try again.
        if (Application.Current == null) return;
        // Repeating the current mode returns early, so no brushes are recreated and existing
        // references stay as they are.
        if (CurrentTheme == mode) return;

        // Set before the dispatch, so readers of CurrentTheme, such as the log-colour getters, see
        // the new mode even before the brushes are replaced.
        CurrentTheme = mode;

        Application.Current.Dispatcher.Invoke(() =>
        {
            // Any mode other than Dark loads the light colours.
            if (mode == ThemeMode.Dark) ApplyDarkTheme();
            else ApplyLightTheme();
        });
    }

    /// <summary>
    /// Tries the private dictionary first, and for an unknown key falls back to the label
    /// foreground brush. For example, GetBrush("Red") returns the (255,81,76) brush, while
    /// GetBrush("NoSuchKey") under the light theme returns the Gray1 (31,31,31) label brush.
    /// </summary>
    public static SolidColorBrush GetBrush(string key)
    {
        // The dictionary holds the brush most recently written for each key, even one written
        // while Application.Current was null, so this path works before the application exists.
        if (_brushes.ContainsKey(key)) return _brushes[key];
        // Read from the application resources rather than from the dictionary, so it returns
        // whatever is stored there under that key at the moment of the call.
        if (Application.Current != null) return (SolidColorBrush)Application.Current.Resources["General_Label_Foreground"];
        // With no application there is no fallback resource, so unknown keys get the shared
        // Brushes.Black.
        return Brushes.Black;
    }

    /// <summary>
    /// Always makes a new brush and stores it under the key in both the dictionary and the
    /// application resources, replacing any earlier brush; an existing entry is never reused.
    /// Replacing the resource object, instead of changing the old brush's Color, is what lets
    /// DynamicResource references pick up a theme switch. Code still holding the old brush keeps
    /// the old colour.
    /// </summary>
    public static SolidColorBrush GetOrCreateBrush(string key, Color color)
    {
        try
        {
            SolidColorBrush brush = new(color);
            // Written before Application.Current is touched, so the dictionary is updated even
            // when the next line throws.
            _brushes[key] = brush;
            // With no running application, Application.Current is null and this line throws
            // NullReferenceException. The catch turns that into a Black return, and the dictionary
            // entry written above stays.
            Application.Current.Resources[key] = brush;
            return brush;
        }
        catch
        {
            // Every failure is swallowed and shows only in this return value, which every caller
            // in this class ignores.
            return Brushes.Black;
        }
    }

    /// <summary>
    /// Maps Success to Status_Success, Halfway to Status_Halfway and any other value to
    /// Status_Gray. In both themes Success is the full green (0,248,80); Gray is Gray6 in light and
    /// Gray3 in dark.
    /// </summary>
    public static SolidColorBrush GetStatusColor(StatusColor statusColor)
    {
        try
        {
            // Reads Application.Current.Resources rather than the private dictionary, so it needs
            // a running application and reflects the theme last applied there.
            if (Application.Current != null)
            {
                if (statusColor == StatusColor.Success) return (SolidColorBrush)Application.Current.Resources["Status_Success"];
                if (statusColor == StatusColor.Halfway) return (SolidColorBrush)Application.Current.Resources["Status_Halfway"];
                return (SolidColorBrush)Application.Current.Resources["Status_Gray"];
            }
            return Brushes.Black;
        }
        catch
        {
            // An invalid cast or any other exception also yields black instead of propagating to
            // the caller.
            return Brushes.Black;
        }
    }

    /// <summary>
    /// Builds a new brush from explicit ARGB bytes on every call, so each read of a getter that
    /// uses it returns a separate instance, unlike the shared predefined Brushes members.
    /// </summary>
    private static SolidColorBrush B(byte a, byte r, byte g, byte b)
        => new SolidColorBrush(Color.FromArgb(a, r, g, b));

    /// <summary>
    /// Opaque shorthand: alpha is fixed at 0xFF (255).
    /// </summary>
    private static SolidColorBrush B(byte r, byte g, byte b)
        => B(0xFF, r, g, b);


    //=== 日志等级颜色
    public static SolidColorBrush LogLevelGreen
    {
        // Like every log-colour getter below, both branches give the same colour, so CurrentTheme
        // does not change the result; getters built with B return a new brush on each read.
        get
        {
            if (CurrentTheme != ThemeMode.Dark) return B(134, 253, 133);
            return B(134, 253, 133);
        }
    }

    public static SolidColorBrush LogLevelBlue
    {
        get
        {
            // Returns the shared predefined DodgerBlue brush, so the same frozen instance comes
            // back on every read and cannot be modified.
            if (CurrentTheme != ThemeMode.Dark) return Brushes.DodgerBlue;
            return Brushes.DodgerBlue;
        }
    }

    public static SolidColorBrush LogLevelPurple
    {
        get
        {
            if (CurrentTheme != ThemeMode.Dark) return B(176, 136, 252);
            return B(176, 136, 252);
        }
    }

    public static SolidColorBrush LogLevelOrange
    {
        get
        {
            // The four-byte overload with alpha 0xFF gives the same result as the three-byte form;
            // the colour is (255,167,38).
            if (CurrentTheme != ThemeMode.Dark) return B(0xFF, 0xFF, 0xA7, 0x26);
            return B(0xFF, 0xFF, 0xA7, 0x26);
        }
    }

    public static SolidColorBrush LogLevelDarkOrange
    {
        get
        {
            // In decimal this is opaque (255,140,0).
            if (CurrentTheme != ThemeMode.Dark) return B(0xFF, 0xFF, 0x8C, 0x00);
            return B(0xFF, 0xFF, 0x8C, 0x00);
        }
    }

    public static SolidColorBrush LogLevelGray
    {
        get
        {
            if (CurrentTheme != ThemeMode.Dark) return B(128, 128, 128);
            return B(128, 128, 128);
        }
    }

    public static SolidColorBrush LogLevelYellow
    {
        get
        {
            if (CurrentTheme != ThemeMode.Dark) return B(255, 254, 141);
            return B(255, 254, 141);
        }
    }

    public static SolidColorBrush LogLevelLightRed
    {
        get
        {
            if (CurrentTheme != ThemeMode.Dark) return B(236, 133, 136);
            return B(236, 133, 136);
        }
    }

    public static SolidColorBrush LogLevelRed
    {
        get
        {
            if (CurrentTheme != ThemeMode.Dark) return B(255, 65, 65);
            return B(255, 65, 65);
        }
    }

    public static SolidColorBrush LogLevelDarkRed
    {
        get
        {
            if (CurrentTheme != ThemeMode.Dark) return B(220, 48, 48);
            return B(220, 48, 48);
        }
    }

    /// <summary>
    /// Same yellow (255,254,141) as LogLevelYellow, exposed under a separate getter.
    /// </summary>
    public static SolidColorBrush LogHighlightsDot // 高光 LogHighlights
    {
        get
        {
            if (CurrentTheme != ThemeMode.Dark) return B(255, 254, 141);
            return B(255, 254, 141);
        }
    }

    /// <summary>
    /// Single-character tags that GetTagColor maps to brushes. The chars are not unique across
    /// properties, so two tags can share a colour or even the same char.
    /// </summary>
    public static char LogTagDarkCyan { get; } = 'a';
    public static char LogTagBusy { get; } = 'b';
    public static char LogTagCyan { get; } = 'c';
    public static char LogTagDebug { get; } = 'd';
    /// <summary>
    /// Digit and symbol tags ('2', '1', '8', '#') sit among the letter tags, and GetTagColor lists
    /// each one explicitly.
    /// </summary>
    public static char LogTagFollowerTradeSuccess { get; } = '2';
    public static char LogTagFollower { get; } = 'f';
    public static char LogTagGreen { get; } = 'g';
    public static char LogTagHighlightWhite { get; } = 'h';
    public static char LogTagLime { get; } = 'i';
    public static char LogTagConnected { get; } = 'j';
    public static char LogTagHighlightBlue { get; } = 'l';
    public static char LogTagMasterPickUp { get; } = '1';
    public static char LogTagMaster { get; } = 'm';
    public static char LogTagNormal { get; } = 'n';
    public static char LogTagOrange { get; } = 'o';
    /// <summary>
    /// Error and Red share 'r', so once emitted the two cannot be told apart; both map to
    /// LogLevelRed.
    /// </summary>
    public static char LogTagError { get; } = 'r';
    public static char LogTagRed { get; } = 'r';
    public static char LogTagDarkRed { get; } = '#';
    public static char LogTagWarning { get; } = 'w';
    public static char LogTagViolet { get; } = 'v';
    public static char LogTagVioletLight { get; } = '8';
    public static char LogTagFollowerDebug { get; } = 'x';
    public static char LogTagYellow { get; } = 'y';
    public static char LogTagMasterDebug { get; } = 'z';

    /// <summary>
    /// Several tags share a brush: '2' and 'f' give orange (255,167,38), the same as 'b'; 'i' and
    /// 'j' give Lime; 'w' and 'y' give Yellow; '1' and 'm' give blue (33,150,243). 'x' and 'z' are
    /// that orange and that blue at alpha 160 (about 63% opacity). Any char not listed, such as
    /// 'q', returns Brushes.Black.
    /// </summary>
    public static SolidColorBrush GetTagColor(char tag)
    {
        // Each arm tests CurrentTheme, but both of its branches give the same brush. Arms backed
        // by B or the LogLevel getters build a new brush per call, while arms naming Brushes
        // members return shared instances.
        return tag switch
        {
            'a' => CurrentTheme == ThemeMode.Dark ? Brushes.DarkCyan : Brushes.DarkCyan,
            'b' => CurrentTheme == ThemeMode.Dark ? B(255, 167, 38) : B(255, 167, 38),
            'c' => CurrentTheme == ThemeMode.Dark ? Brushes.Cyan : Brushes.Cyan,
            'd' => CurrentTheme == ThemeMode.Dark ? Brushes.Gray : Brushes.Gray,
            '2' or 'f' => CurrentTheme == ThemeMode.Dark ? B(255, 167, 38) : B(255, 167, 38),
            'g' => CurrentTheme == ThemeMode.Dark ? Brushes.Green : Brushes.Green,
            'h' => CurrentTheme == ThemeMode.Dark ? Brushes.White : Brushes.White,
            'i' or 'j' => CurrentTheme == ThemeMode.Dark ? Brushes.Lime : Brushes.Lime,
            'l' => CurrentTheme == ThemeMode.Dark ? Brushes.DodgerBlue : Brushes.DodgerBlue,
            '1' or 'm' => CurrentTheme == ThemeMode.Dark ? B(0xFF, 33, 150, 243) : B(0xFF, 33, 150, 243),
            'n' => CurrentTheme == ThemeMode.Dark ? B(160, 160, 160) : B(160, 160, 160),
            'o' => CurrentTheme == ThemeMode.Dark ? Brushes.Orange : Brushes.Orange,
            'r' => CurrentTheme == ThemeMode.Dark ? LogLevelRed : LogLevelRed,
            '#' => CurrentTheme == ThemeMode.Dark ? LogLevelDarkRed : LogLevelDarkRed,
            'v' => CurrentTheme == ThemeMode.Dark ? Brushes.Violet : Brushes.Violet,
            '8' => CurrentTheme == ThemeMode.Dark ? B(230, 200, 255) : B(230, 200, 255),
            'w' or 'y' => CurrentTheme == ThemeMode.Dark ? Brushes.Yellow : Brushes.Yellow,
            'x' => CurrentTheme == ThemeMode.Dark ? B(160, 0xFF, 167, 38) : B(160, 0xFF, 167, 38),
            'z' => CurrentTheme == ThemeMode.Dark ? B(160, 33, 150, 243) : B(160, 33, 150, 243),
            _ => Brushes.Black,
        };
    }
}
