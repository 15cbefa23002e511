/*
 * Shows an animated about window. The constructor fills the labels and picks a colour theme from
 * the edition text. The Loaded handler then reads the saved music choice, starts the looping
 * background music and starts a per-frame animation loop. That loop runs on
 * CompositionTarget.Rendering and advances a ladybird surface, an optional scrolling product-name
 * marquee and two drummer sprites from stopwatches. The music checkbox writes its state to a JSON
 * file and turns playback on or off, and closing the window stops the loop, the drummer clock and
 * the audio.
 */
using Torsatia.Common.Sparks;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using System.Windows.Threading;
using Clipboard = System.Windows.Clipboard;

namespace Torsatia.Common.UI
{
    /// <summary>
    /// Interaction logic for AboutLadybird.xaml
    /// </summary>
    public partial class AboutLadybird : Window
    {
        /// <summary>
        /// These are the audio output and the two looping readers it plays. All three are set only
        /// while music plays, and StopBackgroundMusic resets them together.
        /// </summary>
        private WaveOut? _musicOutput;
        private LoopStream? _songLoop;
        private LoopStream? _drumLoop;
        /// <summary>
        /// True while About_Loaded sets the checkbox from the saved file. During that time
        /// MusicCheckBox_Changed returns at once, so the loaded value is not written back and music
        /// is not started twice.
        /// </summary>
        private bool _isLoadingMusicSetting;
        /// <summary>
        /// Resolved from Environment.CurrentDirectory when the type is first used, so the file
        /// follows the process working directory.
        /// </summary>
        private static readonly string SettingsFilePath = Path.Combine(Environment.CurrentDirectory, "Data", "Music.json");
        private readonly string _version;
        private readonly string _productName;
        private readonly double _productX;
        private readonly string _user;
        private readonly string _key;
        private readonly string _edition;
        private readonly string _info;
        private readonly bool _marquee;
        /// <summary>
        /// With marquee false, two grid rows are hidden, the window shrinks to 486 high and the
        /// product name appears as a sub-title. With marquee true, the passed values and the
        /// machine id fill the labels instead. edition must not be null, because SetEditionTheme
        /// calls ToUpperInvariant on it.
        /// </summary>
        public AboutLadybird(string version, string productName, double productX, string user = "", string key = "", string edition = "", string info = "", bool marquee = false)
        {
            _version = version;
            _productName = productName;
            _productX = productX;
            _user = user;
            _key = key;
            _edition = edition;
            _info = info;
            _marquee = marquee;
            InitializeComponent();
            // Must come after InitializeComponent, because it assigns brushes to EditionText.
            SetEditionTheme(_edition);
            PreviewKeyDown += HandleEsc;
            // Blank all four labels first, so each mode below fills only the ones it uses.
            vU.Content = " ";
            vK.Content = " ";
            vD.Content = " ";
            vH.Content = " ";
            vH_icon.Visibility = Visibility.Hidden;
            footer.Content = "Version " + version + "   Ⓒ 1999-2026 JANE SMITH";
            if (!_marquee)
            {
                EditionTextSub.Text = productName;
                EditionTextSub.Margin = new Thickness(productX, 0, 0, 0);
                // Copies the brushes SetEditionTheme just set, so the sub-title matches the
                // edition colours.
                EditionTextSub.Stroke = EditionText.Stroke;
                EditionTextSub.Fill = EditionText.Fill;
                vU.Content = "Click here to close";
                // Zero-height rows collapse the layout that only marquee mode uses, and the fixed
                // Height shrinks the window to match.
                gridU1.Height = new GridLength(0);
                gridU2.Height = new GridLength(0);
                Height = 486;
            }
            else
            {
                EditionTextSub.Visibility = Visibility.Collapsed;
                vU.Content = _user;
                vK.Content = _key;
                vD.Content = _info;
                vH.Content = Helper.MACHINE_ID;
                vH_icon.Visibility = Visibility.Visible;
            }
            Loaded += About_Loaded;
            Closed += About_Closed;
        }
        /// <summary>
        /// Runs the window on its own STA thread with its own dispatcher. The call blocks until the
        /// window has been shown, then returns the instance and the thread. The instance belongs to
        /// that new thread, so callers must go through its Dispatcher to touch it.
        /// </summary>
        public static AboutLadybird ShowOnSeparateThread(out Thread outThread, string version, string productName, double productX, string user = "", string key = "", string edition = "", string info = "", bool marquee = false)
        {
            AboutLadybird aboutInstance = null;
            ManualResetEventSlim windowCreatedEvent = new ManualResetEventSlim(false);
            Thread newWindowThread = new Thread(new ThreadStart(() =>
            {
                aboutInstance = new AboutLadybird(version, productName, productX, user, key, edition, info, marquee);
                // Shutting the dispatcher down on close lets Dispatcher.Run return, so the thread
                // ends.
                aboutInstance.Closed += (_, __) => Dispatcher.CurrentDispatcher.InvokeShutdown();
                aboutInstance.Show();
                // Signals only after Show, so the caller never gets a null or unshown window.
                windowCreatedEvent.Set();
                Dispatcher.Run();
            }));
            // WPF windows require a single-threaded apartment, and IsBackground keeps this thread
            // from holding the process open.
            newWindowThread.SetApartmentState(ApartmentState.STA);
            newWindowThread.IsBackground = true;
            newWindowThread.Start();
            windowCreatedEvent.Wait();
            outThread = newWindowThread;
            return aboutInstance;
        }

