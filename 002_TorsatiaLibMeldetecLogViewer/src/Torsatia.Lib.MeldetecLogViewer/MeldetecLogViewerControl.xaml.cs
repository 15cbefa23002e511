/*
 * Shows a live, filterable log list. Any thread hands messages to Add, which queues them. A
 * background loop drains the queue every 50 ms, turns each message into a coloured LogRow and
 * posts the batch to the UI thread. A 300 ms dispatcher timer then refreshes the counters, the
 * status line and the auto-scroll. Level toggles and the filter box decide which rows the default
 * collection view shows. The highlight box marks matching rows and drives the found/above/below
 * status and the next/previous jumps. ClearAsync, Stop and the SetClear flag coordinate with the
 * background loop through a lock on the queue.
 */
using Meldetec.LogViewer.Lib.Collections;
using Meldetec.LogViewer.Lib.Models;
using Torsatia.Colour;
using Microsoft.Win32;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Collections.Concurrent;
using CsvHelper;

namespace Meldetec.LogViewer.Lib;

/// <summary>
/// Interaction logic for MeldetecLogViewerControl.xaml
/// </summary>
public partial class MeldetecLogViewerControl : UserControl
{
    /// <summary>
    /// Number of messages dequeued since the last clear, changed with Interlocked because the
    /// background loop increments it while ClearAsync resets it; the END_STOPWATCH summary reports
    /// it.
    /// </summary>
    long _loadedEntries = 0;
    /// <summary>
    /// Timing started by StopwatchStart before a bulk load; null means no timing is running.
    /// </summary>
    Stopwatch? stopwatch = null;


    #region Properties

    /// <summary>
    /// Every loaded row, in arrival order; only the UI thread changes it, and the list box shows it
    /// through the filtered default view.
    /// </summary>
    public ObservableRangeCollection<LogRow> MyCollections { get; set; }

    /// <summary>
    /// Producer/consumer hand-off: Add enqueues from any thread, CheckQueue dequeues on the
    /// background loop. The queue object also serves as the lock that ClearAsync shares with the
    /// loop.
    /// </summary>
    ConcurrentQueue<CsvMessage> LogQueue = new ConcurrentQueue<CsvMessage>();

    /// <summary>
    /// Level switches read by Filter; each switch hides rows of its level when false.
    /// </summary>
    public bool ShowErrorToggle { get; set; }
    public bool ShowWarningToggle { get; set; }
    public bool ShowInfoToggle { get; set; }
    public bool ShowDebugToggle { get; set; }

    /// <summary>
    /// While true, CheckQueue returns without dequeuing, so no batch is built while ClearAsync
    /// empties the list.
    /// </summary>
    public bool SetClear { get; set; }
    /// <summary>
    /// Set by the background loop at most once every two seconds; UpdateStatus consumes it and
    /// scrolls to the last visible row if AutoScroll is on.
    /// </summary>
    public bool SetScrollToEnd { get; set; }

    /// <summary>
    /// Raising this asks the next UpdateStatus tick to recount levels, rebuild the status line and
    /// the highlight positions.
    /// </summary>
    public bool SetUpdateStatusLabel
    {
        get => _setUpdateStatusLabel;
        set => _setUpdateStatusLabel = value;
    }

    /// <summary>
    /// Upper bound on kept rows after each batch; the default int.MaxValue means no trimming
    /// happens.
    /// </summary>
    public int SetMaxEntries = int.MaxValue;

    public string OpenLogViewerApp_Filename { get; set; }

    #endregion Properties


    #region Fields

    /// <summary>
    /// Separator for several search terms in both the filter and highlight boxes, e.g.
    /// "error||timeout" searches for either word.
    /// </summary>
    readonly string delimiter = "||";

    /// <summary>
    /// Trimmed terms from the filter box; an empty array lets every level-permitted row through.
    /// </summary>
    string[] _filterWords = Array.Empty<string>();
    string _lastFilterText = "";

    /// <summary>
    /// Positions of highlighted rows inside the filtered view (not inside MyCollections), in
    /// display order.
    /// </summary>
    List<int> _highlightIndices = new List<int>();
    /// <summary>
    /// Position inside _highlightIndices of the current match; -1 means there is none.
    /// </summary>
    int _currentHighlightIndex = -1;


    /// <summary>
    /// Debounces filter typing: each keystroke restarts it, so the filter is applied once, 300 ms
    /// after the last change.
    /// </summary>
    DispatcherTimer filterTimer;
    EventHandler filterTimerHandler;

    bool active_FilterBox = false;
    bool active_HighlightBox = false;

    DispatcherTimer highlightTimer;
    EventHandler highlightTimerHandler;

    public bool AutoScroll = true;
    public string CurrentDir = "";
    /// <summary>
    /// Volatile because CheckQueue reads it on the background thread to highlight newly arriving
    /// rows, while UpdateHighlightsAsync writes it on the UI side.
    /// </summary>
    private volatile string _highlightText = string.Empty;
    /// <summary>
    /// Replaced on every highlight search; cancelling the old source stops an earlier search that
    /// is still scanning.
    /// </summary>
    private CancellationTokenSource _highlightCts;
    /// <summary>
    /// Settings file path; stays empty when the Data folder does not exist, which turns off loading
    /// and saving of ShowMilliseconds.
    /// </summary>
    string filePath = string.Empty;

    /// <summary>
    /// Written by the background loop and read by the UI timer, hence volatile.
    /// </summary>
    volatile bool _setUpdateStatusLabel;
    /// <summary>
    /// Set by CheckQueue whenever a batch is posted; ProcessQueueAsync throttles it into
    /// SetScrollToEnd.
    /// </summary>
    volatile bool flag_ScrollToEnd;

    /// <summary>
    /// The list box's inner scroll viewer, found after the template is applied, so scroll changes
    /// can refresh the highlight status.
    /// </summary>
    ScrollViewer _scrollViewer;


    // Timer that will check if there are new messages in the queue
    DispatcherTimer dispatcherTimer;

    /// <summary>
    /// Caps the rows taken per pass; with the 50 ms loop delay this allows up to about 100,000 rows
    /// per second and keeps each UI dispatch bounded.
    /// </summary>
    const int MaxUiBatchSize = 5000;

    /// <summary>
    /// Cancelled only by Stop; it ends the background queue loop and its delay.
    /// </summary>
    CancellationTokenSource _engineCts = new CancellationTokenSource();
    Task _queueTask;
    #endregion Fields



    #region Init


