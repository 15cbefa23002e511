using System.IO;
using System.Windows;
using System.Windows.Threading;
using Meldetec.LogViewer.Lib.Models;
using Torsatia.Colour;
using Torsatia.Common.IPC;
using Torsatia.Common.UI;

namespace Torsatia.Example;

public partial class MainWindow : Window
{
    private const string PipeName = "Torsatia.Example";
    private readonly PipeServer _server = new(PipeName);
    private readonly PipeClient _client = new(PipeName);
    private readonly DispatcherTimer _pipeTimer = new() { Interval = TimeSpan.FromMilliseconds(500) };

    public MainWindow()
    {
        Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "Data"));
        InitializeComponent();
        logViewer.ShowSaveButton();
        logViewer.ShowLoad24HoursButton(Environment.CurrentDirectory);

        _server.Start();
        _client.ConnectToServer();
        _pipeTimer.Tick += (_, _) => MovePipeMessages();
        _pipeTimer.Start();

        Closed += async (_, _) =>
        {
            _pipeTimer.Stop();
            _server.Stop();
            await logViewer.Stop();
        };
    }

    private void Log(string msg)
    {
        logViewer.Add(new CsvMessage() { DT = DateTime.Now, Level = EnumLog.LogLevel.Info, Tag = ThemeManager.LogTagNormal, Msg = msg });
    }

    private void MovePipeMessages()
    {
        while (_server.ClientMessages.TryDequeue(out var message))
            Log("Server got: " + message);
        while (_client.ServerMessages.TryDequeue(out var message))
            Log("Client got: " + message);
    }

    private void chkDark_Changed(object sender, RoutedEventArgs e)
    {
        ThemeManager.SetTheme(chkDark.IsChecked == true ? Torsatia.Colour.ThemeMode.Dark : Torsatia.Colour.ThemeMode.Light);
    }

    private void btnHeader_Click(object sender, RoutedEventArgs e)
    {
        bool result = DarkMessageBox.ShowDialogWithHeader(this, "Torsatia", "Carry on? Yes is chosen in 10 seconds.", countDown: 10);
        Log($"ShowDialogWithHeader: {result}");
    }

    private void btnOptions_Click(object sender, RoutedEventArgs e)
    {
        int option = DarkMessageBox.ShowDialogWithOptions(this, "Torsatia", "Pick one.", "First", "Second");
        Log($"ShowDialogWithOptions: {option}");
    }

    private void btnBackup_Click(object sender, RoutedEventArgs e)
    {
        byte id = DarkMessageBox.ShowDialogWithBackUpButton(this, "Upgrade", "Back up your data before the upgrade.", false);
        Log($"ShowDialogWithBackUpButton: {id}");
    }

    private void btnAbout_Click(object sender, RoutedEventArgs e)
    {
        new AboutLadybird("1.0.0", "Torsatia Example", 24, "Example user", "EXAMPLE-KEY", "Pro", "Example info", marquee: true) { Owner = this }.ShowDialog();
        Log("AboutLadybird closed");
    }

    private void btnPing_Click(object sender, RoutedEventArgs e)
    {
        _client.SendMessage(new PipeMessage { Method = MethodType.Heartbeat, Tick = DateTime.Now.Ticks });
    }
}
