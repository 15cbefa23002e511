/*
 * Declares two shared WPF routed commands, owned by this class, that controls can bind to and
 * handle.
 */
using System.Windows.Input;

namespace Meldetec.LogViewer.Lib
{
    public static class UserControlCommands
    {
        /// <summary>
        /// Arguments are display text, command name and owner type.
        /// </summary>
        public static readonly RoutedUICommand NextHighlight =
           new RoutedUICommand("NextHighlight", "NextHighlight", typeof(UserControlCommands));

        public static readonly RoutedUICommand PreviousHighlight =
           new RoutedUICommand("PreviousHighlight", "PreviousHighlight", typeof(UserControlCommands));
    }
}
