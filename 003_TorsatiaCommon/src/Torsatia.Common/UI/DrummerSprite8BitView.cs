/*
 * Builds eight 64×64 drummer frames in memory and shows one at a time through a WPF Image. The
 * constructor draws every frame up front with BuildFrame. BuildFrame derives bob, sway and
 * stick-tip offsets from a sine phase, then paints shapes back to front into a raw BGRA byte
 * array. It does this with small raster helpers that all write through SetPx. Each array is copied
 * into a frozen WriteableBitmap, and SetFrame only swaps which bitmap the Image shows, so no
 * drawing happens after construction.
 */
using System;

using System.Windows;

using System.Windows.Controls;

using System.Windows.Media;

using System.Windows.Media.Effects;

using System.Windows.Media.Imaging;



namespace Torsatia.Common.UI;



/// <summary>

/// Retro 8-bit sprite drummer. Eight-frame idle bounce.

///

/// Zulu (isAmazonian=false) and Amazonian (isAmazonian=true) variants,

/// each with its own palette, costume and drum.

/// </summary>

public sealed class DrummerSprite8BitView {

    /// <summary>
    /// Side length of each frame in bitmap pixels; every drawing coordinate in this class is in
    /// this 0..63 space.
    /// </summary>
    public const int PixelSize = 64;

    /// <summary>
    /// Number of precomputed frames; BuildFrame maps frame f to phase f/8 of one full sine cycle.
    /// </summary>
    public const int FrameCount = 8;

    /// <summary>
    /// On-screen size, twice PixelSize, so with nearest-neighbour scaling each sprite pixel becomes
    /// a 2×2 block.
    /// </summary>
    public const double DisplaySize = 128.0;



    public Image Visual { get; }

    /// <summary>
    /// Returned as passed to the constructor; the frames built here are the same for any value of
    /// it.
    /// </summary>
    public double PhaseOffset { get; }



    /// <summary>
    /// One bitmap per frame index, filled once in the constructor and never redrawn.
    /// </summary>
    private readonly WriteableBitmap[] _frames;

    /// <summary>
    /// Starts at -1 so it matches no valid index and the first SetFrame call always assigns Source.
    /// </summary>
    private int _currentFrame = -1;



    /// <summary>
    /// isAmazonian selects the palette and which costume and drum branch BuildFrame paints; all
    /// eight frames are built here eagerly.
    /// </summary>
    public DrummerSprite8BitView(bool isAmazonian, double phaseOffset) {

        PhaseOffset = phaseOffset;

        _frames = new WriteableBitmap[FrameCount];

        for (int f = 0; f < FrameCount; f++)

            _frames[f] = BuildFrame(isAmazonian, f);



        // Shows frame 0 until SetFrame is called. Hit testing is off, so the sprite never takes
        // mouse input.
        Visual = new Image {

            Width = DisplaySize, Height = DisplaySize,

            Source = _frames[0],

            Stretch = Stretch.Fill,

            SnapsToDevicePixels = true,

            IsHitTestVisible = false,

            Effect = new DropShadowEffect {

                Color = Colors.Black,

                BlurRadius = 12, ShadowDepth = 5, Opacity = 0.42

            }

        };

        // Keeps the 2× upscale blocky instead of smoothed, which the pixel-art frames rely on.
        RenderOptions.SetBitmapScalingMode(Visual, BitmapScalingMode.NearestNeighbor);

    }



    /// <summary>
    /// frameIndex must be 0..FrameCount-1, or the array access throws.
    /// </summary>
    public void SetFrame(int frameIndex) {

        // Skips the Source assignment when the frame is unchanged, so repeated calls with the same
        // index do nothing.
        if (frameIndex == _currentFrame) return;

        _currentFrame = frameIndex;

        Visual.Source = _frames[frameIndex];

    }



    // ---- builder -------------------------------------------------------