        private readonly Stopwatch _drummerClock = new Stopwatch();
        private readonly List<DrummerSprite8BitView> _drummers = new List<DrummerSprite8BitView>();
        private void About_Loaded(object sender, RoutedEventArgs e)
        {
            // The ladybird canvas is smoothed, while nearest-neighbour scaling keeps the drummer
            // canvas's enlarged pixel sprites sharp.
            RenderOptions.SetBitmapScalingMode(LadybirdCanvas, BitmapScalingMode.HighQuality);
            RenderOptions.SetEdgeMode(LadybirdCanvas, EdgeMode.Aliased);
            RenderOptions.SetBitmapScalingMode(DrummerCanvas, BitmapScalingMode.NearestNeighbor);
            DrummerCanvas.SizeChanged += DrummerCanvas_SizeChanged;
            _isLoadingMusicSetting = true;

            // A missing or unreadable settings file gives true, so music plays by default.
            bool musicEnabled = LoadMusicPreference();
            MusicCheckBox.IsChecked = musicEnabled;
            MusicCheckBox.Content = musicEnabled ? "Music on" : "Music off";

            _isLoadingMusicSetting = false;
            // Called explicitly, because the guarded checkbox change above neither starts nor
            // stops playback.
            SetBackgroundMusic(musicEnabled);
            StartAnimationEngine();
        }
        /// <summary>
        /// Checked on every rendered frame and cleared on close, so a frame still queued after
        /// closing draws nothing.
        /// </summary>
        private volatile bool _isAnimating = true;
        private void StartAnimationEngine()
        {
            var flame = new Sparking();
            flame.CreateSparks(FlameCanvas, 64);
            CreateDrummers();
            _drummerClock.Restart();

            // Constraints
            double staticWidth = LadybirdCanvas.ActualWidth > 0 ? LadybirdCanvas.ActualWidth : 840;
            double staticHeight = LadybirdCanvas.ActualHeight > 0 ? LadybirdCanvas.ActualHeight : 650;

            // Double-Buffered Surface
            var surface = new DoubleBufferedLadybirdSurface
            {
                Width = staticWidth,
                Height = staticHeight
            };
            LadybirdCanvas.Children.Add(surface);

            // Create main ladybird and guests
            var mainLadybird = CreateLadybirdBitmap(Brushes.DeepSkyBlue, Brushes.Navy, 22);
            surface.AddLadybird(mainLadybird, 0, true, 22);

            var random = new Random();
            var guestBrushes = new Brush[] { Brushes.DarkOrange };

            // Guest i gets an offset of -(i+1)*0.04 s, from -0.04 s for the first guest to -0.32 s
            // for the eighth. The array holds one brush, so every guest is dark orange.
            for (int i = 0; i < 8; i++)
            {
                double offsetSeconds = -(i + 1) * 0.04;
                var brush = guestBrushes[random.Next(guestBrushes.Length)];
                var guestBitmap = CreateLadybirdBitmap(brush, Brushes.Black, 18);
                surface.AddLadybird(guestBitmap, offsetSeconds, false, 18);
            }

            // Marquee: the product name scrolls along the bottom
            MarqueeSurface? marquee = null;
            if (_marquee)
            {
                // The three trailing spaces separate one pass of the name from the next.
                marquee = new MarqueeSurface(_productName + "   ", 18);
                MarqueeCanvas.Children.Add(marquee);
            }

            // Render Pass
            Stopwatch sw = Stopwatch.StartNew();
            double lastTime = sw.Elapsed.TotalSeconds;

            EventHandler renderingHandler = (sender, args) =>
            {
                if(!_isAnimating)
                {
                    return;
                }
                double currentTime = sw.Elapsed.TotalSeconds;
                double delta = currentTime - lastTime;
                lastTime = currentTime;
                // Caps each step at 0.05 s. After a 0.3 s stall the surfaces advance only 0.05 s
                // instead of jumping.
                delta = Math.Clamp(delta, 0, 0.05);

                double width = LadybirdCanvas.ActualWidth > 0 ? LadybirdCanvas.ActualWidth : 840;
                double height = LadybirdCanvas.ActualHeight > 0 ? LadybirdCanvas.ActualHeight : 650;

                surface.UpdateAndRender(delta, width, height);
                marquee?.UpdateAndRender(delta, MarqueeCanvas.ActualWidth);

                // Drummers use absolute elapsed time rather than the clamped delta, so they stay
                // in step with their clock after a stall.
                UpdateDrummers(_drummerClock.Elapsed.TotalSeconds);
            };

            // Rendering fires once per frame on the UI thread. The handler must be removed on
            // close, or this static event keeps the window referenced and rendering.
            CompositionTarget.Rendering += renderingHandler;

            // Unsubscribe when window closes
            this.Closed += (_, __) =>
            {
                _isAnimating = false;
                CompositionTarget.Rendering -= renderingHandler;
            };
        }

