using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows;

namespace Torsatia.Common.Helpers;

public static class Helper
{
    public static readonly string MACHINE_ID = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(
        $"{Environment.MachineName}|{Environment.ProcessorCount}|{RuntimeInformation.OSArchitecture}")))[..20];

    public static Random Rand => Random.Shared;

    /// <summary>
    /// Sets the clipboard text, retrying while another program holds the clipboard.
    /// </summary>
    public static bool TrySetText(string text, int attempts, int delayMs)
    {
        for (int i = 0; i < attempts; i++)
        {
            try
            {
                Clipboard.SetText(text);
                return true;
            }
            catch (COMException)
            {
                if (i + 1 < attempts)
                    Thread.Sleep(delayMs);
            }
        }
        return false;
    }
}