    private static WriteableBitmap BuildFrame(bool isAmazonian, int frame) {

        // 96 DPI makes one bitmap pixel one device-independent unit before the Image stretches it
        // to DisplaySize.
        var wb = new WriteableBitmap(PixelSize, PixelSize, 96, 96, PixelFormats.Bgra32, null);

        // Bgra32 uses 4 bytes per pixel, so a row is 256 bytes and the buffer below is 64×256 =
        // 16384 bytes, all transparent zero until painted.
        int stride = PixelSize * 4;

        var buf = new byte[PixelSize * stride];



        // Idle bounce

        double phase = (frame / (double)FrameCount) * Math.PI * 2;

        // bob uses twice the phase, so it bounces twice per cycle. Math.Round rounds halves to
        // even, so for frames 0..7 bob runs 0,2,0,-2,0,2,0,-2. Legs, torso and head shift by it.
        int bob = (int)Math.Round(Math.Sin(phase * 2) * 1.5);

        // sway runs 0,1,1,1,0,-1,-1,-1 over frames 0..7 and shifts the figure sideways.
        int sway = (int)Math.Round(Math.Sin(phase) * 1.0);

        // Only the positive half of the sine counts, and the 0.65 power keeps the pulse near 1
        // longer. Frame 2 gives 1.0, frames 1 and 3 give about 0.80, and frames 4..7 give 0.
        double upPulse = Math.Pow(Math.Max(0, Math.Sin(phase)), 0.65);

        // Same curve shifted by 0.85π. Frames 6 and 7 give about 0.93 and 0.97, frame 0 about
        // 0.60, and frame 4 gives 0.
        double downPulse = Math.Pow(Math.Max(0, Math.Sin(phase + Math.PI * 0.85)), 0.65);

        // Stick-tip y for the left arm. A pulse of 1 puts the tip at y 41 on the drum top, and a
        // pulse of 0 lifts it 11 rows to y 30. Frame 1 gives 41 - round(0.20×11) = 39.
        int armTipL = 41 - (int)Math.Round((1 - upPulse) * 11);

        int armTipR = 41 - (int)Math.Round((1 - downPulse) * 11);



        // Palette per variant

        uint hi = isAmazonian ? 0xFFB9764Eu : 0xFF845036u;

        // hi, mid and sh are three tones of the same base. Shapes use hi on the left edge, mid in
        // the middle and sh on the right edge for simple shading.
        uint mid = isAmazonian ? 0xFF975B39u : 0xFF693E2Au;

        uint sh = isAmazonian ? 0xFF693B22u : 0xFF452618u;



        // Ground shadow

        FillEllipse(buf, stride, 32, 60, 17, 2, 0x55000000u);



        // --- Legs (bare feet) ---

        int legY = 48 + bob;

        // Legs grow by -bob rows, so their bottom stays at row 58 while the top follows the
        // bounce. With bob 2 the top is row 50, and 9 rows reach 58.
        FillRect(buf, stride, 25 + sway, legY, 4, 11 - bob, sh);

        FillRect(buf, stride, 35 + sway, legY, 4, 11 - bob, mid);

        // Feet are drawn at a fixed row 58, so they stay planted while the body bobs above them.
        FillRect(buf, stride, 24 + sway, 58, 5, 2, 0xFF181412u);

        FillRect(buf, stride, 35 + sway, 58, 5, 2, 0xFF181412u);



        // Painting order matters here: SetPx overwrites all four bytes with no blending. Each
        // later shape fully replaces earlier pixels, including the translucent ground shadow.
        if (isAmazonian) {

            // ============================================================

            // AMAZONIAN

            // ============================================================



            // Back panel

            FillRect(buf, stride, 23 + sway, 27 + bob, 18, 21, 0xFF1C8970u);

            // The narrower strips drawn after the base panel overwrite its left and right edges
            // for the highlight and shade.
            FillRect(buf, stride, 23 + sway, 27 + bob, 4, 21, 0xFF2EB092u);

            FillRect(buf, stride, 37 + sway, 27 + bob, 4, 21, 0xFF125A49u);



            // Chest strap

            FillRect(buf, stride, 22 + sway, 29 + bob, 20, 2, 0xFFEBB748u);



            // V-shape: wide at shoulders, narrow at chest

            FillRect(buf, stride, 29 + sway, 32 + bob, 6, 1, 0xFFEBB748u);

            FillRect(buf, stride, 28 + sway, 33 + bob, 8, 1, 0xFFEBB748u);

            FillRect(buf, stride, 29 + sway, 34 + bob, 6, 1, 0xFFD84A3Au);

            FillRect(buf, stride, 30 + sway, 35 + bob, 4, 1, 0xFFEBB748u);

            FillRect(buf, stride, 31 + sway, 36 + bob, 2, 1, 0xFF2E9E76u);

            // Border lines

            FillRect(buf, stride, 25 + sway, 32 + bob, 1, 3, 0xFF2EB092u);

            FillRect(buf, stride, 26 + sway, 35 + bob, 2, 1, 0xFF2EB092u);

            FillRect(buf, stride, 38 + sway, 32 + bob, 1, 3, 0xFF125A49u);

            FillRect(buf, stride, 36 + sway, 35 + bob, 2, 1, 0xFF125A49u);



            // Shoulders

            FillRect(buf, stride, 26 + sway, 15 + bob, 12, 11, mid);

            FillRect(buf, stride, 26 + sway, 15 + bob, 3, 11, hi);

            FillRect(buf, stride, 35 + sway, 15 + bob, 3, 11, sh);



            // Collar

            FillRect(buf, stride, 26 + sway, 14 + bob, 12, 2, 0xFF261E1Bu);



            // Belt

            FillRect(buf, stride, 26 + sway, 17 + bob, 12, 2, 0xFFEBB748u);



            // --- Head / MASK ---

            FillRect(buf, stride, 25 + sway, 8 + bob, 2, 6, 0xFFD84A3Au);    // left ear/mask

            FillRect(buf, stride, 31 + sway, 5 + bob, 2, 9, 0xFFEBB748u);    // top of mask

            FillRect(buf, stride, 37 + sway, 8 + bob, 2, 6, 0xFF2E9E76u);    // right ear/mask



            // The drum ignores sway and bob and is drawn after the torso and legs, so it covers
            // them and stays fixed while the figure moves.
            DrawAmazonianDrum(buf, stride, 0xFFEBB748u, 0xFFF5F2EBu);



            // Strike flashes

            if (upPulse > 0.85)

                SetPx(buf, stride, 27, 43, 0xFFF5F2EBu);

            // Each flash pixel appears only in frames where its pulse exceeds 0.85: left in frame
            // 2 only, right in frames 6 and 7.
            if (downPulse > 0.85)

                SetPx(buf, stride, 37, 43, 0xFFF5F2EBu);



            // Long sticks on shoulders

            Draw8BitArmStick(buf, stride,

                23 + sway, 29 + bob,    // left shoulder

                18 + sway, 36 + bob,    // left hand

                26, armTipL, mid, sh, 0xFFC69456u, 0xFF8E4E26u, 0xFFEBB748u, false);

            // The tip coordinates (26 and 38 with armTipL or armTipR) carry no sway or bob, so
            // stick ends stay lined up with the fixed drum while shoulders and hands move with the
            // body.
            Draw8BitArmStick(buf, stride,

                41 + sway, 29 + bob,    // right shoulder

                46 + sway, 36 + bob,    // right hand

                38, armTipR, mid, sh, 0xFFC69456u, 0xFF8E4E26u, 0xFFEBB748u, false);

        } else {

            // ============================================================

            // ZULU

            // ============================================================



            // Back-panel cape overlay

            FillRect(buf, stride, 23 + sway, 27 + bob, 18, 12, mid);

            // As in the other branch, the base cape rectangle is painted first and then partly
            // overwritten by edge strips and the centre line.
            FillRect(buf, stride, 23 + sway, 27 + bob, 3, 12, hi);

            FillRect(buf, stride, 38 + sway, 27 + bob, 3, 12, sh);

            FillRect(buf, stride, 31 + sway, 29 + bob, 1, 9, sh);



            // Cloak opening front

            FillRect(buf, stride, 25 + sway, 27 + bob, 14, 2, 0xFFF5F2EBu);

            FillRect(buf, stride, 27 + sway, 29 + bob, 10, 1, 0xFFCC2D26u);

            // The two lines cross to form an X between rows 29 and 38 over the cape.
            DrawLine(buf, stride, 25 + sway, 29 + bob, 35 + sway, 38 + bob, 0xFFF5F2EBu);

            DrawLine(buf, stride, 39 + sway, 29 + bob, 29 + sway, 38 + bob, 0xFFF5F2EBu);



            // Brass clasp

            FillDiamond(buf, stride, 32 + sway, 33 + bob, 2, 0xFFEBB748u);



            // Waist band with stripes

            FillRect(buf, stride, 22 + sway, 38 + bob, 20, 2, 0xFFEBB748u);

            FillRect(buf, stride, 22 + sway, 40 + bob, 20, 8, 0xFF5C3822u);

            // Draws 2-pixel-wide stripes at x 24, 28, 32 and 36, inclusive of 36 through the <=
            // bound.
            for (int x = 24; x <= 36; x += 4)

                FillRect(buf, stride, x + sway, 40 + bob, 2, 8, 0xFFE2D6C0u);

            // These marks use fixed row 54 like the feet, so they do not follow bob.
            FillRect(buf, stride, 24 + sway, 54, 5, 2, 0xFFE2D6C0u);

            FillRect(buf, stride, 35 + sway, 54, 5, 2, 0xFFE2D6C0u);



            // Shoulders shading

            FillRect(buf, stride, 26 + sway, 16 + bob, 12, 10, mid);

            FillRect(buf, stride, 26 + sway, 16 + bob, 3, 10, hi);

            FillRect(buf, stride, 35 + sway, 16 + bob, 3, 10, sh);



            // --- Head / FACE MASK ---

            // Headdress crest

            FillRect(buf, stride, 24 + sway, 10 + bob, 16, 5, 0xFFB84E2Au);

            FillRect(buf, stride, 26 + sway, 15 + bob, 12, 2, 0xFFF5F2EBu);

            FillRect(buf, stride, 28 + sway, 15 + bob, 2, 2, 0xFFCC2D26u);

            FillRect(buf, stride, 31 + sway, 15 + bob, 2, 2, 0xFF2460B2u);

            FillRect(buf, stride, 34 + sway, 15 + bob, 2, 2, 0xFFEBB748u);

            // Plate accent

            FillRect(buf, stride, 39 + sway, 7 + bob, 2, 8, 0xFFF5F2EBu);



            // Drawn after the costume, before the sticks, for the same layering reason as the drum
            // in the other branch.
            DrawZuluDrum(buf, stride, 0xFFEBB748u, 0xFFF5F2EBu);



            // Strike flashes

            if (upPulse > 0.85)

                SetPx(buf, stride, 26, 43, 0xFFF5F2EBu);

            if (downPulse > 0.85)

                SetPx(buf, stride, 38, 43, 0xFFF5F2EBu);



            // Short sticks on shoulders

            Draw8BitArmStick(buf, stride,

                23 + sway, 29 + bob, 17 + sway, 36 + bob,

                26, armTipL, mid, sh, 0xFF4A2A1Au, 0xFF2E1A12u, sh, true);

            // The final argument true makes the ornament pixel reuse the shaft colour, and sh is
            // passed as the accent only to fill the parameter.
            Draw8BitArmStick(buf, stride,

                41 + sway, 29 + bob, 47 + sway, 36 + bob,

                38, armTipR, mid, sh, 0xFF4A2A1Au, 0xFF2E1A12u, sh, true);

        }



        // Common head parts (both variants)

        SetPx(buf, stride, 28 + sway, 19 + bob, 0xFFF5F2EBu);

        // Both branches end here. Two 3×3 blocks at x 28–30 and 34–36, rows 19–21, are painted
        // last so nothing covers them, and each centre pixel gets a different colour.
        SetPx(buf, stride, 29 + sway, 19 + bob, 0xFFF5F2EBu);

        SetPx(buf, stride, 30 + sway, 19 + bob, 0xFFF5F2EBu);

        SetPx(buf, stride, 28 + sway, 20 + bob, 0xFFF5F2EBu);

        SetPx(buf, stride, 30 + sway, 20 + bob, 0xFFF5F2EBu);

        SetPx(buf, stride, 28 + sway, 21 + bob, 0xFFF5F2EBu);

        SetPx(buf, stride, 29 + sway, 21 + bob, 0xFFF5F2EBu);

        SetPx(buf, stride, 30 + sway, 21 + bob, 0xFFF5F2EBu);

        SetPx(buf, stride, 29 + sway, 20 + bob, 0xFF181412u);

        SetPx(buf, stride, 34 + sway, 19 + bob, 0xFFF5F2EBu);

        SetPx(buf, stride, 35 + sway, 19 + bob, 0xFFF5F2EBu);

        SetPx(buf, stride, 36 + sway, 19 + bob, 0xFFF5F2EBu);

        SetPx(buf, stride, 34 + sway, 20 + bob, 0xFFF5F2EBu);

        SetPx(buf, stride, 36 + sway, 20 + bob, 0xFFF5F2EBu);

        SetPx(buf, stride, 34 + sway, 21 + bob, 0xFFF5F2EBu);

        SetPx(buf, stride, 35 + sway, 21 + bob, 0xFFF5F2EBu);

        SetPx(buf, stride, 36 + sway, 21 + bob, 0xFFF5F2EBu);

        SetPx(buf, stride, 35 + sway, 20 + bob, 0xFF181412u);

        FillRect(buf, stride, 30 + sway, 23 + bob, 4, 1, 0xFF181412u);    // chin shadow



        // Copies the whole byte buffer into the bitmap in one call. The stride must match the
        // 256-byte row length computed above.
        wb.WritePixels(new System.Windows.Int32Rect(0, 0, PixelSize, PixelSize), buf, stride, 0);

        // After freezing, the bitmap is read-only and can be shared across threads, so later
        // frames cannot be changed in place.
        wb.Freeze();

        return wb;

    }



