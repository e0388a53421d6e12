/*
 * Builds a 64×64 texture for a 3D material and maps colors back to texture coordinates inside it.
 * SetRGBMaping fills the bitmap with all 4096 combinations of 16 levels per channel, while
 * SetPseudoMaping fills it with the banded ramp from PseudoColor. Each Set call stores a new brush
 * in m_material and records its kind in m_bPseudoColor. The one-argument GetMappingPosition reads
 * that flag, so positions computed before switching textures no longer match the new one. The
 * remaining static methods turn a scalar into a color under other band or ramp schemes.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;
using System.Windows;

namespace Chart3DCAD
{
    public class TextureMapping
    {
        /// <summary>
        /// Replaced by a new instance on every Set call, so anything still holding the previous
        /// material keeps the previous texture.
        /// </summary>
        public DiffuseMaterial m_material;
        /// <summary>
        /// True after SetPseudoMaping and false after SetRGBMaping; it selects which lookup the
        /// one-argument GetMappingPosition uses.
        /// </summary>
        bool m_bPseudoColor = false;
        public TextureMapping()
        {
            // Starts in RGB mode, so m_material and the flag agree from construction onward.
            SetRGBMaping();
        }
        public unsafe void SetRGBMaping()
        {
            // 64×64 = 4096 pixels, exactly one for each combination of 16 red, 16 green and 16
            // blue levels.
            int wid = 64;
            int hei = 64;

            // Bgr24 stores three bytes per pixel in blue, green, red order, which is why the
            // writes below put blue at offset 0 and red at offset 2.
            WriteableBitmap id = new WriteableBitmap(wid, hei, 96.0, 96.0, PixelFormats.Bgr24, null);
            // The back buffer may only be written between Lock and Unlock.
            id.Lock();
            {
                // Get a pointer to the back buffer.
                Byte* pBuffer = (Byte*)id.BackBuffer;
                // Rows can be padded, so each row starts at row * stride rather than at row * wid
                // * 3.
                int stride = id.BackBufferStride;
                // i, j and k are the red, green and blue levels 0..15, and each is written as
                // level * 17 so that 15 becomes 255.
                for (int i = 0; i < 16; i++)
                    for (int j = 0; j < 16; j++)
                        for (int k = 0; k < 16; k++)
                        {
                            // Green is split across both axes: j % 4 picks one of four 16-pixel
                            // blocks in a row and j / 4 picks one of four rows, so each red level
                            // owns a 4-row strip. Example: i=2, j=5, k=3 gives column 1*16+3 = 19
                            // and row 8+1 = 9.
                            int column = (j % 4) * 16 + k;
                            int row = i * 4 + j / 4;

                            *(pBuffer + row * stride + column * 3) = (byte)(k * 17);
                            *(pBuffer + row * stride + column * 3 + 1) = (byte)(j * 17);
                            *(pBuffer + row * stride + column * 3 + 2) = (byte)(i * 17);
                        }
            }
            // Marks the whole bitmap as changed so the new pixels are shown after Unlock.
            id.AddDirtyRect(new Int32Rect(0, 0, wid, hei));
            id.Unlock();

            // GetMappingPosition returns coordinates in the 0..1 range to address this bitmap
            // through the brush.
            ImageBrush ib = new ImageBrush(id);

            ib.ViewportUnits = BrushMappingMode.Absolute;
            m_material = new DiffuseMaterial();
            m_material.Brush = ib;
            m_bPseudoColor = false;
        }
        public unsafe void SetPseudoMaping()
        {
            int wid = 64;
            int hei = 64;
            // Same 64×64 Bgr24 layout as SetRGBMaping, but each pixel is colored by a scalar value
            // instead of by channel levels.
            WriteableBitmap id = new WriteableBitmap(wid, hei, 96.0, 96.0, PixelFormats.Bgr24, null);
            id.Lock();
            {
                // Get a pointer to the back buffer.
                Byte* pBuffer = (Byte*)id.BackBuffer;
                int stride = id.BackBufferStride;
                // Pixels are visited row by row, and index = i*64 + j runs 0..4095.
                for (int i = 0; i < 64; i++)
                    for (int j = 0; j < 64; j++)
                    {
                        int index = i * 64 + j;
                        // The value sweeps 0..1, so each of PseudoColor's 24 bands covers about
                        // 170 consecutive pixels. Example: i=2, j=25 gives index 153 and value
                        // 0.0374, which lies in the first band.
                        double value = index / 4095.0;
                        Color c = PseudoColor(value);
                        *(pBuffer + i * stride + j * 3) = c.B;
                        *(pBuffer + i * stride + j * 3 + 1) = c.G;
                        *(pBuffer + i * stride + j * 3 + 2) = c.R;
                    }
            }
            id.AddDirtyRect(new Int32Rect(0, 0, wid, hei));
            id.Unlock();

            ImageBrush ib = new ImageBrush(id);

            ib.ViewportUnits = BrushMappingMode.Absolute;
            m_material = new DiffuseMaterial();
            m_material.Brush = ib;
            m_bPseudoColor = true;
        }

        /// <summary>
        /// Uses whichever lookup matches the texture currently held in m_material.
        /// </summary>
        public Point GetMappingPosition(Color color)
        {
            return GetMappingPosition(color, m_bPseudoColor);
        }
        /// <summary>
        /// Returns texture coordinates in the 0..1 range for a pixel that holds the given color in
        /// the texture of the chosen kind.
        /// </summary>
        public static Point GetMappingPosition(Color color, bool bPseudoColor)
        {
            if (bPseudoColor)
            {
                //假彩色
                double R = color.R;
                double G = color.G;
                double B = color.B;
                // Only the exact colors PseudoColor returns are recognised. Each gets a d that is
                // 0.9/24 past the lower edge of its band, for example (0+0.9)/24 = 0.0375, so the
                // pixel found below was painted with that color. Every other color falls to the
                // last band.
                double d = 0.0;
                if (R == 82 && G == 26 && B == 181) d = 0.037500;
                else if (R == 74 && G == 42 && B == 213) d = 0.07916666666666666;
                else if (R == 64 && G == 58 && B == 244) d = 0.12083333333333333;
                else if (R == 64 && G == 77 && B == 255) d = 0.162500;
                else if (R == 64 && G == 98 && B == 255) d = 0.2041666666666667;
                else if (R == 64 && G == 119 && B == 255) d = 0.24583333333333335;
                else if (R == 64 && G == 140 && B == 255) d = 0.28750000000000003;
                else if (R == 64 && G == 161 && B == 255) d = 0.32916666666666666;
                else if (R == 64 && G == 183 && B == 255) d = 0.37083333333333335;
                else if (R == 92 && G == 202 && B == 255) d = 0.41250000000000003;
                else if (R == 172 && G == 232 && B == 255) d = 0.45416666666666666;
                else if (R == 206 && G == 246 && B == 255) d = 0.49583333333333335;
                else if (R == 255 && G == 247 && B == 211) d = 0.537500;
                else if (R == 255 && G == 233 && B == 173) d = 0.5791666666666667;
                else if (R == 255 && G == 218 && B == 135) d = 0.6208333333333333;
                else if (R == 255 && G == 203 && B == 97) d = 0.662500;
                else if (R == 255 && G == 187 && B == 62) d = 0.7041666666666666;
                else if (R == 255 && G == 151 && B == 47) d = 0.7458333333333332;
                else if (R == 255 && G == 114 && B == 33) d = 0.787500;
                else if (R == 255 && G == 78 && B == 18) d = 0.8291666666666666;
                else if (R == 255 && G == 41 && B == 3) d = 0.8708333333333332;
                else if (R == 238 && G == 23 && B == 0) d = 0.912500;
                else if (R == 216 && G == 12 && B == 0) d = 0.9541666666666666;
                else d = 0.9958333333333332;
                // The index uses the same layout as SetPseudoMaping. Example: d = 0.0375 gives
                // index 153, row 2, column 25 and point (25/64, 2/64); that pixel's value 153/4095
                // = 0.0374 was painted (82,26,181).
                int index = (int)(d * 4095.0);
                if (index < 0) index = 0;
                if (index > 4095) index = 4095;
                // An unlisted color gives index 4077, row 63 and column 45, a pixel whose value
                // 0.9956 lies in the last band.
                int row = index / 64;
                int column = index % 64;
                double x = column;
                double y = row;
                return new Point(x / 64.0, y / 64.0);
            }
            else
            {
                // The red, green and blue levels match SetRGBMaping's i, j and k. Integer
                // division by 17 snaps each channel to 0..15: 0..16 give 0, 17..33 give 1, 255
                // gives 15.
                int red = color.R / 17;
                int green = color.G / 17;
                int blue = color.B / 17;
                // Example: (255,128,0) gives levels 15, 7 and 0, column 3*16+0 = 48 and row 60+1 =
                // 61, so the point is (48/63, 61/63).
                int column = (green % 4) * 16 + blue;
                int row = red * 4 + green / 4;
                double x = column;
                double y = row;
                return new Point(x / 63.0, y / 63.0);
            }
        }
        /// <summary>
        /// Table-free variant: in pseudo mode d comes from which channel dominates, choosing one of
        /// four quarters of 0..1 and placing the color linearly inside it. The RGB branch uses the
        /// same arithmetic as GetMappingPosition.
        /// </summary>
        public static Point GetMappingPositionOrg(Color color, bool bPseudoColor)
        {
            if (bPseudoColor)
            {
                //假彩色
                double R = color.R / 255.0;
                double G = color.G / 255.0;
                double B = color.B / 255.0;
                double d = 0.0f;
                // Example: pure blue (0,0,255) passes this test with G=0, so d = 0 and the point
                // is (0,0). (255,0,0) fails the first three tests and gets d = 0.75+0.25 = 1.0,
                // which gives index 4095.
                if (B >= G && B > R)
                {
                    d = 0.25f * G;
                }
                else if (G > B && B >= R)
                {
                    d = 0.25f + 0.25f * (1.0f - B);
                }
                else if (G >= R && R > B)
                {
                    d = 0.50f + 0.25f * R;
                }
                else
                {
                    d = 0.75f + 0.25f * (1.0f - G);
                }
                int index = (int)(d * 4095.0f);
                if (index < 0) index = 0;
                if (index > 4095) index = 4095;
                int row = index / 64;
                int column = index % 64;
                double x = column;
                double y = row;
                return new Point(x / 64.0f, y / 64.0f);
            }
            else
            {
                int red = color.R / 17;
                int green = color.G / 17;
                int blue = color.B / 17;
                int column = (green % 4) * 16 + blue;
                int row = red * 4 + green / 4;
                double x = column;
                double y = row;
                return new Point(x / 63.0f, y / 63.0f);
            }
        }
        /// <summary>
        /// Twelve bands about 1/12 wide. k below 0 falls in the first band, and k from 0.916666 up,
        /// including values above 1, falls in the last.
        /// </summary>
        public static Color PseudoColorR(double k)
        {
            //假彩色
            double a = 0.0;
            double r = a;
            double g = a;
            double b = a;
            if (k < 0.08333)
            { r = 88; g = 16; b = 160; }
            else if (k < 0.16666)
            { r = 68; g = 54; b = 236; }
            else if (k < 0.25)
            { r = 64; g = 110; b = 255; }
            else if (k < 0.333333)
            { r = 64; g = 170; b = 255; }
            else if (k < 0.41666)
            { r = 113; g = 210; b = 255; }
            else if (k < 0.5)
            { r = 191; g = 240; b = 255; }
            else if (k < 0.58333)
            { r = 255; g = 240; b = 191; }
            else if (k < 0.666666)
            { r = 255; g = 210; b = 113; }
            else if (k < 0.75)
            { r = 255; g = 165; b = 53; }
            else if (k < 0.83333)
            { r = 255; g = 90; b = 23; }
            else if (k < 0.916666)
            { r = 245; g = 27; b = 0; }
            else
            { r = 207; g = 8; b = 0; }
            byte R = (byte)r;
            byte G = (byte)g;
            byte B = (byte)b;
            return Color.FromRgb(R, G, B);
        }
        /// <summary>
        /// Channels are fractions scaled by 255 and truncated, so r = 0.345 becomes 87. Bands are
        /// uneven: 1/24 wide at both ends, 1/6 wide for 0.16666..0.333333 and 0.666666..0.83333,
        /// and 1/12 wide elsewhere.
        /// </summary>
        public static Color PseudoColortemp(double k)
        {
            double a = 0.0;
            double r = a;
            double g = a;
            double b = a;
            if (k < 0.04166)
            { r = 0.345000; g = 0.0627; b = 0.62745; }
            else if (k < 0.08333)
            { r = 0.2666; g = 0.21176; b = 0.92549; }
            else if (k < 0.16666)
            { r = 0.25; g = 0.43137; b = 1.0; }
            else if (k < 0.333333)
            { r = 0.25; g = 0.66666; b = 1.0; }
            else if (k < 0.41666)
            { r = 0.44313; g = 0.8235; b = 1.0; }
            else if (k < 0.5)
            { r = 0.75; g = 0.941176; b = 1.0; }
            else if (k < 0.58333)
            { r = 1.0; g = 0.941176; b = 0.75; }
            else if (k < 0.666666)
            { r = 1.0; g = 0.8235; b = 0.44313; }
            else if (k < 0.83333)
            { r = 1.0; g = 0.647; b = 0.2078; }
            else if (k < 0.916666)
            { r = 1.0; g = 0.353; b = 0.09; }
            else if (k < 0.958333)
            { r = 0.96; g = 0.10588; b = 0.0; }
            else
            { r = 0.81176; g = 0.03137; b = 0.0; }
            byte R = (byte)(r * 255.0 + 0.0);
            byte G = (byte)(g * 255.0 + 0.0);
            byte B = (byte)(b * 255.0 + 0.0);
            return Color.FromRgb(R, G, B);
        }
        /// <summary>
        /// Splits 0..1 into 24 equal bands of 1/24 with one fixed color each. k below 0 gets the
        /// first color and k from 23/24 up gets the last. A value on a boundary goes to the higher
        /// band, so k = 0.5 returns (255,247,211). GetMappingPosition's table repeats the first 23
        /// colors, so changing one here needs the matching change there.
        /// </summary>
        public static Color PseudoColor(double k)
        {
            double a = 0.0;
            double r = a;
            double g = a;
            double b = a;
            if (k < 0.041666666666666664)
            { r = 82; g = 26; b = 181; }
            else if (k < 0.08333333333333333)
            { r = 74; g = 42; b = 213; }
            else if (k < 0.125)
            { r = 64; g = 58; b = 244; }
            else if (k < 0.16666666666666666)
            { r = 64; g = 77; b = 255; }
            else if (k < 0.20833333333333334)
            { r = 64; g = 98; b = 255; }
            else if (k < 0.25)
            { r = 64; g = 119; b = 255; }
            else if (k < 0.2916666666666667)
            { r = 64; g = 140; b = 255; }
            else if (k < 0.3333333333333333)
            { r = 64; g = 161; b = 255; }
            else if (k < 0.375)
            { r = 64; g = 183; b = 255; }
            else if (k < 0.4166666666666667)
            { r = 92; g = 202; b = 255; }
            else if (k < 0.4583333333333333)
            { r = 172; g = 232; b = 255; }
            else if (k < 0.5)
            { r = 206; g = 246; b = 255; }
            else if (k < 0.5416666666666666)
            { r = 255; g = 247; b = 211; }
            else if (k < 0.5833333333333334)
            { r = 255; g = 233; b = 173; }
            else if (k < 0.625)
            { r = 255; g = 218; b = 135; }
            else if (k < 0.6666666666666666)
            { r = 255; g = 203; b = 97; }
            else if (k < 0.7083333333333334)
            { r = 255; g = 187; b = 62; }
            else if (k < 0.75)
            { r = 255; g = 151; b = 47; }
            else if (k < 0.7916666666666666)
            { r = 255; g = 114; b = 33; }
            else if (k < 0.8333333333333334)
            { r = 255; g = 78; b = 18; }
            else if (k < 0.875)
            { r = 255; g = 41; b = 3; }
            else if (k < 0.9166666666666666)
            { r = 238; g = 23; b = 0; }
            else if (k < 0.9583333333333334)
            { r = 216; g = 12; b = 0; }
            else
            { r = 198; g = 3; b = 0; }
            byte R = (byte)r;
            byte G = (byte)g;
            byte B = (byte)b;
            return Color.FromRgb(R, G, B);
        }
        /// <summary>
        /// Signed variant: |k|/max picks one of 12 bands of 1/12 each. Negative k uses
        /// PseudoColor's first 12 colors in reverse order, so the color just below 0.5 sits next to
        /// zero, and non-negative k uses the last 12. Example: k = -0.3, max = 1 gives 0.3 &lt;
        /// 4/12, the fourth band, (64,183,255).
        /// </summary>
        public static Color PseudoColor(double k, double max)
        {
            double a = 0.0;
            double r = a;
            double g = a;
            double b = a;
            double tt = 12;
            // k = 0 takes the non-negative branch. With max = 0 every ratio is infinity or NaN,
            // all comparisons fail, and the end color of the branch is returned.
            if (k < 0)
            {
                if (-k / max < 1.0 / tt)
                { r = 206; g = 246; b = 255; }
                else if (-k / max < 2.0 / tt)
                { r = 172; g = 232; b = 255; }
                else if (-k / max < 3.0 / tt)
                { r = 92; g = 202; b = 255; }
                else if (-k / max < 4.0 / tt)
                { r = 64; g = 183; b = 255; }
                else if (-k / max < 5.0 / tt)
                { r = 64; g = 161; b = 255; }
                else if (-k / max < 6.0 / tt)
                { r = 64; g = 140; b = 255; }
                else if (-k / max < 7.0 / tt)
                { r = 64; g = 119; b = 255; }
                else if (-k / max < 8.0 / tt)
                { r = 64; g = 98; b = 255; }
                else if (-k / max < 9.0 / tt)
                { r = 64; g = 77; b = 255; }
                else if (-k / max < 10.0 / tt)
                { r = 64; g = 58; b = 244; }
                else if (-k / max < 11.0 / tt)
                { r = 74; g = 42; b = 213; }
                else
                { r = 82; g = 26; b = 181; }
            }
            else
            {
                if (k / max < 1.0 / tt)
                { r = 255; g = 247; b = 211; }
                else if (k / max < 2.0 / tt)
                { r = 255; g = 233; b = 173; }
                else if (k / max < 3.0 / tt)
                { r = 255; g = 218; b = 135; }
                else if (k / max < 4.0 / tt)
                { r = 255; g = 203; b = 97; }
                else if (k / max < 5.0 / tt)
                { r = 255; g = 187; b = 62; }
                else if (k / max < 6.0 / tt)
                { r = 255; g = 151; b = 47; }
                else if (k / max < 7.0 / tt)
                { r = 255; g = 114; b = 33; }
                else if (k / max < 8.0 / tt)
                { r = 255; g = 78; b = 18; }
                else if (k / max < 9.0 / tt)
                { r = 255; g = 41; b = 3; }
                else if (k / max < 10.0 / tt)
                { r = 238; g = 23; b = 0; }
                else if (k / max < 11.0 / tt)
                { r = 216; g = 12; b = 0; }
                else
                { r = 198; g = 3; b = 0; }
            }
            byte R = (byte)r;
            byte G = (byte)g;
            byte B = (byte)b;
            return Color.FromRgb(R, G, B);
        }
        /// <summary>
        /// Six bands per sign: |k|/max below 3/12 gets the first color, then steps at 4/12, 4.5/12,
        /// 5/12 and 5.5/12, and anything from 5.5/12 up gets the last. Fractions are scaled by 255
        /// and truncated.
        /// </summary>
        public static Color PseudoColortest1(double k,double max)
        {
            double a = 0.0;
            double r = a;
            double g = a;
            double b = a;
            double tt = 12;
            if (k < 0)
            {
                if (-k / max < 3.0 / tt)
                { r = 0.75; g = 0.941176; b = 1.0; }
                else if (-k / max < 4.0 / tt)
                { r = 0.44313; g = 0.8235; b = 1.0; }
                else if (-k / max < 4.5 / tt)
                { r = 0.25; g = 0.66666; b = 1.0; }
                else if (-k / max < 5.0 / tt)
                { r = 0.25; g = 0.43137; b = 1.0; }
                else if (-k / max < 5.5 / tt)
                { r = 0.2666; g = 0.21176; b = 0.92549; }
                else
                { r = 0.345000; g = 0.0627; b = 0.62745; }
            }
            else
            {
                if (k / max < 3.0 / tt)
                { r = 1.0; g = 0.941176; b = 0.75; }
                else if (k / max < 4.0 / tt)
                { r = 1.0; g = 0.8235; b = 0.44313; }
                else if (k / max < 4.5 / tt)
                { r = 1.0; g = 0.647; b = 0.2078; }
                else if (k / max < 5.0 / tt)
                { r = 1.0; g = 0.353; b = 0.09; }
                else if (k / max < 5.5 / tt)
                { r = 0.96; g = 0.10588; b = 0.0; }
                else
                { r = 0.81176; g = 0.03137; b = 0.0; }
            }
            byte R = (byte)(r * 255.0 + 0.0);
            byte G = (byte)(g * 255.0 + 0.0);
            byte B = (byte)(b * 255.0 + 0.0);
            return Color.FromRgb(R, G, B);
        }
        /// <summary>
        /// Continuous ramp in which each channel is linear in k over five pieces; only values above
        /// 1 are clamped. Example: k = 0 gives (127,0,255), k = 0.5 gives (0,255,0) and k = 1 gives
        /// (255,0,0).
        /// </summary>
        public static Color PseudoColororg2(double k)
        {
            if (k > 1)
                k = 1;
            double a = 0.0;
            double r = a;
            double g = a;
            double b = a;
            if (k < 0.125)
            { r = 0.5 - 4 * k; g = 4 * k; b = 1.0; }
            else if (k < 0.25)
            { r = 0.0; g = 4 * k; b = 1.0; }
            else if (k < 0.5)
            { r = 0; g = 1; b = 1 - 4 * (k - 0.25); }
            else if (k < 0.75)
            { r = 4 * (k - 0.5); g = 1; b = 0.0; }
            else
            { r = 1.0; g = 1.0 - 4 * (k - 0.75); b = 0.0; }

            byte R = (byte)(r * 255.0 + 0.0);
            byte G = (byte)(g * 255.0 + 0.0);
            byte B = (byte)(b * 255.0 + 0.0);
            return Color.FromRgb(R, G, B);
        }
        /// <summary>
        /// Uses the same arithmetic as PseudoColororg2, so both return identical colors for every
        /// k.
        /// </summary>
        public static Color PseudoColorOrg(double k)
        {
            //transition Purple,Blue,Green,Yellow,Orange,Red
            if (k > 1)
                k = 1;
            double a = 0.0;
            double r = a;
            double g = a;
            double b = a;
            if (k < 0.125)
            { r = 0.5 - 4 * k; g = 4 * k; b = 1.0; }
            else if (k < 0.25)
            { r = 0.0; g = 4 * k; b = 1.0; }
            else if (k < 0.5)
            { r = 0; g = 1; b = 1 - 4 * (k - 0.25); }
            else if (k < 0.75)
            { r = 4 * (k - 0.5); g = 1; b = 0.0; }
            else
            { r = 1.0; g = 1.0 - 4 * (k - 0.75); b = 0.0; }

            byte R = (byte)(r * 255.0 + 0.0);
            byte G = (byte)(g * 255.0 + 0.0);
            byte B = (byte)(b * 255.0 + 0.0);
            return Color.FromRgb(R, G, B);
        }
        /// <summary>
        /// Clamps k to 0..1 and returns named colors for the two smallest ranges. Otherwise it
        /// builds each channel from a piecewise formula, scales it by 255 and truncates. Example: k
        /// = 0.3 gives R=0, G=0.6 and B=0.9, which become (0,153,229).
        /// </summary>
        public static Color PseudoColor2(double k)
        {
            if (k < 0) k = 0;
            if (k > 1) k = 1;
            double a = 0.0;
            double R = a;
            double G = a;
            double B = a;
            if (k < 0.0001)
            {
                return Colors.Green;
            }
            else if (k < 0.001)
            {
                return Colors.Violet;
            }

            else if (k < 0.05)
            {
                R = 0.2 * k; G = 1.0; B = 0.5;
            }
            else if (k < 0.125)
            {
                R = 0.1 * k; G = 1.0; B = 0.6;
            }
            else if (k < 0.25)
            { R = 0.0; G = 2.0 * k; B = 1.0 - 2.0 * (k - 0.125); }
            else if (k < 0.375)
            { R = 0.0; G = 2.0 * k; B = 1.0 - 2.0 * (k - 0.25); }
            else if (k < 0.5)
            { R = 0.0; G = 1.0; B = 1.0 - 2.0 * (k - 0.125); }
            else if (k < 0.625)
            { R = 2.0 * (k - 0.5); G = 1.0; B = 1.0 - 2.0 * (k - 0.25); }
            else if (k < 0.75)
            { R = 2.0 * (k - 0.5); G = 1.0; B = 0.0; }
            else if (k < 0.825)
            { R = 2.0 * (k - 0.5); G = 1.0 - 2.0 * (k - 0.75); B = 0.0; }
            else
            { R = 1.0; G = 1.0 - 4.0 * (k - 0.825); B = 0.0; }

            byte r = (byte)(R * 255.0 + 0.0);
            byte g = (byte)(G * 255.0 + 0.0);
            byte b = (byte)(B * 255.0 + 0.0);
            return Color.FromRgb(r, g, b);
        }
        /// <summary>
        /// Clamps k to 0..1 and returns one fixed color per band: six bands 0.125 wide, then
        /// 0.75..0.825 and 0.825..1.
        /// </summary>
        public static Color PseudoColor3(double k)
        {
            if (k < 0) k = 0;
            if (k > 1) k = 1;

            if (k < 0.125)
            {
                return Colors.DarkViolet;
            }
            else if (k < 0.25)
            {
                return Colors.Violet;
            }
            else if (k < 0.375)
            {
                return Colors.Blue;
            }
            else if (k < 0.50)
            {
                return Color.FromArgb(255, 70, 200, 255);//cyan
            }
            else if (k < 0.625)
            {
                return Color.FromArgb(255, 255, 200, 70);//orange
            }
            else if (k < 0.75)
            {
                return Color.FromArgb(255, 255, 250, 0);//yellow
            }
            else if (k < 0.825)
            {
                return Color.FromArgb(255, 255, 50, 0);//red
            }
            else
            {
                return Colors.DarkRed;
            }
        }
    }
}
