using CsvHelper;
using Meldetec.LogViewer.Lib.Models;

namespace Torsatia.Tests;

public class CsvMessageTests
{
    [Fact]
    public void RecordsWrittenAsTheTestButtonWritesThemReadBackEqual()
    {
        var first = new CsvMessage { DT = new DateTime(2026, 12, 10, 8, 30, 15, 123), Level = EnumLog.LogLevel.Warning, Tag = 'w', Msg = "Row #0 - say \"hi\", then go" };
        var second = new CsvMessage { DT = new DateTime(2026, 12, 10, 9, 0, 0), Level = EnumLog.LogLevel.Debug, Tag = 'z', Msg = "Row #1" };
        string path = Path.GetTempFileName();
        try
        {
            foreach (var record in new[] { first, second })
            {
                using var sw = new StreamWriter(path, append: true);
                using var csv = CsvWriter.Create(sw, default(CsvWriterOptions), true);
                csv.WriteRecord(record);
            }

            using var reader = CsvReader.Create(new StringReader(File.ReadAllText(path)), new CsvReaderOptions { HasHeader = false }, false);
            var read = reader.GetRecords<CsvMessage>().ToList();

            Assert.Equal(2, read.Count);
            foreach (var (expected, actual) in new[] { first, second }.Zip(read))
            {
                Assert.Equal(expected.DT, actual.DT);
                Assert.Equal(expected.Level, actual.Level);
                Assert.Equal(expected.Tag, actual.Tag);
                Assert.Equal(expected.Msg, actual.Msg);
            }
        }
        finally
        {
            File.Delete(path);
        }
    }
}