    // ---- drums ---------------------------------------------------------

    private static void DrawAmazonianDrum(byte[] buf, int stride, uint gold, uint ivory) {

        // Body

        FillRect(buf, stride, 23, 46, 18, 11, 0xFF512A18u);

        // Overlapping rectangles are layered so later, narrower fills replace parts of earlier
        // ones. The outer colour only shows where nothing later covers it.
        FillRect(buf, stride, 22, 47, 20, 9, 0xFF96552Du);

        FillRect(buf, stride, 23, 47, 4, 9, 0xFFC17A42u);

        FillRect(buf, stride, 27, 48, 10, 8, 0xFF96552Du);

        FillRect(buf, stride, 37, 47, 4, 9, 0xFF71391Fu);

        // Base

        FillRect(buf, stride, 24, 56, 16, 2, 0xFF321B12u);

        FillRect(buf, stride, 25, 55, 14, 1, 0xFF512A18u);

        // Shell wall (barrel sides)

        FillRect(buf, stride, 25, 49, 1, 5, 0xFF71391Fu);

        FillRect(buf, stride, 28, 50, 1, 4, 0xFFC17A42u);

        FillRect(buf, stride, 35, 49, 1, 5, 0xFF512A18u);

        // Gold stripes

        FillRect(buf, stride, 22, 49, 20, 2, gold);

        FillRect(buf, stride, 22, 55, 20, 2, gold);



        // Rivets and lacing

        FillRect(buf, stride, 23, 50, 1, 1, ivory);

        FillRect(buf, stride, 40, 50, 1, 1, ivory);

        // Lacing at x 24, 28, 32 and 36, each with a dark pixel above it at row 50 placed over the
        // gold stripe.
        for (int x = 24; x <= 38; x += 4) {

            FillRect(buf, stride, x, 51, 1, 4, 0xFFD9BE8Cu);

            SetPx(buf, stride, x, 50, 0xFF321B12u);

        }



        // Drum top (visible face from above)

        FillEllipse(buf, stride, 32, 45, 11, 5, 0xFF321B12u);

        // The ellipses shrink from the outside in and move up one row at a time, so each leaves a
        // rim of the previous colour: a stepped drum head.
        FillEllipse(buf, stride, 32, 44, 10, 4, 0xFF71391Fu);

        FillEllipse(buf, stride, 32, 44, 9, 3, 0xFFB99A6Cu);

        FillEllipse(buf, stride, 32, 43, 8, 2, 0xFFE9D4ADu);

        FillRect(buf, stride, 26, 42, 4, 1, ivory);

        FillRect(buf, stride, 34, 42, 4, 1, ivory);

        FillRect(buf, stride, 30, 44, 4, 1, 0xFFB99A6Cu);

    }



