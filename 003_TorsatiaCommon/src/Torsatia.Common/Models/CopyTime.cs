/*
 * Describes a copy window with an enable flag, start and end strings, and message texts.
 */
namespace Torsatia.Common.Models
{
    // index represents a day.
    public class CopyTime
    {
        public bool Enable { get; set; }
        public string Start { get; set; }
        public string End { get; set; }

        public string Message_true { get; set; }
        public string Message_false { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// MessageLast starts as string.Empty, while the other message strings start null.
        /// </summary>
        public string MessageLast { get; set; } = string.Empty;

    }
}
