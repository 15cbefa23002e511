using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Meldetec.LogViewer.Lib.Models;

/// <summary>
/// A row of the log list.
/// </summary>
public class LogRow : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler? PropertyChanged;
    private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public DateTime DT { get; set; }
    public byte DT_BackgroundId { get; set; }
    public byte DT_ForegroundId { get; set; }
    public EnumLog.LogLevel Level { get; set; }
    public char Icon { get; set; }
    public byte IconColorId { get; set; }
    public char Tag { get; set; }
    public string Msg { get; set; } = string.Empty;

    private byte highlightColorId;
    public byte HighlightColorId
    {
        get => highlightColorId;
        set
        {
            if (value != highlightColorId)
            {
                highlightColorId = value;
                NotifyPropertyChanged();
                NotifyPropertyChanged(nameof(IsHighlighted));
            }
        }
    }

    /// <summary>
    /// A row is highlighted while it has a highlight colour.
    /// </summary>
    public bool IsHighlighted
    {
        get => HighlightColorId != 0;
        set => HighlightColorId = value ? (byte)30 : (byte)0;
    }
}