    private static void DrawZuluDrum(byte[] buf, int stride, uint gold, uint ivory) {

        // Body

        FillRect(buf, stride, 21, 46, 22, 11, 0xFF57301Du);

        // Same layering scheme as the Amazonian drum, but wider (x 20–43 at its widest).
        FillRect(buf, stride, 20, 47, 24, 8, 0xFF9D4B2Au);

        FillRect(buf, stride, 21, 47, 5, 8, 0xFFC16B3Bu);

        FillRect(buf, stride, 26, 48, 12, 7, 0xFF9D4B2Au);

        FillRect(buf, stride, 38, 47, 5, 8, 0xFF71351Fu);

        // Base

        FillRect(buf, stride, 22, 55, 20, 2, 0xFF2E1A12u);

        FillRect(buf, stride, 24, 57, 16, 1, 0xFF57301Du);

        // Gold rings

        FillRect(buf, stride, 20, 49, 24, 2, gold);

        FillRect(buf, stride, 21, 54, 22, 2, gold);



        // Rivets and lacing

        FillRect(buf, stride, 21, 50, 1, 1, ivory);

        FillRect(buf, stride, 42, 50, 1, 1, ivory);

        // Lacing at x 23, 27, 31, 35 and 39: five columns, against four in the Amazonian drum.
        for (int x = 23; x <= 39; x += 4) {

            FillRect(buf, stride, x, 51, 1, 3, 0xFFE4D0A8u);

            SetPx(buf, stride, x, 50, 0xFF2E1A12u);

        }

        FillRect(buf, stride, 28, 52, 2, 1, 0xFFC16B3Bu);

        FillRect(buf, stride, 34, 52, 2, 1, 0xFF71351Fu);



        // Top face

        FillEllipse(buf, stride, 32, 45, 13, 5, 0xFF2E1A12u);

        FillEllipse(buf, stride, 32, 44, 12, 4, 0xFF71351Fu);

        FillEllipse(buf, stride, 32, 44, 11, 3, 0xFFC7A77Au);

        FillEllipse(buf, stride, 32, 43, 10, 2, 0xFFF0DDBBu);

        FillRect(buf, stride, 24, 42, 5, 1, ivory);

        FillRect(buf, stride, 35, 42, 5, 1, ivory);

        FillRect(buf, stride, 30, 44, 4, 1, 0xFFC7A77Au);

    }



