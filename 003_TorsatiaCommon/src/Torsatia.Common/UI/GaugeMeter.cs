/*
 * Draws a semicircular gauge for values 0 to 100 on a canvas and turns a needle to the current
 * value. Redraw rebuilds every shape on load, on resize and whenever a band threshold changes:
 * grey backing arc, five coloured bands, ticks with labels, needle, hub and value label. A Value
 * change instead animates the needle's RotateTransform, which Redraw creates, and updates the
 * label text. All geometry goes through one mapping in which value 0 sits at the left (180°), 50
 * at the top and 100 at the right (0°).
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace Torsatia.Common.UI
{
    public partial class GaugeMeter : UserControl
    {
        private Line _needle;
        /// <summary>
        /// Created anew by each Redraw and null until the first one; AnimateNeedleTo does nothing
        /// while it is null.
        /// </summary>
        private RotateTransform _needleRotation;

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(double), typeof(GaugeMeter), new PropertyMetadata(0.0, OnValueChanged));

        /// <summary>
        /// The four thresholds split the scale into green, light green, yellow, orange and red
        /// bands. Each threshold must exceed the previous one or the band between them is not
        /// drawn, and any change triggers a full Redraw.
        /// </summary>
        public static readonly DependencyProperty GreenToProperty = DependencyProperty.Register(
            "GreenTo", typeof(double), typeof(GaugeMeter), new PropertyMetadata(20.0, (d, e) => ((GaugeMeter)d).Redraw()));

        public static readonly DependencyProperty LightGreenToProperty = DependencyProperty.Register(
            "LightGreenTo", typeof(double), typeof(GaugeMeter), new PropertyMetadata(40.0, (d, e) => ((GaugeMeter)d).Redraw()));

        public static readonly DependencyProperty YellowToProperty = DependencyProperty.Register(
            "YellowTo", typeof(double), typeof(GaugeMeter), new PropertyMetadata(60.0, (d, e) => ((GaugeMeter)d).Redraw()));

        public static readonly DependencyProperty OrangeToProperty = DependencyProperty.Register(
            "OrangeTo", typeof(double), typeof(GaugeMeter), new PropertyMetadata(80.0, (d, e) => ((GaugeMeter)d).Redraw()));

        public GaugeMeter()
        {
            InitializeComponent();
            // Перерисовываем при изменении размера и при загрузке
            SizeChanged += (_, __) => Redraw();
            Loaded += (_, __) => Redraw();
        }

        /// <summary>
        /// The clamp to 0..100 applies only through this wrapper; bindings and direct SetValue
        /// calls on ValueProperty store the raw value, so 130 maps to −54° and places the needle
        /// below the right end.
        /// </summary>
        public double Value { get => (double)GetValue(ValueProperty); set => SetValue(ValueProperty, Math.Max(0, Math.Min(100, value))); }
        public double GreenTo { get => (double)GetValue(GreenToProperty); set => SetValue(GreenToProperty, value); }
        public double LightGreenTo { get => (double)GetValue(LightGreenToProperty); set => SetValue(LightGreenToProperty, value); }
        public double YellowTo { get => (double)GetValue(YellowToProperty); set => SetValue(YellowToProperty, value); }
        public double OrangeTo { get => (double)GetValue(OrangeToProperty); set => SetValue(OrangeToProperty, value); }

        /// <summary>
        /// Runs on every Value change, including before the control is loaded; the label is
        /// truncated rather than rounded, so 67.9 shows 67%.
        /// </summary>
        static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is GaugeMeter gauge)
            {
                var nv = (double)e.NewValue;
                gauge.AnimateNeedleTo(nv);
                gauge.PART_ValueLabel.Text = $"{(int)nv}%";
            }
        }

        void AnimateNeedleTo(double value)
        {
            // Before the first Redraw there is no needle, but Redraw later sets the angle directly
            // from Value, so the change still shows.
            if (_needleRotation == null) return;
            var angle = ValueToRotationAngle(value);
            // No From is set, so the needle eases out from its current angle, even mid-animation,
            // to the target over 420 ms.
            var anim = new DoubleAnimation
            {
                To = angle,
                Duration = TimeSpan.FromMilliseconds(420),
                EasingFunction = new QuadraticEase { EasingMode = EasingMode.EaseOut }
            };
            _needleRotation.BeginAnimation(RotateTransform.AngleProperty, anim);
        }

        // Полная перерисовка спидометра
        void Redraw()
        {
            if (PART_Canvas == null) return;
            // Clearing drops every shape, and the new transform created below replaces the old
            // one, so a running needle animation gives way to the static angle for Value.
            PART_Canvas.Children.Clear();

            double w = ActualWidth;
            double h = ActualHeight;

            if (w <= 0 || h <= 0) return;

            // For example, 400×250 gives cx 200, cy 225, radius min(180, 212.5) = 180, thickness
            // max(32, 57.6) = 57.6 and needle length 180 − 34.56 = 145.44.
            double cx = w / 2.0;
            double cy = h * 0.9; // центр спидометра внизу
            double radius = Math.Min(w * 0.45, h * 0.85);
            double thickness = Math.Max(32, radius * 0.32);

            // фон - полукруг светло-серый
            var background = CreateStrokeArc(cx, cy, radius, 0, 180, thickness + 2, Color.FromRgb(230, 230, 230));
            // The backing arc is a stroke centred on radius, spanning radius ± (thickness + 2) /
            // 2, while the bands fill from radius − thickness out to radius.
            PART_Canvas.Children.Add(background);

            // Цветные сегменты (порядок важен, чтобы перекрывания правильно работали)
            DrawSegmentSolid(cx, cy, radius, 0, GreenTo, thickness, Colors.Green);
            // Each band runs from the previous threshold to the next, with red always ending at
            // 100; with the defaults each band covers 20 units, which is 36°.
            DrawSegmentSolid(cx, cy, radius, GreenTo, LightGreenTo, thickness, Colors.LightGreen);
            DrawSegmentSolid(cx, cy, radius, LightGreenTo, YellowTo, thickness, Colors.Yellow);
            DrawSegmentSolid(cx, cy, radius, YellowTo, OrangeTo, thickness, Colors.Orange);
            DrawSegmentSolid(cx, cy, radius, OrangeTo, 100, thickness, Colors.Red);

            // Шкала и деления
            DrawTicksAndLabels(cx, cy, radius, thickness);

            // Стрелка
            double needleLength = radius - thickness * 0.6;
            // The needle is drawn as a horizontal line pointing right from the centre and rotated
            // about (cx, cy); rotation 0 matches value 100, and ValueToRotationAngle(0) = −180
            // swings it to the left.
            _needleRotation = new RotateTransform(ValueToRotationAngle(Value), cx, cy);
            _needle = new Line
            {
                X1 = cx,
                Y1 = cy,
                X2 = cx + needleLength,
                Y2 = cy,
                Stroke = Brushes.DarkRed,
                StrokeThickness = Math.Max(2, thickness * 0.09),
                StrokeEndLineCap = PenLineCap.Round,
                RenderTransform = _needleRotation
            };
            PART_Canvas.Children.Add(_needle);

            // Центральный круг
            var centerEllipse = new Ellipse
            {
                Width = thickness * 0.6,
                Height = thickness * 0.6,
                Fill = Brushes.Black
            };
            // The hub is centred on the rotation point, so it covers the needle's pivot.
            Canvas.SetLeft(centerEllipse, cx - centerEllipse.Width / 2);
            Canvas.SetTop(centerEllipse, cy - centerEllipse.Height / 2);
            PART_Canvas.Children.Add(centerEllipse);

            // Центральная подпись
            PART_ValueLabel.Text = $"{(int)Value}%";
            // The label's left edge is fixed 30 px left of centre instead of being measured, and
            // its top sits 20 % of the radius above the centre.
            Canvas.SetLeft(PART_ValueLabel, cx - 30);
            Canvas.SetTop(PART_ValueLabel, cy - radius * 0.20);
        }

        // Рисует сегмент в виде закрашенного "утолщённого" кольца (замкнутая фигура, между внутренним и внешним радиусом)
        void DrawSegmentSolid(double cx, double cy, double radius, double vStart, double vEnd, double thickness, Color color)
        {
            // Empty or inverted ranges draw nothing.
            if (vEnd <= vStart) return;

            // This takes about one step per 2 value units, with at least 4; a 20-unit band gets 10
            // steps, which is 11 points on each arc.
            int steps = Math.Max(4, (int)Math.Ceiling((vEnd - vStart) / 2.0));
            double innerRadius = radius - thickness;

            StreamGeometry geom = new StreamGeometry();
            using (StreamGeometryContext ctx = geom.Open())
            {
                // outer arc (from vStart to vEnd)
                for (int i = 0; i <= steps; i++)
                {
                    double vv = vStart + (vEnd - vStart) * i / steps;
                    double angle = ValueToAngleDeg(vv);
                    Point p = PointOnCircle(cx, cy, radius, angle);
                    if (i == 0)
                        ctx.BeginFigure(p, isFilled: true, isClosed: true);
                    else
                        ctx.LineTo(p, isStroked: true, isSmoothJoin: false);
                }

                // inner arc (reverse back from vEnd to vStart)
                for (int i = steps; i >= 0; i--)
                {
                    // Walking the inner arc backward makes the closed figure trace an annular
                    // sector, filled between the inner and outer radii.
                    double vv = vStart + (vEnd - vStart) * i / steps;
                    double angle = ValueToAngleDeg(vv);
                    Point p = PointOnCircle(cx, cy, innerRadius, angle);
                    ctx.LineTo(p, isStroked: true, isSmoothJoin: false);
                }
                // closed automatically due to isClosed True
            }

            // Freezing makes the geometry read-only, so WPF can skip change tracking for it.
            geom.Freeze();
            var path = new Path
            {
                Data = geom,
                Fill = new SolidColorBrush(color),
                Stroke = null
            };
            PART_Canvas.Children.Add(path);
        }

        // Для фона делаем простую arc через StreamGeometry
        Shape CreateStrokeArc(double cx, double cy, double radius, double startDeg, double endDeg, double strokeThickness, Color strokeColor)
        {
            // The arguments here are raw angles, not values: 0 to 180° gives ceil(180 / 4) = 45
            // steps, which is 46 points of an open polyline.
            int steps = Math.Max(8, (int)Math.Ceiling(Math.Abs(endDeg - startDeg) / 4.0));
            StreamGeometry geom = new StreamGeometry();
            using (StreamGeometryContext ctx = geom.Open())
            {
                for (int i = 0; i <= steps; i++)
                {
                    double a = startDeg + (endDeg - startDeg) * i / steps;
                    Point p = PointOnCircle(cx, cy, radius, a);
                    if (i == 0)
                        ctx.BeginFigure(p, isFilled: false, isClosed: false);
                    else
                        ctx.LineTo(p, isStroked: true, isSmoothJoin: false);
                }
            }
            geom.Freeze();

            return new Path
            {
                Data = geom,
                Stroke = new SolidColorBrush(strokeColor),
                StrokeThickness = strokeThickness,
                StrokeStartLineCap = PenLineCap.Round,
                StrokeEndLineCap = PenLineCap.Round
            };
        }

        void DrawTicksAndLabels(double cx, double cy, double radius, double thickness)
        {
            // Five major steps of 20, with four sub-intervals each, give 6 major ticks from 0 to
            // 100 and 3 minor ticks at 5-unit spacing between neighbours, 15 in all.
            int majorSteps = 5; // 0,20,40,...100
            // minor steps per major
            int minorPerMajor = 4;

            for (int i = 0; i <= majorSteps; i++)
            {
                double valueForMajor = i * (100.0 / majorSteps);
                double angle = ValueToAngleDeg(valueForMajor);
                DrawTick(cx, cy, radius, thickness, angle, major: true);

                // There are no minor ticks after the last major tick at 100.
                if (i < majorSteps)
                {
                    // малые деления между основными
                    for (int j = 1; j < minorPerMajor; j++)
                    {
                        double minorValue = valueForMajor + j * (100.0 / majorSteps / minorPerMajor);
                        double minorAngle = ValueToAngleDeg(minorValue);
                        DrawTick(cx, cy, radius, thickness, minorAngle, major: false);
                    }
                }
            }
        }

        void DrawTick(double cx, double cy, double radius, double thickness, double angleDeg, bool major)
        {
            // Ticks start just inside the band's outer edge; major ticks reach 70 % of the band
            // depth and minor ticks 45 %.
            double tickOuter = radius - thickness * 0.15;
            double tickInner = radius - (major ? thickness * 0.70 : thickness * 0.45);
            var p1 = PointOnCircle(cx, cy, tickOuter, angleDeg);
            var p2 = PointOnCircle(cx, cy, tickInner, angleDeg);

            var line = new Line
            {
                X1 = p1.X,
                Y1 = p1.Y,
                X2 = p2.X,
                Y2 = p2.Y,
                Stroke = Brushes.Black,
                StrokeThickness = major ? 1.5 : 0.8
            };
            PART_Canvas.Children.Add(line);

            if (major)
            {
                // подпись 
                double labelRadius = radius - thickness * 1.05;
                // Labels sit 1.05 thickness in from the outer radius, just past the band's inner
                // edge.
                Point lp = PointOnCircle(cx, cy, labelRadius, angleDeg);

                // The number is recovered from the angle through ValueFromAngleDeg and rounded, so
                // angle 144 prints 20.
                var tb = new TextBlock
                {
                    Text = $"{(int)Math.Round(ValueFromAngleDeg(angleDeg))}",
                    FontSize = Math.Max(9, thickness * 0.22)
                };
                // FormattedText measures the text in the TextBlock's own font so that the block
                // can be centred on lp, and PixelsPerDip from GetDpi keeps the measurement correct
                // on scaled displays.
                var formatted = new FormattedText(
                    tb.Text,
                    CultureInfo.CurrentCulture,
                    FlowDirection.LeftToRight,
                    new Typeface(tb.FontFamily, tb.FontStyle, tb.FontWeight, tb.FontStretch),
                    tb.FontSize,
                    Brushes.Black,
                    VisualTreeHelper.GetDpi(this).PixelsPerDip);

                Canvas.SetLeft(tb, lp.X - formatted.Width / 2);
                Canvas.SetTop(tb, lp.Y - formatted.Height / 2);
                PART_Canvas.Children.Add(tb);
            }
        }

        // точка на окружности: угол в градусах, где 0 — вправо, 180 — влево
        Point PointOnCircle(double cx, double cy, double radius, double angleDeg)
        {
            // переводим градусы в радианы, ось Y в canvas идёт вниз, поэтому инвертируем синус
            double rad = angleDeg * Math.PI / 180.0;
            // For example, angle 90 gives (cx, cy − radius), straight up from the centre.
            double x = cx + Math.Cos(rad) * radius;
            double y = cy - Math.Sin(rad) * radius;
            return new Point(x, y);
        }

        // Перевод значения [0..100] в угол в градусах.
        double ValueToAngleDeg(double value)
        {
            // 0 maps to 180° (left), 50 to 90° (top) and 100 to 0° (right); values outside 0..100
            // land below the horizontal.
            return 180.0 - (value / 100.0) * 180.0;
        }

        // Обратный перевод
        double ValueFromAngleDeg(double angleDeg)
        {
            // This is the exact inverse of ValueToAngleDeg, so 144° gives 20.
            return ((180.0 - angleDeg) / 180.0) * 100.0;
        }

        // Угол для стрелки
        double ValueToRotationAngle(double value)
        {
            // The sign is flipped because positive RotateTransform angles turn clockwise on
            // screen, while ValueToAngleDeg counts counter-clockwise; value 50 gives −90, which
            // turns the right-pointing needle to the top.
            return -ValueToAngleDeg(value);
        }
    }
}
