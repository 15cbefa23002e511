using CsvHelper;

namespace Meldetec.LogViewer.Lib.Models;

/// <summary>
/// One log line: queued by the control and written to a log file as a CSV record with no header.
/// </summary>
[CsvRecord]
public partial class CsvMessage
{
    [CsvColumn(Index = 0)]
    public DateTime DT { get; set; }

    [CsvColumn(Index = 1)]
    public EnumLog.LogLevel Level { get; set; }

    [CsvColumn(Index = 2)]
    public char Tag { get; set; }

    [CsvColumn(Index = 3)]
    public string Msg { get; set; } = string.Empty;
}