        private void CreateDrummers()
        {
            // Clearing both lists first means a repeat call replaces the drummers instead of
            // adding more.
            DrummerCanvas.Children.Clear();
            _drummers.Clear();

            // Two drummers, one on each side of the canvas.
            _drummers.Add(new DrummerSprite8BitView(true, phaseOffset: 0));
            _drummers.Add(new DrummerSprite8BitView(false, phaseOffset: 0.72));

            foreach (var drummer in _drummers)
                DrummerCanvas.Children.Add(drummer.Visual);

            UpdateDrummerPositions();
        }

        private void DrummerCanvas_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            UpdateDrummerPositions();
        }

        private void UpdateDrummerPositions()
        {
            // Positions are set only for exactly two drummers, and only once the canvas has a real
            // size.
            if (_drummers.Count != 2)
                return;

            if (DrummerCanvas.ActualWidth <= 0 || DrummerCanvas.ActualHeight <= 0)
                return;

            double size = DrummerSprite8BitView.DisplaySize;
            double leftX = 8.0;
            // Example: an 800 by 400 canvas with size 64 gives rightX = max(72, 728) = 728, so the
            // second sprite sits at 698. Both tops are min(250, 336) = 250. The Max keeps the
            // right sprite clear of the left one on narrow canvases.
            double rightX = Math.Max(leftX + size, DrummerCanvas.ActualWidth - size - 8.0);

            double leftY = Math.Min(250, Math.Max(0, DrummerCanvas.ActualHeight - size));
            double rightY = Math.Min(250, Math.Max(0, DrummerCanvas.ActualHeight - size));

            Canvas.SetLeft(_drummers[0].Visual, leftX);
            Canvas.SetTop(_drummers[0].Visual, leftY);
            Canvas.SetLeft(_drummers[1].Visual, rightX-30);
            Canvas.SetTop(_drummers[1].Visual, rightY);
        }
        private void UpdateDrummers(double elapsed)
        {
            foreach (var drummer in _drummers)
            {
                // Frames advance 12 per second, and the phase offset is scaled by 0.65, so 0.72
                // becomes 0.468 s. At elapsed 1.0 s the second drummer gets floor(1.468 * 12) =
                // 17, then 17 modulo FrameCount.
                int frame = (int)Math.Floor((elapsed + drummer.PhaseOffset * 0.65) * 12.0) % DrummerSprite8BitView.FrameCount;

                // % returns a negative result for a negative operand, so this folds it back into
                // 0..FrameCount-1.
                if (frame < 0)
                    frame += DrummerSprite8BitView.FrameCount;

                drummer.SetFrame(frame);
            }
        }

