namespace Meldetec.LogViewer.Lib.Models;

public static class EnumLog
{
    public enum LogLevel { Error, Warning, Info, Debug }
}
