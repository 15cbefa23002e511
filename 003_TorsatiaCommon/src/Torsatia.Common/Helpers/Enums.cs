namespace Torsatia.Common.Helpers;

public static class Enums
{
    public enum Op { None }

    public enum PlacedType { }

    public enum Door { }

    public enum SignalMethod { }

    public enum SignalType { Response }

    public enum ConnectionStatus { }

    public enum MM_Mode { }

    public enum SymbolStatus { }

    public enum Terminal { }

    public enum TargetBased_Type { }

    public enum TimeZone { }

    public enum CopyOrder_Magic { }

    public enum CopyOrder_Comment { }

    public enum MirrorLoginType { }

    public enum MirrorStatus { }
}