    // ---- 8-bit stick rendering --------------------------------

    private static void Draw8BitArmStick(byte[] buf, int stride,

        int shoulderX, int shoulderY,

        int elbowX, int elbowY,

        int tipX, int tipY,

        uint armColor, uint armShade, uint shaftColor, uint knobColor, uint accentColor,

        bool isZulu) {

        // Compute midpoint between elbow and tip

        int midX = elbowX + (tipX - elbowX) / 2;

        // Integer division truncates toward zero. For elbow (17,36) and tip (26,30), mid is (17+4,
        // 36-3) = (21,33).
        int midY = elbowY + (tipY - elbowY) / 2;

        // 8-bit limb: arm fills from shoulder to elbow

        DrawLine(buf, stride, shoulderX, shoulderY, elbowX, elbowY, armShade);

        // Forearm continues from elbow to midpoint

        DrawLine(buf, stride, elbowX, elbowY, midX, midY, armColor);

        // Hand block at midpoint

        FillRect(buf, stride, midX - 1, midY - 1, 3, 3, armColor);

        // Stick extends from midpoint to drum tip

        DrawLine(buf, stride, midX, midY, tipX, tipY, shaftColor);

        // Ornament pixel at 2/3 of stick

        int slashX = midX + (tipX - midX) * 2 / 3;

        // Ornament sits two thirds of the way from mid to tip. With mid (21,33) and tip (26,30) it
        // lands at (21+10/3, 33-6/3) = (24,31).
        int slashY = midY + (tipY - midY) * 2 / 3;

        // Lines and blocks are drawn in order shoulder-to-elbow, forearm, hand, shaft, ornament,
        // then knob, so the knob at the tip overwrites the shaft's last pixels.
        SetPx(buf, stride, slashX, slashY, isZulu ? shaftColor : accentColor);

        // Knob at tip (3x3) for both variants

        FillRect(buf, stride, tipX - 1, tipY - 1, 3, 3, knobColor);

    }



