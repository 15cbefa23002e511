/*
 * Messages cross the pipe as one serialized JSON line each; the server's echo copies back the
 * incoming Tick.
 */
using Newtonsoft.Json;

namespace Torsatia.Common.IPC;

public class PipeMessage
{
    public MethodType Method { get; set; }

    public string Json { get; set; }

    public long Tick { get; set; }

    public string ErrorMessage { get; set; }
    
    public PipeMessage()
    {
    }
}

public enum MethodType
{
    Echo,

    Heartbeat,

    AccountStatus
}
