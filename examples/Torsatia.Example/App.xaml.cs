using System.Windows;
using Torsatia.Colour;

namespace Torsatia.Example;

public partial class App : Application
{
    // ThemeManager's brushes belong to the thread that first touches it: the UI thread, before any window.
    private void App_Startup(object sender, StartupEventArgs e)
    {
        ThemeManager.SetTheme(Torsatia.Colour.ThemeMode.Light);
    }
}