    /// <summary>
    /// Order matters: the collection and its filtered view must exist before the queue loop starts,
    /// because the loop posts into MyCollections.
    /// </summary>
    public MeldetecLogViewerControl()
    {
        InitializeComponent();

        try
        {

            ShowErrorToggle = true;
            ShowWarningToggle = true;
            ShowInfoToggle = true;
            ShowDebugToggle = true;

            MyCollections = new ObservableRangeCollection<LogRow>();
            this.lstBox.ItemsSource = MyCollections;

            // The default view is the same object that UpdateStatus counts and that highlight
            // positions index into.
            viewFilter = CollectionViewSource.GetDefaultView(this.lstBox.ItemsSource) as CollectionView;
            viewFilter.Filter = Filter;

            this._setUpdateStatusLabel = true;


            // Runs for the life of the control on the thread pool, independent of the UI thread.
            _queueTask = Task.Run(ProcessQueueAsync);


            string basePath = AppContext.BaseDirectory;
            string folder = Path.Combine(basePath, "Data");
            if (Directory.Exists(folder))
            {
                this.filePath = Path.Combine(folder, "Settings_ShowMilliseconds.json");
            }
            // Setting ShowMilliseconds here raises its change callback, which writes the value
            // back to the same file when it differs from the default false.
            LoadShowMillisecondsSetting();



            this.dispatcherTimer = new DispatcherTimer();
            // Deferred to the dispatcher, so the timer wiring and the hidden Save button take
            // effect once the control's dispatcher processes the queue.
            this.Dispatcher.InvokeAsync(() =>
            {
                this.btnSaveFile.Visibility = Visibility.Collapsed;
                this.dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
                this.dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 300);
                this.dispatcherTimer.Start();
            });



            filterTimer = new DispatcherTimer();
            filterTimer.Interval = TimeSpan.FromMilliseconds(300);
            // The handler stops the timer first, so a single pause in typing triggers exactly one
            // filter update.
            this.filterTimerHandler = (s, e) =>
            {
                this.filterTimer.Stop();
                FilterBox_Update();
            };
            filterTimer.Tick += this.filterTimerHandler;


            highlightTimer = new DispatcherTimer();
            highlightTimer.Interval = TimeSpan.FromMilliseconds(300);
            // Same debounce pattern for the highlight box; the async handler lets the search run
            // off the UI thread.
            highlightTimerHandler = async (s, e) =>
            {
                highlightTimer.Stop();
                await UpdateHighlightsAsync();
            };
            highlightTimer.Tick += highlightTimerHandler;
        }
        catch (Exception ex)
        {
        }

    }

    /// <summary>
    /// Background pump: drains the queue under the lock, then decides whether to request a scroll
    /// to the end. Scroll requests are throttled to one per two seconds, so a steady flood of rows
    /// does not call ScrollIntoView on every tick.
    /// </summary>
    private async Task ProcessQueueAsync()
    {
        try
        {
            DateTime dt = DateTime.Now;
            double seconds = 0;
            while (!_engineCts.Token.IsCancellationRequested)
            {
                lock (LogQueue) CheckQueue(); // ClearAsync waits for a batch in progress
                // Seconds since the last scroll request; dt moves only when a request is issued.
                seconds = DateTime.Now.Subtract(dt).TotalSeconds;
                if (flag_ScrollToEnd
                    && seconds > 2)
                {
                    SetScrollToEnd = true;
                    dt = DateTime.Now;
                    flag_ScrollToEnd = false;
                }
                // Throws OperationCanceledException when Stop cancels the token, which ends the
                // loop through the catch below.
                await Task.Delay(50, _engineCts.Token);
            }
        }
        catch (OperationCanceledException)
        {
            // Normal shutdown
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Runs on the UI thread from the 300 ms timer. It performs a pending scroll first, then, only
    /// when the status flag is raised, recounts levels, rebuilds the status text and recomputes
    /// highlight positions.
    /// </summary>
    private void UpdateStatus()
    {
        try
        {
            // Cleared before scrolling so one request produces one scroll even if the list is
            // empty.
            if (this.SetScrollToEnd)
            {
                this.SetScrollToEnd = false;
                if (this.AutoScroll)
                {
                    // Items are the filtered view, so this scrolls to the last row that passes the
                    // filter.
                    int count = this.lstBox.Items.Count;
                    if (count > 0)
                    {
                        var item = this.lstBox.Items[count - 1];
                        lstBox.ScrollIntoView(item);
                    }
                }
            }

            // The flag is cleared first; a batch arriving during the work raises it again and gets
            // another pass on the next tick.
            if (this._setUpdateStatusLabel)
            {
                this._setUpdateStatusLabel = false;

                int err = 0;
                int warn = 0;
                int sys = 0;
                int debug = 0;
                // Counts only rows that pass the filter, so the level counters reflect what is
                // shown.
                foreach (var item in viewFilter)
                {
                    switch (((LogRow)item).Level)
                    {
                        case EnumLog.LogLevel.Error:
                            err++;
                            break;
                        case EnumLog.LogLevel.Warning:
                            warn++;
                            break;
                        case EnumLog.LogLevel.Info:
                            sys++;
                            break;
                        case EnumLog.LogLevel.Debug:
                            debug++;
                            break;
                    }

                }
                this.txtErrorCount.Text = err.ToString();
                this.txtWarningCount.Text = warn.ToString();
                this.txtInfoCount.Text = sys.ToString();
                this.txtDebugCount.Text = debug.ToString();


                long total = this.MyCollections.Count;
                long filter = viewFilter.Count;
                string sFilter = "";
                // Example: 1,200 rows, 300 visible, 50 queued gives "Total lines: 300/1,200
                // (Queue: 50)"; with no filter or queue only "Total lines: 1,200" remains.
                if (total > filter)
                {
                    sFilter = $"{filter:N0}/"; // 12345 => "12,345"
                }
                long qu = LogQueue.Count;
                string sQu = "";
                if (qu > 0)
                {
                    sQu = $" (Queue: {qu:N0})";
                }
                this.lblStatusLines.Content = $"Total lines: {sFilter}{total:N0}{sQu}";


                // Recomputed here because new rows or a filter change shift positions in the view;
                // each entry is a row's index in the filtered order.
                _highlightIndices = this.viewFilter.Cast<LogRow>().Select((row, index) => new { row, index }).Where(x => x.row.IsHighlighted).Select(x => x.index).ToList();
                if (_highlightIndices.Count == 0)
                {
                    _currentHighlightIndex = -1;
                }
                else
                {
                    // Keeps the current match valid when the list shrinks, restarting at the first
                    // match instead of pointing past the end.
                    if (_currentHighlightIndex >= _highlightIndices.Count)
                        _currentHighlightIndex = 0;
                }

                UpdateStatusHighlights();
            }



        }
        catch (Exception ex)
        {
        }

    }
    private void dispatcherTimer_Tick(object sender, EventArgs e)
    {
        UpdateStatus();
    }




    /// <summary>
    /// Loaded can fire more than once, so each handler is removed before being added to avoid
    /// duplicate subscriptions.
    /// </summary>
    private void lstBox_Loaded(object sender, RoutedEventArgs e)
    {
        try
        {
            this.lstBox.PreviewKeyDown -= LstBox_PreviewKeyDown;
            this.lstBox.PreviewKeyDown += LstBox_PreviewKeyDown;

            // Deferred to Loaded priority so the template is built; it expects the list box's
            // first visual child to be a Border whose first child is the ScrollViewer, and does
            // nothing otherwise.
            this.lstBox.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (this.lstBox == null) return;
                if (VisualTreeHelper.GetChildrenCount(this.lstBox) == 0) return;

                var border = this.lstBox == null ? null : VisualTreeHelper.GetChild(this.lstBox, 0) as Border;

                if (border != null && VisualTreeHelper.GetChildrenCount(border) > 0)
                {
                    var sv = VisualTreeHelper.GetChild(border, 0) as ScrollViewer;
                    if (sv != null)
                    {
                        _scrollViewer = sv;
                        _scrollViewer.ScrollChanged -= ScrollViewer_ScrollChanged;
                        _scrollViewer.ScrollChanged += ScrollViewer_ScrollChanged;
                    }
                }
            }), System.Windows.Threading.DispatcherPriority.Loaded);
        }
        catch (Exception ex)
        {
        }
    }

    private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
    {
        // This fires when user scrolls, moves scrollbar, or uses keyboard
        UpdateStatusHighlights();
    }

    private void lstBox_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
    {
        UpdateStatusHighlights();
    }

    private void lstBox_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        UpdateStatusHighlights();
    }

    /// <summary>
    /// Builds the "Found: n of m" text with counts of matches inside, above and below the viewport.
    /// Example: matches at 3, 40 and 90 with rows 30 to 59 visible and the first match current give
    /// "Found: 1 of 3 | 1 currently visible | 1 above | 1 below". With no matches the panel shows
    /// "Found: 0" only while active_HighlightBox is set, otherwise it is collapsed.
    /// </summary>
    private void UpdateStatusHighlights()
    {
        try
        {
            if (this._highlightIndices.Count > 0)
            {
                // If the panel cannot be found both bounds are -1, so every match counts as below.
                int firstIndex = GetFirstVisibleIndex(this.lstBox);
                int lastIndex = GetLastVisibleIndex(this.lstBox);

                bool hasAbove = this._highlightIndices.Any(i => i < firstIndex);
                bool hasBelow = this._highlightIndices.Any(i => i > lastIndex);
                bool isInView = this._highlightIndices.Any(i => i >= firstIndex && i <= lastIndex);

                string s = "";

                if (isInView)
                {
                    s += " | " + this._highlightIndices.Count(i => i >= firstIndex && i <= lastIndex).ToString() + " currently visible";
                }
                if (hasAbove)
                {
                    s += " | " + this._highlightIndices.Count(i => i < firstIndex).ToString() + " above";
                }
                if (hasBelow)
                {
                    s += " | " + this._highlightIndices.Count(i => i > lastIndex).ToString() + " below";
                }


                this.lblStatusHighlights.Content = "Found: " + (this._currentHighlightIndex + 1).ToString() + " of " + this._highlightIndices.Count.ToString() + s;
                if (stackHighlights_Status.Visibility != Visibility.Visible)
                {
                    stackHighlights_Status.Visibility = Visibility.Visible;
                }
            }
            else
            {
                if (this.active_HighlightBox)
                {
                    this.lblStatusHighlights.Content = "Found: 0";
                    if (stackHighlights_Status.Visibility != Visibility.Visible)
                    {
                        stackHighlights_Status.Visibility = Visibility.Visible;
                    }
                }
                else
                {
                    this.lblStatusHighlights.Content = "";
                    if (stackHighlights_Status.Visibility != Visibility.Collapsed)
                    {
                        stackHighlights_Status.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Returns VerticalOffset as an item index, which holds when the virtualizing panel scrolls by
    /// item; -1 when no panel is found.
    /// </summary>
    private int GetFirstVisibleIndex(ListBox listBox)
    {
        var panel = this.FindVisualChild<VirtualizingStackPanel>(listBox);
        if (panel == null) return -1;
        return (int)panel.VerticalOffset;
    }

    /// <summary>
    /// Offset plus viewport height minus one, e.g. offset 30 and 30 visible items give 59.
    /// </summary>
    private int GetLastVisibleIndex(ListBox listBox)
    {
        var panel = this.FindVisualChild<VirtualizingStackPanel>(listBox);
        if (panel == null) return -1;
        return (int)(panel.VerticalOffset + panel.ViewportHeight - 1);
    }

    /// <summary>
    /// Depth-first search over the visual tree that returns the first node of type T it pops,
    /// including obj itself. Children are pushed in order, so later siblings are examined before
    /// earlier ones.
    /// </summary>
    private T? FindVisualChild<T>(DependencyObject? obj) where T : DependencyObject
    {
        if (obj == null) return default; // Returns null for reference types
                                         // Use a stack instead of recursion to prevent StackOverflow on deep visual trees
        var stack = new Stack<DependencyObject>();
        stack.Push(obj);

        while (stack.Count > 0)
        {
            var current = stack.Pop();
            if (current is T typed) return typed;

            int count = VisualTreeHelper.GetChildrenCount(current);
            for (int i = 0; i < count; i++)
            {
                stack.Push(VisualTreeHelper.GetChild(current, i));
            }
        }
        return default;
    }

    /// <summary>
    /// Searches MyCollections (not the filtered view) after currentIndex. Example: currentIndex 4
    /// skips five rows, so the first row examined is reported as index 5. Returns -1 when no later
    /// row is highlighted and 0 if the search throws.
    /// </summary>
    private int FindNextHighlightIndex(int currentIndex)
    {
        try
        {
            return MyCollections.Skip(currentIndex + 1).Select((row, idx) => new { row, idx = idx + currentIndex + 1 }).FirstOrDefault(x => x.row.IsHighlighted)?.idx ?? -1;
        }
        catch (Exception ex)
        {
        }
        return 0;
    }

    /// <summary>
    /// Searches the rows before currentIndex in MyCollections and returns the last highlighted one,
    /// -1 if none, 0 on an exception.
    /// </summary>
    private int FindPreviousHighlightIndex(int currentIndex)
    {
        try
        {
            return MyCollections.Take(currentIndex).Select((row, idx) => new { row, idx }).LastOrDefault(x => x.row.IsHighlighted)?.idx ?? -1;
        }
        catch (Exception ex)
        {
        }
        return 0;
    }

    /// <summary>
    /// Moves to the next match, wrapping at the end: with three matches, current 2 becomes 0, and
    /// -1 becomes 0. The position is looked up in the filtered view, then the row is selected and
    /// scrolled into view.
    /// </summary>
    private void JumpToNextHighlight()
    {
        try
        {
            if (this._highlightIndices.Count == 0)
                return;
            this._currentHighlightIndex = (this._currentHighlightIndex + 1) % this._highlightIndices.Count;
            var index = this._highlightIndices[this._currentHighlightIndex];
            var item = this.viewFilter.GetItemAt(index);
            this.lstBox.SelectedItem = item;
            if (this.lstBox.SelectedItem != null)
                this.lstBox.ScrollIntoView(this.lstBox.SelectedItem);
            UpdateStatusHighlights();
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Adding the count before the modulo keeps the result non-negative, e.g. with three matches
    /// current 0 becomes 2.
    /// </summary>
    private void JumpToPreviousHighlight()
    {
        try
        {
            if (this._highlightIndices.Count == 0)
                return;
            this._currentHighlightIndex = (this._currentHighlightIndex - 1 + this._highlightIndices.Count) % this._highlightIndices.Count;
            var index = this._highlightIndices[this._currentHighlightIndex];
            var item = this.viewFilter.GetItemAt(index);
            this.lstBox.SelectedItem = item;
            if (this.lstBox.SelectedItem != null)
                this.lstBox.ScrollIntoView(this.lstBox.SelectedItem);
            UpdateStatusHighlights();
        }
        catch (Exception ex)
        {
        }
    }


    private void btnHighlightsUp_Click(object sender, RoutedEventArgs e)
    {
        JumpToPreviousHighlight();
    }

    private void btnHighlightsDn_Click(object sender, RoutedEventArgs e)
    {
        JumpToNextHighlight();
    }


    private void NextHighlight_Executed(object sender, ExecutedRoutedEventArgs e)
    {
        JumpToNextHighlight();
    }

    private void PreviousHighlight_Executed(object sender, ExecutedRoutedEventArgs e)
    {
        JumpToPreviousHighlight();
    }

    /// <summary>
    /// Runs the highlight search in three steps: read the search text and snapshot the rows on the
    /// UI thread, test each row on the thread pool, then write the flags back on the UI thread. A
    /// newer call cancels this one, whose results are then never applied.
    /// </summary>
    private async Task UpdateHighlightsAsync()
    {
        try
        {
            _highlightCts?.Cancel();
            _highlightCts = new CancellationTokenSource();
            var token = _highlightCts.Token;

            string search = await this.Dispatcher.InvokeAsync(() =>
                this.HighlightsSearchBox.Text.Trim());
            // Published before the scan so CheckQueue already highlights rows arriving during the
            // search.
            _highlightText = search;

            // A copy is taken so the thread-pool scan does not enumerate MyCollections while
            // batches are added to it.
            var rows = await this.Dispatcher.InvokeAsync(() =>
                this.MyCollections.ToList());

            var results = await Task.Run(() =>
            {
                var list = new List<(LogRow row, bool highlight)>();

                foreach (var row in rows)
                {
                    token.ThrowIfCancellationRequested();

                    bool highlight = false;

                    if (!string.IsNullOrWhiteSpace(search))
                    {
                        // A row matches when its message contains any term, ignoring case; blank
                        // search text clears every highlight.
                        foreach (var word in search.Split(delimiter, StringSplitOptions.RemoveEmptyEntries))
                        {
                            if (row.Msg.Contains(word, StringComparison.OrdinalIgnoreCase))
                            {
                                highlight = true;
                                break;
                            }
                        }
                    }

                    list.Add((row, highlight));
                }

                return list;
            }, token);

            await this.Dispatcher.InvokeAsync(() =>
            {
                foreach (var result in results)
                {
                    result.row.IsHighlighted = result.highlight;
                    result.row.HighlightColorId = result.highlight ? (byte)30 : (byte)0;
                }

                // Recomputed after the flags change; the current match is reset to the first one.
                _highlightIndices = this.viewFilter.Cast<LogRow>().Select((row, index) => new { row, index }).Where(x => x.row.IsHighlighted).Select(x => x.index).ToList();
                _currentHighlightIndex = _highlightIndices.Count == 0 ? -1 : 0;

                UpdateStatusHighlights();
            });
        }
        catch (OperationCanceledException)
        {
            // Normal shutdown / newer query started
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Called on the background loop under the queue lock. It takes up to MaxUiBatchSize messages,
    /// picks palette ids and an icon per level, marks rows that match the highlight text, and posts
    /// the whole batch to the UI thread in one call. Tag values only affect the background of Info
    /// rows.
    /// </summary>
    private void CheckQueue()
    {
        try
        {
            // Leaves the queue untouched while ClearAsync is running.
            if (this.SetClear) { return; }
            List<LogRow> batchRows = new List<LogRow>();

            long loadedThisTick = 0;
            while (loadedThisTick < MaxUiBatchSize
                && LogQueue.TryDequeue(out var csv))
            {
                if (csv != null)
                {
                    // Counted before the marker check, so the summary count includes the marker
                    // message itself.
                    Interlocked.Increment(ref _loadedEntries);

                    // Defaults used for Debug and any other level not handled below.
                    byte bgId = 0;
                    byte fgId = 3;
                    byte iconColorId = 13;
                    char icon = '◆'; // icon for normal messages
                    if (csv.Level == EnumLog.LogLevel.Warning)
                    {
                        bgId = 11;
                        fgId = 1;
                        iconColorId = 11;
                        icon = '⚠'; // icon for warning messages
                    }
                    else if (csv.Level == EnumLog.LogLevel.Info)
                    {
                        // Info rows take their background from specific tags; other Info tags keep
                        // the default background.
                        if (csv.Tag == ThemeManager.LogTagConnected)
                        {
                            bgId = 14;
                            fgId = 1;
                        }
                        else if (csv.Tag == ThemeManager.LogTagError)
                        {
                            bgId = 10;
                            fgId = 1;
                        }
                        else if (csv.Tag == ThemeManager.LogTagMasterPickUp)
                        {
                            bgId = 12;
                            fgId = 1;
                        }
                        else if (csv.Tag == ThemeManager.LogTagFollowerTradeSuccess)
                        {
                            bgId = 15;
                            fgId = 1;
                        }
                        iconColorId = 12;
                        icon = 'ⓘ'; // icon for info messages
                    }
                    else if (csv.Level == EnumLog.LogLevel.Error)
                    {
                        bgId = 10;
                        fgId = 1;
                        iconColorId = 10;
                        icon = '✖'; // icon for error messages
                    }

                    // Applies the current highlight text to new rows so they match what
                    // UpdateHighlightsAsync set on older rows.
                    bool isHighlighted = !string.IsNullOrEmpty(_highlightText)
                                         && !string.IsNullOrEmpty(csv.Msg)
                                         && _highlightText.Split(delimiter, StringSplitOptions.RemoveEmptyEntries).Any(word => csv.Msg.Contains(word, StringComparison.OrdinalIgnoreCase));

                    string msg;
                    // The END_STOPWATCH marker, sent after a bulk load, becomes a summary row with
                    // the entry count and the time since StopwatchStart, formatted as
                    // minutes:seconds.milliseconds.
                    if (string.Equals(csv.Msg?.Trim(), "END_STOPWATCH", StringComparison.OrdinalIgnoreCase))
                    {
                        var elapsed = StopwatchStop();
                        msg = $"Log file loaded successfully: {Interlocked.Read(ref _loadedEntries):N0} entries in {elapsed:mm\\:ss\\.fff}";
                    }
                    else
                    {
                        msg = csv.Msg ?? string.Empty;
                    }

                    batchRows.Add(new LogRow()
                    {
                        DT = csv.DT,
                        DT_BackgroundId = bgId,
                        DT_ForegroundId = fgId,
                        Level = csv.Level,
                        Icon = icon,
                        IconColorId = iconColorId,
                        Tag = csv.Tag,
                        Msg = msg,
                        HighlightColorId = isHighlighted ? (byte)30 : (byte)0
                    });
                }
                // Null messages still count toward the batch limit but produce no row.
                loadedThisTick++;
            }

            // Single dispatcher call for entire batch rather than one per item
            if (batchRows.Count > 0)
            {
                var batch = batchRows.ToArray();
                // Not awaited, so the background loop does not wait for the UI to render the
                // batch.
                this.Dispatcher.InvokeAsync(() =>
                {
                    MyCollections.AddRange(batch);

                    // Trim collection if it exceeds max entries
                    if (MyCollections.Count > SetMaxEntries)
                    {
                        // Example: SetMaxEntries 1,000 and 1,200 rows gives an excess of 200,
                        // which is passed to RemoveRange.
                        int excess = MyCollections.Count - SetMaxEntries;
                        MyCollections.RemoveRange(excess);
                    }
                });
            }

            // Raised on every pass, even when nothing was dequeued, so the queue length in the
            // status line stays current.
            this._setUpdateStatusLabel = true;
            if (batchRows.Count > 0)
            {
                this.flag_ScrollToEnd = true;
            }
        }
        catch (Exception ex)
        {
        }
    }


    #endregion

    #region Public
    /// <summary>
    /// Marshalled to the dispatcher, so callers on any thread can reveal the reload button and set
    /// the folder it reads.
    /// </summary>
    public void ShowLoad24HoursButton(string directoryName)
    {
        _ = this.Dispatcher.InvokeAsync(() =>
        {
            this.ReloadButton.Visibility = Visibility.Visible;
            this.CurrentDir = directoryName;
        });
    }

    #region BottomMenu Buttons
    /// <summary>
    /// Hides the 'when loading LIVE log file' Open LogViewer App button
    /// </summary>
    public void HideOpenLogViewerApp()
    {
        _ = this.Dispatcher.InvokeAsync(() =>
        {
            this.btnOpenLogViewerApp.Visibility = Visibility.Collapsed;
        });
    }
    /// <summary>
    /// Hides the Top Bar
    /// </summary>
    public void HideBarTop()
    {
        _ = this.Dispatcher.InvokeAsync(() =>
        {
            this.TopBar.Visibility = Visibility.Collapsed;
        });
    }
    /// <summary>
    /// Hides the Bottom Bar
    /// </summary>
    public void HideBarBottom()
    {
        _ = this.Dispatcher.InvokeAsync(() =>
        {
            this.BottomBar.Visibility = Visibility.Collapsed;
        });
    }
    #endregion




    private async void ClearButton_Click(object sender, RoutedEventArgs e)
    {
        await ClearAsync();
    }

    /// <summary>
    /// Opens with FileShare.ReadWrite so logs that another process still has open for writing can
    /// be read. On failure it queues an error row and returns an empty array.
    /// </summary>
    public string[] WriteSafeReadAllLines(String path)
    {
        try
        {
            using (var stream = new FileStream(path, FileMode.Open, System.IO.FileAccess.Read, FileShare.ReadWrite))
            {
                using (var sr = new StreamReader(stream))
                {
                    List<string> lines = new List<string>();
                    while (!sr.EndOfStream)
                    {
                        lines.Add(sr.ReadLine());
                    }
                    return lines.ToArray();
                }
            }
        }
        catch (Exception ex)
        {
            Add(new CsvMessage() { DT = DateTime.Now, Level = EnumLog.LogLevel.Error, Tag = ThemeManager.LogTagError, Msg = $"[WriteSafeReadAllLines ({path})]: {ex.Message}" });
        }

        return Array.Empty<string>();
    }


    /// <summary>
    /// Reloads the last 24 hours: clears the list, starts the stopwatch, then on the thread pool
    /// reads every *.log in CurrentDir written since then, oldest first. Lines are parsed as
    /// headerless CSV and records older than the cutoff are skipped. The final marker makes
    /// CheckQueue report the count and elapsed time.
    /// </summary>
    private async void ReloadButton_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            await ClearAsync();
            StopwatchStart();
            // Captured on the UI thread before the background work starts.
            string dir = this.CurrentDir;
            await Task.Run(() =>
            {
                DateTime since = DateTime.Now.AddHours(-24);
                var files = new DirectoryInfo(dir).GetFiles("*.log").Where(f => f.LastWriteTime >= since).OrderBy(f => f.LastWriteTime);
                foreach (var file in files)
                {
                    string text = string.Join(Environment.NewLine, WriteSafeReadAllLines(file.FullName));
                    using var csv = CsvReader.Create(new StringReader(text), new CsvReaderOptions { HasHeader = false }, false);
                    foreach (var record in csv.GetRecords<CsvMessage>())
                    {
                        if (record.DT >= since)
                        {
                            Add(record);
                        }
                    }
                }
            });
            Add(new CsvMessage() { DT = DateTime.Now, Level = EnumLog.LogLevel.Info, Tag = ThemeManager.LogTagHighlightWhite, Msg = "END_STOPWATCH" });
        }
        catch (Exception ex)
        {
            Add(new CsvMessage() { DT = DateTime.Now, Level = EnumLog.LogLevel.Error, Tag = ThemeManager.LogTagError, Msg = $"[ReloadButton_Click]: {ex.Message}" });
        }
    }



    #endregion Public





    private void chkScrollMode_Checked(object sender, RoutedEventArgs e)
    {
        this.AutoScroll = true;
        this.SetScrollToEnd = true; // scroll to end
    }

    private void chkScrollMode_Unchecked(object sender, RoutedEventArgs e)
    {
        this.AutoScroll = false;
    }















    /// <summary>
    /// The default is DateTime.Now taken once, when the property is registered.
    /// </summary>
    public static readonly DependencyProperty DTProperty =
        DependencyProperty.Register(nameof(DT), typeof(DateTime), typeof(MeldetecLogViewerControl),
            new PropertyMetadata(DateTime.Now));   // default

    public DateTime DT
    {
        get => (DateTime)GetValue(DTProperty);
        set => SetValue(DTProperty, value);
    }

    public static readonly DependencyProperty ShowMillisecondsProperty =
        DependencyProperty.Register(nameof(ShowMilliseconds), typeof(bool), typeof(MeldetecLogViewerControl),
            new PropertyMetadata(false, OnShowMillisecondsChanged));

    public bool ShowMilliseconds
    {
        get => (bool)GetValue(ShowMillisecondsProperty);
        set => SetValue(ShowMillisecondsProperty, value);
    }

    /// <summary>
    /// Static callback for the dependency property; it forwards the new value to the instance so it
    /// can be saved.
    /// </summary>
    private static void OnShowMillisecondsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is MeldetecLogViewerControl control)
        {
            control.OnShowMillisecondsChanged((bool)e.NewValue);
        }
    }

    /// <summary>
    /// Saves the value as JSON such as {"ShowMilliseconds":true}; without a settings path nothing
    /// is written. A write failure becomes an error row in the log.
    /// </summary>
    private void OnShowMillisecondsChanged(bool newValue)
    {
        // fire write to file
        try
        {
            if (!string.IsNullOrEmpty(filePath))
            {
                var json = Newtonsoft.Json.JsonConvert.SerializeObject(new { ShowMilliseconds = newValue });
                System.IO.File.WriteAllText(filePath, json);
            }
        }
        catch (Exception ex)
        {
            Add(new CsvMessage() { DT = DateTime.Now, Level = EnumLog.LogLevel.Error, Tag = ThemeManager.LogTagError, Msg = $"Failed to save ShowMilliseconds setting: {ex.Message}" });
        }
    }

    /// <summary>
    /// Reads the JSON file if it exists and applies ShowMilliseconds only when that property is
    /// present; a missing file leaves the default false.
    /// </summary>
    private void LoadShowMillisecondsSetting()
    {
        try
        {
            if (!string.IsNullOrEmpty(filePath))
            {
                if (System.IO.File.Exists(filePath))
                {
                    var json = System.IO.File.ReadAllText(filePath);
                    dynamic? obj = Newtonsoft.Json.JsonConvert.DeserializeObject(json);
                    if (obj != null && obj.ShowMilliseconds != null)
                    {
                        this.ShowMilliseconds = (bool)obj.ShowMilliseconds;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Add(new CsvMessage() { DT = DateTime.Now, Level = EnumLog.LogLevel.Error, Tag = ThemeManager.LogTagError, Msg = $"Could not load ShowMilliseconds setting: {ex.Message}" });
        }
    }

    /// <summary>
    /// Copies the selected rows, one per line, as timestamp with milliseconds, level and message.
    /// If the clipboard stays busy a warning row is added instead.
    /// </summary>
    private void MenuItem_Copy_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            var selectedItems = lstBox.SelectedItems;
            if (selectedItems.Count > 0)
            {
                // Create a string of selected items separated by newlines
                var selectedText = string.Join(Environment.NewLine, selectedItems.Cast<LogRow>().Select(item => $"{item.DT:yyyy-MM-dd HH:mm:ss.fff} {item.Level} {item.Msg}"));
                if (!Helper.TrySetText(selectedText, 10, 50))
                {
                    Add(new CsvMessage() { DT = DateTime.Now, Level = EnumLog.LogLevel.Warning, Tag = ThemeManager.LogTagWarning, Msg = $"Clipboard is busy. Try again." });
                }
            }
        }
        catch (Exception ex)
        {
            Add(new CsvMessage() { DT = DateTime.Now, Level = EnumLog.LogLevel.Error, Tag = ThemeManager.LogTagError, Msg = $"{ex.Message}" });
        }
    }

    /// <summary>
    /// Handles Ctrl+C on the list with the same text format as the Copy menu item.
    /// </summary>
    private void LstBox_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        try
        {
            if (e.Key == Key.C && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                var selectedItems = lstBox.SelectedItems;
                if (selectedItems.Count > 0)
                {
                    // Create a string of selected items separated by newlines
                    var selectedText = string.Join(Environment.NewLine, selectedItems.Cast<LogRow>().Select(item => $"{item.DT:yyyy-MM-dd HH:mm:ss.fff} {item.Level} {item.Msg}"));
                    if (!Helper.TrySetText(selectedText, 10, 50))
                    {
                        Add(new CsvMessage() { DT = DateTime.Now, Level = EnumLog.LogLevel.Warning, Tag = ThemeManager.LogTagWarning, Msg = $"Clipboard is busy. Try again." });
                    }
                }

            }
        }
        catch (Exception ex)
        {
        }
    }


    /// <summary>
    /// Shutdown order: cancel the queue loop and pending searches, stop all timers, drop queued
    /// messages, wait for the loop to finish, then empty the list on the UI thread.
    /// </summary>
    public async Task Stop()
    {
        try
        {
            _engineCts.Cancel();

            dispatcherTimer?.Stop();
            filterTimer?.Stop();
            highlightTimer?.Stop();
            _highlightCts?.Cancel();

            LogQueue.Clear();

            if (_queueTask != null)
            {
                try
                {
                    await _queueTask;
                }
                catch (OperationCanceledException)
                {
                }
            }

            await this.Dispatcher.InvokeAsync(() =>
            {
                MyCollections.Clear();
            });
        }
        catch (Exception ex)
        {
        }
    }
    /// <summary>
    /// Clears in a fixed order: block new batches with SetClear, pause the status timer, empty the
    /// queue under the lock, reset the counter, and clear rows and highlight state on the UI
    /// thread. The status is then refreshed before batches are allowed again. SetClear is reset on
    /// failure as well, so the loop is never left blocked.
    /// </summary>
    public async Task ClearAsync()
    {
        try
        {
            SetClear = true;

            dispatcherTimer?.Stop();
            // Taking the lock makes this wait until a CheckQueue pass in progress has finished.
            lock (LogQueue) LogQueue.Clear();
            Interlocked.Exchange(ref _loadedEntries, 0);

            await this.Dispatcher.InvokeAsync(() =>
            {
                this.MyCollections.Clear();
                this._highlightIndices.Clear();
                this._currentHighlightIndex = -1;
                this.lblStatusHighlights.Content = "";
                this.stackHighlights_Status.Visibility = Visibility.Collapsed;
            });


            // Runs after the clear so the counters show zero at once instead of waiting for the
            // timer.
            UpdateStatus();
            this._setUpdateStatusLabel = true;

            dispatcherTimer?.Start();
            SetClear = false;
        }
        catch (Exception ex)
        {
            SetClear = false;
        }
    }



    /// <summary>
    /// Re-splits the filter text only when it changed. Example: "error || timeout" becomes the
    /// terms "error" and "timeout".
    /// </summary>
    private void UpdateFilterText()
    {
        var text = this.FilterSearchBox.Text.Trim();
        if (_lastFilterText == text) return;

        _lastFilterText = text;

        _filterWords = text.Split(delimiter, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToArray();
    }


    /// <summary>
    /// Level toggles are checked first; otherwise a row is shown when the term list is empty or its
    /// message contains any term, ignoring case. If the check throws, the row stays visible.
    /// </summary>
    bool Filter(object item)
    {
        try
        {

            var row = item as LogRow;
            if (row == null) return false;

            if (row.Level == EnumLog.LogLevel.Error && !this.ShowErrorToggle) return false;
            if (row.Level == EnumLog.LogLevel.Warning && !this.ShowWarningToggle) return false;
            if (row.Level == EnumLog.LogLevel.Info && !this.ShowInfoToggle) return false;
            if (row.Level == EnumLog.LogLevel.Debug && !this.ShowDebugToggle) return false;

            if (_filterWords.Length == 0) return true;

            foreach (var word in _filterWords)
            {
                if (row.Msg.Contains(word, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
        catch (Exception ex)
        {
            return true;
        }
    }
    /// <summary>
    /// Default view over MyCollections; Filter decides its contents and the highlight positions
    /// index into it.
    /// </summary>
    CollectionView? viewFilter;


    /// <summary>
    /// Refresh runs Filter again for every row, so the level toggles and the filter box share this
    /// single path.
    /// </summary>
    private void FilterBox_Update()
    {
        try
        {
            if (viewFilter == null) return;
            UpdateFilterText();
            viewFilter.Refresh();
            this._setUpdateStatusLabel = true;
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Safe to call from any thread; the message appears after the next background pass and the UI
    /// dispatch.
    /// </summary>
    public void Add(CsvMessage csv)
    {
        this.LogQueue.Enqueue(csv);
    }

    /// <summary>
    /// The file name is taken from the dialog, then writing is awaited in SaveToFile; errors become
    /// log rows.
    /// </summary>
    private async void btnSaveFile_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Log files (*.log)|*.log";
            saveFileDialog.AddExtension = true;
            saveFileDialog.OverwritePrompt = true;
            var result = saveFileDialog.ShowDialog();
            if (result == true)
            {
                var filename = saveFileDialog.FileName;
                saveFileDialog = null;
                await SaveToFile(filename);
            }
        }
        catch (Exception ex)
        {
            Add(new CsvMessage() { DT = DateTime.Now, Level = EnumLog.LogLevel.Error, Tag = ThemeManager.LogTagError, Msg = $"[SaveTobtnSaveFile_ClickFile]: {ex.Message}" });
        }
    }

    /// <summary>
    /// Copies the rows on the calling thread, then writes each one on the thread pool as tag,
    /// DT.ToString() in the current culture, a space and the message. An existing file is
    /// overwritten.
    /// </summary>
    private async Task SaveToFile(string filename)
    {
        try
        {
            List<LogRow> data = MyCollections.ToList();

            await Task.Run(() =>
            {
                using var writer = new StreamWriter(filename, append: false);

                foreach (var r in data)
                {
                    writer.WriteLine(r.Tag + r.DT.ToString() + " " + r.Msg);
                }

            });
        }
        catch (Exception ex)
        {
            Add(new CsvMessage() { DT = DateTime.Now, Level = EnumLog.LogLevel.Error, Tag = ThemeManager.LogTagError, Msg = $"[SaveToFile]: {ex.Message}" });
        }
    }

    /// <summary>
    /// Only sets the flag; unlike the checkbox handler it does not request a scroll.
    /// </summary>
    public void SetAutoScroll(bool value)
    {
        AutoScroll = value;
    }

    /// <summary>
    /// Starts the separate viewer program through the shell, passing OpenLogViewerApp_Filename as a
    /// single argument when it is set. The executable path is relative, so it resolves against the
    /// current working directory. The Task.Run only posts back to the dispatcher, so Process.Start
    /// runs on the UI thread.
    /// </summary>
    private void btnOpenLogViewerApp_Click(object sender, RoutedEventArgs e)
    {
        string exeFile = "Torsatia.App.LogViewer.exe";
        string args = "";
        if (!string.IsNullOrEmpty(OpenLogViewerApp_Filename))
        {
            args = OpenLogViewerApp_Filename;
        }
        try
        {
            if (File.Exists(exeFile))
            {
                Task.Run(() =>
                {
                    this.Dispatcher.InvokeAsync(() =>
                    {
                        try
                        {
                            var psi = new ProcessStartInfo
                            {
                                FileName = exeFile,
                                UseShellExecute = true
                            };
                            if (!string.IsNullOrEmpty(args))
                            {
                                psi.ArgumentList.Add(args);
                            }
                            Process.Start(psi);
                        }
                        catch (Exception ex)
                        {
                            Add(new CsvMessage() { DT = DateTime.Now, Level = EnumLog.LogLevel.Error, Tag = ThemeManager.LogTagError, Msg = $"[OpenLogViewer_Click ({exeFile}): {ex.Message}" });
                        }
                    });
                });
            }
            else
            {
                Add(new CsvMessage() { DT = DateTime.Now, Level = EnumLog.LogLevel.Error, Tag = ThemeManager.LogTagError, Msg = $"[OpenLogViewer_Click ({exeFile}): File Not Found!" });
            }
        }
        catch (Exception ex)
        {
            Add(new CsvMessage() { DT = DateTime.Now, Level = EnumLog.LogLevel.Error, Tag = ThemeManager.LogTagError, Msg = $"[OpenLogViewer_Click ({exeFile}): {ex.Message}" });
        }
    }


    /// <summary>
    /// Restarting the timer postpones the filter until typing pauses for 300 ms.
    /// </summary>
    private void FilterBox_TextChanged(object sender, TextChangedEventArgs e)
    {
        this.filterTimer.Stop();
        this.filterTimer.Start();
    }

    private void HighlightsBox_TextChanged(object sender, TextChangedEventArgs e)
    {
        this.highlightTimer.Stop();
        this.highlightTimer.Start();
    }

    /// <summary>
    /// Each toggle handler updates its level switch and refreshes the view at once, without the
    /// debounce.
    /// </summary>
    private void ShowErrorToggleButton_Checked(object sender, RoutedEventArgs e)
    {
        this.ShowErrorToggle = true;
        FilterBox_Update();
    }

    private void ShowErrorToggleButton_Unchecked(object sender, RoutedEventArgs e)
    {
        this.ShowErrorToggle = false;
        FilterBox_Update();
    }

    private void ShowWarningToggleButton_Checked(object sender, RoutedEventArgs e)
    {
        this.ShowWarningToggle = true;
        FilterBox_Update();
    }

    private void ShowWarningToggleButton_Unchecked(object sender, RoutedEventArgs e)
    {
        this.ShowWarningToggle = false;
        FilterBox_Update();
    }

    private void ShowInfoToggleButton_Checked(object sender, RoutedEventArgs e)
    {
        this.ShowInfoToggle = true;
        FilterBox_Update();
    }

    private void ShowInfoToggleButton_Unchecked(object sender, RoutedEventArgs e)
    {
        this.ShowInfoToggle = false;
        FilterBox_Update();
    }

    private void ShowDebugToggleButton_Checked(object sender, RoutedEventArgs e)
    {
        this.ShowDebugToggle = true;
        FilterBox_Update();
    }

    private void ShowDebugToggleButton_Unchecked(object sender, RoutedEventArgs e)
    {
        this.ShowDebugToggle = false;
        FilterBox_Update();
    }



    /// <summary>
    /// Pauses the status timer during bulk adds; rows are still queued and posted by the background
    /// loop.
    /// </summary>
    public void BeginUpdate()
    {
        dispatcherTimer?.Stop();
    }

    /// <summary>
    /// Raises the status flag so the first tick after resuming recounts everything.
    /// </summary>
    public void EndUpdate()
    {
        this._setUpdateStatusLabel = true;
        dispatcherTimer?.Start();
    }

    public void StopwatchStart()
    {
        stopwatch = Stopwatch.StartNew();
    }

    /// <summary>
    /// Returns zero when no timing was started, and resets the stopwatch, so a second marker
    /// without a new start reports zero.
    /// </summary>
    public TimeSpan StopwatchStop()
    {
        if (stopwatch == null) return TimeSpan.Zero;
        stopwatch.Stop();
        var elapsed = stopwatch.Elapsed;
        stopwatch = null;
        return elapsed;
    }


    /// <summary>
    /// Shows the 'when loading OLD log file' Save button
    /// </summary>
    public void ShowSaveButton()
    {
        _ = this.Dispatcher.InvokeAsync(() =>
        {
            this.btnSaveFile.Visibility = Visibility.Visible;
        });
    }


    /// <summary>
    /// Test generator: appends 10,000 rows with random levels to "TEST &lt;date&gt;.log" in the
    /// working directory and feeds each row to the viewer, then sends the summary marker.
    /// </summary>
    private void btnTestForMeldetec_Click(object sender, RoutedEventArgs e)
    {
        string prefix = "TEST ";
        DateTime dtNow = DateTime.Now;
        using (var sw = new StreamWriter($"{prefix}{dtNow.ToString("yyyy-MM-dd")}.log", append: true))
        {
            using (var csv = CsvWriter.Create(sw, default(CsvWriterOptions), true))     // leaveOpen= true so we don't close the stream too early
            {
                long total = 10000;
                for (long i = 0; i < total; i++)
                {
                    char tag = ThemeManager.LogTagNormal;
                    // Each row picks a level uniformly from every value of the enum.
                    var values = Enum.GetValues<EnumLog.LogLevel>();
                    var level = values[Helper.Rand.Next(values.Length)];
                    if (level == EnumLog.LogLevel.Error)
                    {
                        tag = ThemeManager.LogTagError;
                    }
                    else if (level == EnumLog.LogLevel.Warning)
                    {
                        tag = ThemeManager.LogTagWarning;
                    }
                    else if (level == EnumLog.LogLevel.Debug)
                    {
                        // Next(97, 123) yields 97 to 122, a lowercase ASCII letter. For Debug rows
                        // it is kept only if it equals one of the two special debug tags;
                        // otherwise LogTagDebug is used.
                        tag = (char)Helper.Rand.Next(97, 123); // some random value
                        if (tag != ThemeManager.LogTagMasterDebug && tag != ThemeManager.LogTagFollowerDebug)
                        {
                            tag = ThemeManager.LogTagDebug;
                        }
                    }
                    else
                    {
                        // Levels without a fixed tag above, such as Info, get the random letter as
                        // their tag.
                        tag = (char)Helper.Rand.Next(97, 123); // some random value
                    }
                    var csvRecord = new CsvMessage() { DT = DateTime.Now, Level = level, Tag = tag, Msg = $"Row #{i} - Test Random Level and Colour" };

                    Add(csvRecord);
                    csv.WriteRecord(csvRecord);
                }
            }
        }
        // The marker goes only to the viewer, not to the file, and turns into the timing summary
        // row.
        Add(new CsvMessage() { DT = DateTime.Now, Level = EnumLog.LogLevel.Info, Tag = ThemeManager.LogTagHighlightWhite, Msg = "END_STOPWATCH" });
    }


}
