/*
 * Animates a line of ladybird images across a canvas: one leader moves at a fixed rate and each
 * follower chases the one before it, along a sine-wave path. AddLadybird renders each bitmap once
 * into its own DrawingVisual; after that, UpdateAndRender only rewrites each visual's translation
 * matrix per frame. Progress runs from 0 at the left edge to 1 at the right edge. Once the last
 * ladybird passes 1.1, the surface pauses for 3 delta units, then restarts every ladybird at or
 * just left of the left edge.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Torsatia.Common.UI
{
    // ==========================================
    // LIGHTWEIGHT PIXEL COMPOSITOR
    // Draws each ladybird once into a DrawingVisual and moves it by transform.
    // ==========================================
    public class DoubleBufferedLadybirdSurface : FrameworkElement
    {
        private readonly VisualCollection _children;
        private double _leaderProgress;
        private bool _isWaiting;
        private double _waitTimer;

        private readonly List<SurfaceLadybird> _ladybirds = new List<SurfaceLadybird>();

        public DoubleBufferedLadybirdSurface()
        {
            _children = new VisualCollection(this);
        }

        /// <summary>
        /// Together with GetVisualChild, this exposes the VisualCollection to WPF's layout and
        /// rendering, otherwise the drawn visuals would never appear.
        /// </summary>
        protected override int VisualChildrenCount => _children.Count;

        protected override Visual GetVisualChild(int index)
        {
            return _children[index];
        }

        /// <summary>
        /// The leader must be added first. Followers read the ladybird at index i - 1, so a
        /// non-leader at index 0 has no predecessor.
        /// </summary>
        public void AddLadybird(BitmapSource bitmap, double initialProgress, bool isLeader, double size)
        {
            var visual = new DrawingVisual();
            MatrixTransform transform;
            using (DrawingContext dc = visual.RenderOpen())
            {
                dc.DrawImage(bitmap, new Rect(0, 0, size, size));
            }
            transform = new MatrixTransform(Matrix.Identity);
            visual.Transform = transform;

            _children.Add(visual);
            _ladybirds.Add(new SurfaceLadybird(visual, transform, bitmap, initialProgress, isLeader, size));
        }

        public void UpdateAndRender(double delta, double canvasWidth, double canvasHeight)
        {
            if (_ladybirds.Count == 0) return;

            if (_isWaiting)
            {
                _waitTimer += delta;
                // The pause lasts until 3.0 delta units have built up. The reset then staggers
                // followers behind the left edge: index 1 starts at -0.08 and index 2 at -0.12.
                if (_waitTimer >= 3.0)
                {
                    _isWaiting = false;
                    _waitTimer = 0.0;

                    _leaderProgress = 0.0;
                    for (int i = 0; i < _ladybirds.Count; i++)
                    {
                        var lb = _ladybirds[i];
                        lb.Progress = lb.IsLeader ? 0.0 : -(i + 1) * 0.04;
                    }
                }
                // While waiting, no transforms are updated, so every ladybird stays where it was
                // last drawn.
                return;
            }

            // At 0.25 per delta unit, the leader crosses from 0 to 1 in 4 delta units.
            _leaderProgress += delta * 0.25;

            // The lap ends only when the last ladybird in the list is past 1.1, so the whole train
            // has left the right edge first.
            if (_ladybirds[_ladybirds.Count - 1].Progress > 1.1)
            {
                _isWaiting = true;
                _waitTimer = 0.0;
                return;
            }

            for (int i = 0; i < _ladybirds.Count; i++)
            {
                var lb = _ladybirds[i];

                if (lb.IsLeader)
                {
                    lb.Progress = _leaderProgress;
                }
                else
                {
                    // Each follower aims 0.05 behind its predecessor and closes a fraction delta ×
                    // 12 of the gap per frame, clamped to 1. With delta = 0.05 the fraction is
                    // 0.6, and any delta of 1/12 or more snaps it onto the target.
                    double targetProgress = _ladybirds[i - 1].Progress - 0.05;
                    double followFactor = Math.Clamp(delta * 12.0, 0.0, 1.0);
                    lb.Progress += (targetProgress - lb.Progress) * followFactor;
                }

                // Calculate absolute pixel coordinates on the canvas:
                double x = lb.Progress * canvasWidth;
                double y = (canvasHeight / 2.0) - 36.0 + Math.Sin(lb.Progress * Math.PI * 4.0) * 20.0;

                var m = Matrix.Identity;
                // Subtracting half the size centres the bitmap on (x, y), not at its top-left
                // corner.
                m.Translate(x - (lb.Size / 2.0), y - (lb.Size / 2.0));
                lb.Transform.Matrix = m;
            }
        }
    }

    /// <summary>
    /// Holds the per-ladybird state that DoubleBufferedLadybirdSurface animates. Only Progress
    /// changes after construction; Transform is the matrix object attached to Visual, so replacing
    /// its Matrix moves the drawn image.
    /// </summary>
    public sealed class SurfaceLadybird
    {
        public DrawingVisual Visual { get; }
        public MatrixTransform Transform { get; }
        public BitmapSource Bitmap { get; }
        public double Progress { get; set; }
        public bool IsLeader { get; }
        public double Size { get; }

        public SurfaceLadybird(DrawingVisual visual, MatrixTransform transform, BitmapSource bitmap, double progress, bool isLeader, double size)
        {
            Visual = visual;
            Transform = transform;
            Bitmap = bitmap;
            Progress = progress;
            IsLeader = isLeader;
            Size = size;
        }
    }
}
