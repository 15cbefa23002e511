using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using Clipboard = System.Windows.Clipboard;

namespace Torsatia.Common.UI
{
    public class MarqueeSurface : FrameworkElement
    {
        private readonly DrawingVisual _drawingVisual;
        private readonly FormattedText _formattedText;
        private readonly double _textWidth;

        private double _currentX = 0;
        // Pixels per second movement speed
        private readonly double _pixelsPerSecond = 175.0;

        public MarqueeSurface(string text, double fontSize)
        {
            _drawingVisual = new DrawingVisual();
            AddVisualChild(_drawingVisual);

            var uri = new Uri("pack://application:,,,/Torsatia.Common;component/");
            FontFamily fontFamily = new FontFamily(uri, "./Fonts/#C64 Pro Mono");

            var typeface = new Typeface(fontFamily, FontStyles.Normal,
                                               FontWeights.Normal,
                                               FontStretches.Normal);

            var brush = new SolidColorBrush(Color.FromRgb(75, 74, 143));
            brush.Freeze();

            _formattedText = new FormattedText(
                text,
                CultureInfo.CurrentUICulture,
                FlowDirection.LeftToRight,
                typeface,
                fontSize,
                brush,
                1.0); // 1.0 DPI Scale

            // This locks the rendering to Device Pixels, completely bypassing VisualTextBounds complexities:
            TextOptions.SetTextFormattingMode(this, TextFormattingMode.Display);

            _textWidth = _formattedText.Width;
        }

        protected override int VisualChildrenCount => 1;
        protected override Visual GetVisualChild(int index)
        {
            if (index != 0) throw new ArgumentOutOfRangeException(nameof(index));
            return _drawingVisual;
        }

        public void UpdateAndRender(double delta, double canvasWidth)
        {
            // Move the marquee string
            _currentX -= _pixelsPerSecond * delta;

            // Loop logic: when the first word reaches the far left boundary, snap back exactly one word-width
            if (_currentX <= -_textWidth)
            {
                _currentX += _textWidth;
            }

            using (DrawingContext dc = _drawingVisual.RenderOpen())
            {
                double drawX = _currentX;

                // Draw the string repeatedly until it spans completely across the full window width
                while (_textWidth > 0 && drawX < canvasWidth)
                {
                    dc.DrawText(_formattedText, new Point(drawX, 0));
                    drawX += _textWidth;
                }
            }
        }
    }
}