        // Procedural Drawing logic file to safely render calculated points into a memory bitmap
        private RenderTargetBitmap CreateLadybirdBitmap(Brush shellColor, Brush spotColor, int size)
        {
            var dv = new DrawingVisual();
            using (DrawingContext dc = dv.RenderOpen())
            {
                dc.PushTransform(new RotateTransform(90, size / 2.0, size / 2.0));
                dc.DrawEllipse(Brushes.Black, null, new Point(size / 2.0 + 2, size / 2.0 + 2), size / 2.0, size / 2.0);
                dc.DrawEllipse(shellColor, null, new Point(size / 2.0, size / 2.0), size / 2.0, size / 2.0);
                // Cloned before Opacity is changed, because brushes taken from Brushes are frozen
                // and throw if modified.
                System.Windows.Media.Brush dividerBrush = spotColor.Clone();
                dividerBrush.Opacity = 0.7;
                dc.DrawLine(new Pen(dividerBrush, 1.5), new Point(size / 2.0, 0), new Point(size / 2.0, size));
                // For size 22, spotSize is 4.4 and spotOffset is 3.52. The first upper spot is
                // centred at (5.5, 8.8) with radius 2.2, and the lower spots have radius 1.76.
                double spotSize = size * 0.2;
                double spotOffset = size * 0.16;
                dc.DrawEllipse(spotColor, null, new Point(size * 0.15 + spotSize / 2, size * 0.3 + spotSize / 2), spotSize / 2, spotSize / 2);
                dc.DrawEllipse(spotColor, null, new Point(size - size * 0.15 - spotSize / 2, size * 0.3 + spotSize / 2), spotSize / 2, spotSize / 2);
                dc.DrawEllipse(spotColor, null, new Point(size * 0.2 + spotOffset / 2, size * 0.6 + spotOffset / 2), spotOffset / 2, spotOffset / 2);
                dc.DrawEllipse(spotColor, null, new Point(size - size * 0.2 - spotOffset / 2, size * 0.6 + spotOffset / 2), spotOffset / 2, spotOffset / 2);
                SolidColorBrush headBrush = new SolidColorBrush(Color.FromRgb(85, 85, 85));
                headBrush.Freeze();
                // For size 22 the centre y is 0.66 and the vertical radius is 3.3, so the head
                // spans -2.64 to 3.96 and the part above 0 is clipped.
                dc.DrawEllipse(headBrush, null, new Point(size / 2.0, -size * 0.12 + size * 0.3 / 2), size * 0.35 / 2, size * 0.30 / 2);
                dc.Pop();
            }
            var bmp = new RenderTargetBitmap(size, size, 96, 96, PixelFormats.Pbgra32);
            bmp.Render(dv);
            // Freezing makes the bitmap immutable and usable from any thread.
            bmp.Freeze();
            return bmp;
        }
        // Persistent UI
        private void MusicCheckBox_Changed(object sender, RoutedEventArgs e)
        {
            if (_isLoadingMusicSetting)
                return;
            // IsChecked is a nullable bool; only true counts as on, so an indeterminate state
            // turns music off.
            bool musicEnabled = MusicCheckBox.IsChecked == true;
            MusicCheckBox.Content = musicEnabled ? "Music on" : "Music off";
            SaveMusicPreference(musicEnabled);
            SetBackgroundMusic(musicEnabled);
        }

