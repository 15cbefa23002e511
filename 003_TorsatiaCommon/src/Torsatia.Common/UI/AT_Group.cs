/*
 * Provides a collapsible group box control with a header and a body, whose header height, brushes,
 * header visibility and a ShowPanel flag are exposed as bindable dependency properties for its
 * template to use. The static constructor points the control at a theme style keyed to its own
 * type. When the template is applied, clicks on the header border are wired to flip the template's
 * toggle button, so the whole header strip acts as the toggle and not just the button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Torsatia.Common.UI
{
    public class AT_Group : HeaderedContentControl
    {
        // Dependency Properties
        public static readonly DependencyProperty ShowHeaderProperty =
            DependencyProperty.Register(
                "ShowHeader",
                typeof(bool),
                typeof(AT_Group),
                new PropertyMetadata(true));

        /// <summary>
        /// GridLength, not double, so the template can bind it straight to a Grid row height; the
        /// default is 28 pixels.
        /// </summary>
        public static readonly DependencyProperty HeaderHeightProperty =
            DependencyProperty.Register(
                "HeaderHeight",
                typeof(GridLength),
                typeof(AT_Group),
                new PropertyMetadata(new GridLength(28)));

        // Header/Body Colours
        public static readonly DependencyProperty HeaderBackgroundColourProperty =
            DependencyProperty.Register(
                "HeaderBackgroundColour",
                typeof(Brush),
                typeof(AT_Group),
                new PropertyMetadata(Brushes.Gray));

        /// <summary>
        /// The header and body backgrounds both default to gray, so a body that differs from the
        /// header must be set explicitly.
        /// </summary>
        public static readonly DependencyProperty HeaderForegroundColourProperty =
            DependencyProperty.Register(
                "HeaderForegroundColour",
                typeof(Brush),
                typeof(AT_Group),
                new PropertyMetadata(Brushes.White));

        public static readonly DependencyProperty BodyBackgroundColourProperty =
            DependencyProperty.Register(
                "BodyBackgroundColour",
                typeof(Brush),
                typeof(AT_Group),
                new PropertyMetadata(Brushes.Gray));

        // Toggle State
        public static readonly DependencyProperty ShowPanelProperty =
            DependencyProperty.Register(
                "ShowPanel",
                typeof(bool),
                typeof(AT_Group),
                new PropertyMetadata(true));

        /// <summary>
        /// Without this override WPF would keep using HeaderedContentControl's default style and
        /// never find a template with the PART_ elements looked up below.
        /// </summary>
        static AT_Group()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AT_Group),
                new FrameworkPropertyMetadata(typeof(AT_Group)));
        }

        // Hook into Template Events
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // GetTemplateChild with "as" yields null when the part is missing or of another type,
            // so a template without either part just gets no click wiring.
            var headerBorder = GetTemplateChild("PART_HeaderBorder") as Border;
            var toggleButton = GetTemplateChild("PART_Toggle") as ToggleButton;

            if (headerBorder != null && toggleButton != null)
            {
                // The handler is attached to the border of each applied template, so a re-applied
                // template wires up its own new parts.
                headerBorder.MouseLeftButtonDown += (s, e) =>
                {
                    // IsChecked is a nullable bool, so a null (indeterminate) state stays null
                    // here and only true and false swap.
                    toggleButton.IsChecked = !toggleButton.IsChecked;
                };
            }
        }


        // CLR Properties
        public bool ShowHeader { get => (bool)GetValue(ShowHeaderProperty); set => SetValue(ShowHeaderProperty, value); }
        public GridLength HeaderHeight { get => (GridLength)GetValue(HeaderHeightProperty); set => SetValue(HeaderHeightProperty, value); }
        public Brush HeaderBackgroundColour { get => (Brush)GetValue(HeaderBackgroundColourProperty); set => SetValue(HeaderBackgroundColourProperty, value); }
        public Brush HeaderForegroundColour { get => (Brush)GetValue(HeaderForegroundColourProperty); set => SetValue(HeaderForegroundColourProperty, value); }
        public Brush BodyBackgroundColour { get => (Brush)GetValue(BodyBackgroundColourProperty); set => SetValue(BodyBackgroundColourProperty, value); }
        public bool ShowPanel { get => (bool)GetValue(ShowPanelProperty); set => SetValue(ShowPanelProperty, value); }
    }
}
