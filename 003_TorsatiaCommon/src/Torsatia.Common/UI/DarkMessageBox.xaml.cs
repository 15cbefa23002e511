/*
 * Implements a borderless modal dialog with three static entry points: a yes/no prompt with an
 * optional auto-confirm countdown, a prompt with two radio options, and a prompt with an extra
 * backup button. Each entry point builds the window, fills the title, message and button labels,
 * and blocks in ShowDialog. After that it reads whatever the click handlers stored in Result or
 * BackupDataId. Closing the window any other way leaves those at their defaults (false and 0). If
 * anything throws, each entry point swallows the exception and returns its "declined" value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Torsatia.Common.UI
{
    public partial class DarkMessageBox : Window
    {
        /// <summary>
        /// Created only by StartCountdown; it is set to null once it fires, so the Closed handler
        /// uses a null-conditional stop.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer _countdownTimer;
        private int _secondsRemaining;
        public bool Result
        {
            get; private set;
        }
        public int OptionNo
        {
            get; private set;
        }
        /// <summary>
        /// Return code for ShowDialogWithBackUpButton: 1 after Yes, 0 after No or a plain close,
        /// 255 after the backup button.
        /// </summary>
        public byte BackupDataId
        {
            get; private set;
        } = 0; // Initialize to prevent issues

        public DarkMessageBox()
        {
            InitializeComponent();
            // Both optional panels start hidden; only the matching entry point makes one visible.
            stackOptions.Visibility = Visibility.Collapsed;
            stackWWW.Visibility = Visibility.Collapsed;
        }

        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove only works while the left button is down, so the title bar handler checks
            // the state before starting the window drag.
            if (e.ButtonState == MouseButtonState.Pressed)
                this.DragMove();
        }

        private void Yes_Click(object sender, RoutedEventArgs e)
        {
            BackupDataId = 1;
            Result = true;
            this.Close();
        }

        private void No_Click(object sender, RoutedEventArgs e)
        {
            BackupDataId = 0;
            Result = false;
            this.Close();
        }

        private void btnBackupData_Click(object sender, RoutedEventArgs e)
        {
            BackupDataId = 255;
            Result = false;
            this.Close();
        }

        /// <summary>
        /// Starts a one-second DispatcherTimer and writes the first label at once. With seconds = 3
        /// the button reads "OK (3s)", then "OK (2s)" and "OK (1s)", and the third tick auto-clicks
        /// Yes.
        /// </summary>
        public void StartCountdown(int seconds)
        {
            if (seconds <= 0)
                return;

            _secondsRemaining = seconds;
            _countdownTimer = new System.Windows.Threading.DispatcherTimer();
            _countdownTimer.Interval = TimeSpan.FromSeconds(1);
            _countdownTimer.Tick += CountdownTimer_Tick;
            _countdownTimer.Start();
            // Stops the timer if the user closes the dialog before it runs out, so no tick tries
            // to click a button on a closed window.
            Closed += (s, e) => _countdownTimer?.Stop();

            // Update button text immediately
            UpdateYesButtonText();
        }

        /// <summary>
        /// Ticks run on the UI thread, so the button content can be changed directly here.
        /// </summary>
        private void CountdownTimer_Tick(object sender, EventArgs e)
        {
            _secondsRemaining--;

            if (_secondsRemaining <= 0)
            {
                _countdownTimer.Stop();
                _countdownTimer = null;
                // Automatically trigger the "Yes" behavior
                btnYes.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
            }
            else
            {
                UpdateYesButtonText();
            }
        }

        private void UpdateYesButtonText()
        {
            // Show countdown in the button
            btnYes.Content = $"OK ({_secondsRemaining}s)";
        }

        /// <summary>
        /// Returns true only if Yes was clicked or the countdown expired. If yes is null, ToLower
        /// throws, and the catch returns false.
        /// </summary>
        public static bool ShowDialogWithHeader(Window owner, string header, string message, string yes = "Yes", string no = "No", int countDown = 0)
        {
            try
            {
                var dlg = new DarkMessageBox { Owner = owner };
                // The three spaces on each side pad the title text inside its label.
                dlg.lblTitle.Content = "   " + header + "   ";
                dlg.txtMessage.Text = message;
                // A Yes label of "ok" or "okay" in any case turns the dialog into a single-button
                // notice by hiding No.
                if ((yes.ToLower() == "ok") || (yes.ToLower() == "okay"))
                {
                    dlg.btnYes.Content = yes;
                    dlg.btnNo.Visibility = Visibility.Collapsed;
                }
                else
                {
                    dlg.btnYes.Content = yes;
                    dlg.btnNo.Content = no;
                }
                if (countDown > 0)
                {
                    dlg.StartCountdown(countDown);
                }
                dlg.ShowDialog();
                return dlg.Result;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// optionNo chooses the preselected radio button in 1-based form (1 or 2); any other value
        /// preselects neither. The return value is 0-based: 0 for the first option, 1 for the
        /// second, and -1 when No was chosen, the window was closed, or an exception occurred.
        /// </summary>
        public static int ShowDialogWithOptions(Window owner, string header, string message, string option1 = "", string option2 = "", int optionNo = 1, string yes = "Yes", string no = "No")
        {
            try
            {
                var dlg = new DarkMessageBox { Owner = owner };
                dlg.lblTitle.Content = "   " + header + "   ";
                dlg.txtMessage.Text = message;
                dlg.stackOptions.Visibility = Visibility.Visible;
                dlg.r1.Content = option1;
                dlg.r2.Content = option2;
                if (optionNo == 1)
                {
                    dlg.r1.IsChecked = true;
                }
                else if (optionNo == 2)
                {
                    dlg.r2.IsChecked = true;
                }
                if ((yes.ToLower() == "ok") || (yes.ToLower() == "okay"))
                {
                    dlg.btnYes.Content = yes;
                    dlg.btnNo.Visibility = Visibility.Collapsed;
                }
                else
                {
                    dlg.btnYes.Content = yes;
                    dlg.btnNo.Content = no;
                }
                dlg.ShowDialog();
                if (!dlg.Result)
                {
                    return -1;
                }
                // If neither radio button is checked, OptionNo keeps its default of 0, so the
                // result matches the first option.
                if (dlg.r1.IsChecked.Value)
                {
                    dlg.OptionNo = 0;
                }
                else if (dlg.r2.IsChecked.Value)
                {
                    dlg.OptionNo = 1;
                }
                return dlg.OptionNo;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Returns BackupDataId. When bLockYesButton is set, Yes is disabled and painted like No,
        /// so the user can only decline, close, or press the backup button.
        /// </summary>
        public static byte ShowDialogWithBackUpButton(Window owner, string header, string message, bool bLockYesButton, string yes = "Yes", string no = "No")
        {
            try
            {
                var dlg = new DarkMessageBox { Owner = owner };
                dlg.lblTitle.Content = "   " + header + "   ";
                dlg.txtMessage.Text = message;
                dlg.stackWWW.Visibility = Visibility.Visible;
                if ((yes.ToLower() == "ok") || (yes.ToLower() == "okay"))
                {
                    dlg.btnYes.Content = yes;
                    dlg.btnNo.Visibility = Visibility.Collapsed;
                }
                else
                {
                    dlg.btnYes.Content = yes;
                    dlg.btnNo.Content = no;
                }
                dlg.btnBackupData.Visibility = Visibility.Visible;
                if (bLockYesButton)
                {
                    dlg.btnYes.IsEnabled = false;
                    dlg.btnYes.Background = dlg.btnNo.Background;
                }
                dlg.ShowDialog();
                return dlg.BackupDataId;
            }
            catch
            {
                return 0;
            }
        }

        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            // The launch is posted through a task and back onto the dispatcher, and the event is
            // marked handled right away, so the hyperlink does not attempt its own navigation.
            System.Threading.Tasks.Task.Run(() =>
            {
                Dispatcher.Invoke(() =>
                {
                    try
                    {
                        // UseShellExecute makes the operating system open the URI with its default
                        // handler; any failure to launch is ignored.
                        System.Diagnostics.Process.Start(
                            new System.Diagnostics.ProcessStartInfo
                            {
                                FileName = e.Uri.AbsoluteUri,
                                UseShellExecute = true
                            });
                    }
                    catch
                    {
                        // Ignore navigation errors
                    }
                });
            });

            e.Handled = true;
        }

    }
}
