/*
 * Spawns animated spark ellipses on a WPF canvas. Each CreateSparks call picks one colour for the
 * whole batch, then adds count ellipses near the canvas bottom and starts five endlessly repeating
 * animations on each: rise, fade, sideways sway, and shrinking width and height. The sparks are
 * never removed, so repeated calls keep adding children to the canvas. The shared Random field
 * supplies every colour, size, position and timing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace Torsatia.Common.Sparks
{
    public class Sparking
    {
        private Random rand = new Random();

        public void CreateSparks(Canvas FlameCanvas, int count)
        {
            // Next(1, 5) returns 1 to 4: 1 gives blue (one chance in four), 2 or 3 gives orange
            // (one in two), and 4 keeps the default yellow.
            int colored = rand.Next(1, 5);
            SolidColorBrush brush = Brushes.Yellow;
            if (colored == 1)
            {
                brush = new SolidColorBrush(Color.FromRgb(33, 150, 243));
            }
            else if (colored == 2 || colored == 3)
            {
                brush = new SolidColorBrush(Color.FromRgb(255, 145, 64));
            }
            for (int i = 0; i < count; i++)
            {
                double size = rand.NextDouble() * 4 + 1; // Размер искры

                // Создаем искры
                var spark = new Ellipse
                {
                    Width = size,
                    Height = size * rand.NextDouble() * 2,
                    Fill = brush,
                    Opacity = rand.NextDouble() * 0.3 + 0.7 // Случайная прозрачность
                };

                // Случайное горизонтальное смещение для создания более реалистичного огня
                double xOffset = rand.Next(50, (int)FlameCanvas.ActualWidth - 50);
                // The start line is 30 px above the canvas bottom, and each spark rises 150 to 299
                // px from there.
                double yOffset = FlameCanvas.ActualHeight - 30;

                // The canvas must already be laid out: the x range keeps sparks 50 px from each
                // side and needs an ActualWidth of at least 100, because Random.Next throws when
                // its lower bound exceeds the upper.
                Canvas.SetLeft(spark, xOffset);
                Canvas.SetTop(spark, yOffset);
                FlameCanvas.Children.Add(spark);

                // Анимация подъема искры вверх
                var animateUp = new DoubleAnimation
                {
                    From = yOffset,
                    To = yOffset - rand.Next(150, 300),
                    Duration = TimeSpan.FromSeconds(rand.NextDouble() * 2 + 1),
                    RepeatBehavior = RepeatBehavior.Forever
                };

                // Анимация исчезновения (Fade-out)
                var animateFadeOut = new DoubleAnimation
                {
                    From = spark.Opacity,
                    To = 0,
                    Duration = animateUp.Duration,
                    RepeatBehavior = RepeatBehavior.Forever
                };

                // Анимация легкого колебания
                var animateWave = new DoubleAnimation
                {
                    From = xOffset,
                    To = xOffset + rand.Next(-20, 20), // Раскачивание искр туда-сюда
                    Duration = TimeSpan.FromSeconds(rand.NextDouble() * 2 + 1),
                    RepeatBehavior = RepeatBehavior.Forever,
                    AutoReverse = true
                };

                // Анимация размера - искры будут уменьшаться по мере удаления
                var animateSizeWidth = new DoubleAnimation
                {
                    From = spark.Width,
                    To = spark.Width * 0.3,
                    Duration = animateUp.Duration,
                    RepeatBehavior = RepeatBehavior.Forever
                };

                // The start height is 0 to twice the width, so each size animation shrinks its own
                // axis to 30 % of its start value over the same duration as the rise and fade.
                var animateSizeHeight = new DoubleAnimation
                {
                    From = spark.Height,
                    To = spark.Height * 0.3,
                    Duration = animateUp.Duration,
                    RepeatBehavior = RepeatBehavior.Forever
                };

                // Применяем анимации
                spark.BeginAnimation(Canvas.TopProperty, animateUp);
                // Rise, fade and shrink share one duration and restart together each cycle, while
                // the sway has its own 1 to 3 s duration and auto-reverses, so it drifts out of
                // phase with the rise.
                spark.BeginAnimation(UIElement.OpacityProperty, animateFadeOut);
                spark.BeginAnimation(Canvas.LeftProperty, animateWave);
                spark.BeginAnimation(FrameworkElement.WidthProperty, animateSizeWidth);
                spark.BeginAnimation(FrameworkElement.HeightProperty, animateSizeHeight);
            }
        }
    }
}
