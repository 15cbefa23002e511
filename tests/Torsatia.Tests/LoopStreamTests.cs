using NAudio.Wave;
using Torsatia.Common.Helpers;

namespace Torsatia.Tests;

public class LoopStreamTests
{
    [Fact]
    public void LoopOverTheEmbeddedMusicFillsEveryBufferAndWraps()
    {
        var wav = typeof(LoopStream).Assembly.GetManifestResourceStream("Torsatia.Common.Sounds.zulu_drum_112bpm.wav")!;
        using var loop = new LoopStream(new WaveFileReader(wav));
        var buffer = new byte[loop.WaveFormat.BlockAlign * 1000];

        long total = 0;
        while (total < 3 * loop.Length)
        {
            Assert.Equal(buffer.Length, loop.Read(buffer, 0, buffer.Length));
            total += buffer.Length;
        }

        Assert.Equal(total % loop.Length, loop.Position);
    }
}