    // ---- primitive drawing helpers ----

    private static void DrawLine(byte[] buf, int stride, int x0, int y0, int x1, int y1, uint bgra) {

        // Integer Bresenham line for every direction. sx and sy give the step sign, and dy is
        // stored negative so one error term serves both axes.
        int dx = Math.Abs(x1 - x0), sx = x0 < x1 ? 1 : -1;

        int dy = -Math.Abs(y1 - y0), sy = y0 < y1 ? 1 : -1;

        // err tracks how far the ideal line is from the current pixel. Both endpoints are always
        // plotted, and a zero-length line plots one pixel.
        int err = dx + dy;

        while (true) {

            SetPx(buf, stride, x0, y0, bgra);

            if (x0 == x1 && y0 == y1) break;

            int e2 = 2 * err;

            if (e2 >= dy) { err += dy; x0 += sx; }

            if (e2 <= dx) { err += dx; y0 += sy; }

        }

    }



    /// <summary>
    /// Non-positive width or height draws nothing, and parts outside the bitmap are clipped by
    /// SetPx.
    /// </summary>
    private static void FillRect(byte[] buf, int stride, int x, int y, int w, int h, uint bgra) {

        for (int yy = y; yy < y + h; yy++)

            for (int xx = x; xx < x + w; xx++)

                SetPx(buf, stride, xx, yy, bgra);

    }