        /// <summary>
        /// Returns the stored value only when the file exists, parses to an object and holds a JSON
        /// boolean under AboutMusicEnabled. A missing file, invalid JSON, a missing key or a
        /// non-boolean value all give true.
        /// </summary>
        private bool LoadMusicPreference()
        {
            try
            {
                if (!File.Exists(SettingsFilePath))
                    return true;

                string json = File.ReadAllText(SettingsFilePath);
                var root = JsonNode.Parse(json) as JsonObject;
                if (root?["AboutMusicEnabled"] is JsonValue value && value.TryGetValue<bool>(out bool enabled))
                    return enabled;
            }
            catch (Exception)
            {
            }
            return true;
        }
        /// <summary>
        /// Rewrites only AboutMusicEnabled, so other keys in the same file are kept. If the file's
        /// root is valid JSON but not an object, nothing is written. Any I/O or parse error is
        /// swallowed.
        /// </summary>
        private static void SaveMusicPreference(bool enabled)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(SettingsFilePath)!);
                JsonObject root;
                if (File.Exists(SettingsFilePath))
                {
                    if (JsonNode.Parse(File.ReadAllText(SettingsFilePath)) is not JsonObject definedRoot)
                        return;
                    root = definedRoot;
                }
                else
                {
                    root = new JsonObject();
                }
                root["AboutMusicEnabled"] = enabled;
                File.WriteAllText(
                    SettingsFilePath,
                    root.ToJsonString(new JsonSerializerOptions
                    {
                        WriteIndented = true
                    })
                );
            }
            catch (Exception)
            {
                // Music still works for this session. Preference persistence is optional.
            }
        }

        private void SetBackgroundMusic(bool enabled)
        {
            if (!enabled)
            {
                StopBackgroundMusic();
                return;
            }
            // Music is already playing; building a second output would play it twice over.
            if (_musicOutput != null)
                return;
            try
            {
                var assembly = typeof(AboutLadybird).Assembly;
                // Both tracks are embedded resources. A missing one throws, and the catch below
                // releases whatever was already built.
                var songStream = assembly.GetManifestResourceStream("Torsatia.Common.Sounds.amazonian_drum_112bpm.wav")
                    ?? throw new FileNotFoundException("amazonian_drum_112bpm.wav not found.");
                var drumStream = assembly.GetManifestResourceStream("Torsatia.Common.Sounds.zulu_drum_112bpm.wav")
                    ?? throw new FileNotFoundException("zulu_drum_112bpm not found.");
                _songLoop = new LoopStream(new WaveFileReader(songStream));
                _drumLoop = new LoopStream(new WaveFileReader(drumStream));

                var songProvider = PrepareAudio(_songLoop.ToSampleProvider());
                var drumProvider = PrepareAudio(_drumLoop.ToSampleProvider());
                // The mixer accepts only inputs in its own format, 44.1 kHz stereo IEEE float,
                // which is why both tracks pass through PrepareAudio. ReadFully keeps it returning
                // full buffers, so playback does not end.
                var mixer = new MixingSampleProvider(WaveFormat.CreateIeeeFloatWaveFormat(44100, 2))
                {
                    ReadFully = true
                };

                mixer.AddMixerInput(new VolumeSampleProvider(songProvider)
                {
                    Volume = 0.99f
                });
                mixer.AddMixerInput(new VolumeSampleProvider(drumProvider)
                {
                    Volume = 0.99f
                });

                _musicOutput = new WaveOut();
                _musicOutput.Init(mixer);
                _musicOutput.Play();
            }
            catch (Exception)
            {
                StopBackgroundMusic();
            }
        }

        /// <summary>
        /// Converts a provider to stereo at 44100 Hz to match the mixer. Mono is duplicated to two
        /// channels, more than two channels throws NotSupportedException, and other rates are
        /// resampled. Example: a 22050 Hz mono file becomes stereo and is then resampled to 44100
        /// Hz.
        /// </summary>
        private static ISampleProvider PrepareAudio(ISampleProvider input)
        {
            if (input.WaveFormat.Channels == 1)
            {
                input = new MonoToStereoSampleProvider(input);
            }
            else if (input.WaveFormat.Channels != 2)
            {
                throw new NotSupportedException("Only mono and stereo WAV files are supported.");
            }

            if (input.WaveFormat.SampleRate != 44100)
            {
                input = new WdlResamplingSampleProvider(input, 44100);
            }

            return input;
        }

        /// <summary>
        /// Works when nothing is playing, since each step is null-conditional, and it ignores any
        /// errors during teardown.
        /// </summary>
        private void StopBackgroundMusic()
        {
            try
            {
                // The output is stopped before the streams it reads from are disposed.
                _musicOutput?.Stop();
                _musicOutput?.Dispose();
                _songLoop?.Dispose();
                _drumLoop?.Dispose();
            }
            catch (Exception)
            {
            }
            finally
            {
                // Clearing the fields in finally lets the next SetBackgroundMusic(true) rebuild
                // playback even if disposing threw.
                _musicOutput = null;
                _songLoop = null;
                _drumLoop = null;
            }
        }

        /// <summary>
        /// Releases the audio and stops the drummer clock. The Closed handler added in
        /// StartAnimationEngine removes the rendering handler.
        /// </summary>
        private void About_Closed(object sender, EventArgs e)
        {
            _isAnimating = false;
            _drummerClock.Stop();
            StopBackgroundMusic();
            DrummerCanvas.SizeChanged -= DrummerCanvas_SizeChanged;
        }

        /// <summary>
        /// Normalises the edition text and picks a pair of brush resources. "Pro Edition" becomes
        /// "PRO EDITION", then "PRO", and selects the Pro brushes. "Std Version" maps to Standard,
        /// and empty or unknown text falls to the Free brushes.
        /// </summary>
        private void SetEditionTheme(string edition)
        {
            string normalized = edition.ToUpperInvariant();
            normalized = normalized.Replace("EDITION", "").Trim();
            switch (normalized.Replace("VERSION", "").Trim())
            {
                case "MAX":
                case "DEBUG":
                    EditionText.Stroke = (Brush)FindResource("Edition_Max_Stroke");
                    EditionText.Fill = (Brush)FindResource("Edition_Max_Fill");
                    break;
                case "PRO":
                    EditionText.Stroke = (Brush)FindResource("Edition_Pro_Stroke");
                    EditionText.Fill = (Brush)FindResource("Edition_Pro_Fill");
                    break;
                case "STANDARD":
                case "STD":
                    EditionText.Stroke = (Brush)FindResource("Edition_Standard_Stroke");
                    EditionText.Fill = (Brush)FindResource("Edition_Standard_Fill");
                    break;
                case "BASIC":
                    EditionText.Stroke = (Brush)FindResource("Edition_Basic_Stroke");
                    EditionText.Fill = (Brush)FindResource("Edition_Basic_Fill");
                    break;
                default:
                    EditionText.Stroke = (Brush)FindResource("Edition_Free_Stroke");
                    EditionText.Fill = (Brush)FindResource("Edition_Free_Fill");
                    break;
            }
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Read on the UI thread, before the task starts.
            string url = e.Uri.AbsoluteUri;
            Task.Run(() =>
            {
                try
                {
                    // The shell opens the address with its default handler. Task.Run keeps the
                    // window from waiting on it, and any failure is ignored.
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = url,
                        UseShellExecute = true
                    });
                }
                catch { }
            });
            // Marks the event handled, so the Hyperlink does no navigation of its own.
            e.Handled = true;
        }
        private void CopyToClipboard()
        {
            // Invoke runs on the window's own thread, which matters when ShowOnSeparateThread
            // created the window. The text is four lines: "User: " with vU's content, "Key: " with
            // vK's, vD's content alone, and "Machine ID: " with vH's.
            Dispatcher.Invoke(() =>
            {
                Clipboard.SetText(
                    "User: " + vU.Content + Environment.NewLine
                    + "Key: " + vK.Content + Environment.NewLine
                    + vD.Content + Environment.NewLine
                    + "Machine ID: " + vH.Content
                    );
            });
        }
        private void vH_MouseUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Clipboard.SetText can throw while another process holds the clipboard; that
                // failure is ignored.
                CopyToClipboard();
            }
            catch { }
        }
        /// <summary>
        /// Attached to PreviewKeyDown, so Escape closes the window even when a child control has
        /// focus.
        /// </summary>
        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                Close();
        }

        private void Window_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // A click on the music checkbox only toggles it; a mouse-up anywhere else closes the
            // window.
            if (MusicCheckBox.IsMouseOver)
                return;
            Close();
        }
    }
}