    /// <summary>
    /// Fills every pixel whose Manhattan distance from the centre is at most r. With r 2 the rows
    /// are 1, 3, 5, 3 and 1 pixels wide: 13 in all.
    /// </summary>
    private static void FillDiamond(byte[] buf, int stride, int cx, int cy, int r, uint bgra) {

        for (int dy = -r; dy <= r; dy++) {

            int extent = r - Math.Abs(dy);

            for (int dx = -extent; dx <= extent; dx++)

                SetPx(buf, stride, cx + dx, cy + dy, bgra);

        }

    }



    /// <summary>
    /// rx and ry are the half-widths, so the scanned box is (2rx+1)×(2ry+1).
    /// </summary>
    private static void FillEllipse(byte[] buf, int stride, int cx, int cy, int rx, int ry, uint bgra) {

        // A zero or negative radius would divide by zero or flip the test below, so it draws
        // nothing.
        if (rx <= 0 || ry <= 0) return;

        for (int j = cy - ry; j <= cy + ry; j++)

            for (int i = cx - rx; i <= cx + rx; i++) {

                double dx = (i - cx) / (double)rx;

                double dy = (j - cy) / (double)ry;

                // Keeps pixels inside or on the normalized ellipse. For the ground shadow (rx 17,
                // ry 2) the top and bottom rows hold only the centre column, since dy is ±1 there.
                if (dx * dx + dy * dy <= 1.0)

                    SetPx(buf, stride, i, j, bgra);

            }

    }



    private static void SetPx(byte[] buf, int stride, int x, int y, uint bgra) {

        // Casting to uint turns negative coordinates into huge values, so one comparison clips
        // both sides. Every helper relies on this instead of checking bounds itself.
        if ((uint)x >= PixelSize || (uint)y >= PixelSize) return;

        // Byte offset of the pixel, 4 bytes each. For x 2 and y 1 it is 256 + 8 = 264.
        int o = y * stride + x * 4;

        // The uint is laid out as 0xAARRGGBB, and its bytes are written low to high, which matches
        // the B, G, R, A order of Bgra32. Alpha is written directly, so there is no blending with
        // what was there.
        buf[o] = (byte)(bgra & 0xFF);

        buf[o + 1] = (byte)((bgra >> 8) & 0xFF);

        buf[o + 2] = (byte)((bgra >> 16) & 0xFF);

        buf[o + 3] = (byte)((bgra >> 24) & 0xFF);

    }

}
