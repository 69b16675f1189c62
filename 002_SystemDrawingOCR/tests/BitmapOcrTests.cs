/*
 * xUnit tests that fix the behaviour expected from the OCR extensions: which black points a
 * template keeps and how many misses its accuracy allows, how Recognize reads glyphs, treats
 * points beyond the image and follows the callback's point, and how the two split methods cut
 * images into pieces. Images come from Draw, with the L and T strokes shared between tests.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.OCR;
using System.Linq;
using Xunit;

namespace System.Drawing.OCR.Tests
{
    public class BitmapOcrTests
    {
        // A white 24bpp bitmap with the given strokes filled black.
        static Bitmap Draw(int width, int height, params Rectangle[] strokes)
        {
            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                // FillRectangles throws on an empty array, so a blank image skips the fill.
                if (strokes.Length > 0)
                {
                    graphics.FillRectangles(Brushes.Black, strokes);
                }
            }
            return bitmap;
        }

        /// <summary>
        /// Both 6 by 8 glyphs have 24 black points: the L's 16-point stem and 12-point foot share
        /// 4, as do the T's 12-point bar and 16-point stem.
        /// </summary>
        static readonly Rectangle[] L = { new Rectangle(0, 0, 2, 8), new Rectangle(0, 6, 6, 2) };
        static readonly Rectangle[] T = { new Rectangle(0, 0, 6, 2), new Rectangle(2, 0, 2, 8) };

        // Goes on past a match, or to the next column when the column held none.
        static Point SkipPastMatch(Bitmap bitmap, List<BitmapMatch<char>> matches, bool success, Point point)
        {
            return success ? new Point(point.X + matches.Last().Template.Width, 0) : new Point(point.X + 1, 0);
        }

        [Fact]
        public void Create_TakesBlackPointsColumnByColumn()
        {
            BitmapTemplate<char> template = BitmapTemplate<char>.Create(Draw(3, 2, new Rectangle(0, 1, 1, 1), new Rectangle(2, 0, 1, 2)), 'x', 1);

            // Points are expected in column order, then by row within a column.
            Assert.Equal(new[] { new Point(0, 1), new Point(2, 0), new Point(2, 1) }, template.Points);
        }

        [Theory]
        [InlineData(0.9, 4)]
        [InlineData(1.0, 0)]
        public void Create_AllowsTheMissesLeftByAccuracy(double accuracy, int missable)
        {
            // 5 x 8 = 40 black points.
            BitmapTemplate<char> template = BitmapTemplate<char>.Create(Draw(5, 8, new Rectangle(0, 0, 5, 8)), 'x', accuracy);

            Assert.Equal(40, template.Points.Count);
            // Accuracy 0.9 leaves 10% of 40 points, that is 4, free to miss, and accuracy 1 allows
            // none.
            Assert.Equal(missable, template.MissablePointsCount);
        }

        [Fact]
        public void Recognize_ReadsTheGlyphsInOrder()
        {
            var templates = new List<BitmapTemplate<char>>
            {
                BitmapTemplate<char>.Create(Draw(6, 8, L), 'L', 0.9),
                BitmapTemplate<char>.Create(Draw(6, 8, T), 'T', 0.9),
            };
            // Each stroke moves down one row; the L starts at column 1, the T at 9 and the second
            // L at 17, so the glyphs stand 2 white columns apart in a 25-wide image.
            Rectangle[] line = L.Select(r => new Rectangle(r.X + 1, r.Y + 1, r.Width, r.Height))
                .Concat(T.Select(r => new Rectangle(r.X + 9, r.Y + 1, r.Width, r.Height)))
                .Concat(L.Select(r => new Rectangle(r.X + 17, r.Y + 1, r.Width, r.Height))).ToArray();

            Assert.Equal("LTL", new string(Draw(25, 10, line).Recognize(128, templates, SkipPastMatch).ToArray()));
        }

        [Fact]
        public void Recognize_CountsTemplatePointsOutsideTheImageAsMisses()
        {
            // The last two columns of the L's foot (4 points of 24) fall outside the image.
            Bitmap image = Draw(6, 8, L.Select(r => new Rectangle(r.X + 2, r.Y, r.Width, r.Height)).ToArray());

            var exact = new List<BitmapTemplate<char>> { BitmapTemplate<char>.Create(Draw(6, 8, L), 'L', 1) };
            var tolerant = new List<BitmapTemplate<char>> { BitmapTemplate<char>.Create(Draw(6, 8, L), 'L', 0.8) };

            // Exact accuracy cannot spare the 4 lost points, while 0.8 allows 20% of 24, which is
            // 4.8.
            Assert.Empty(image.Recognize(128, exact, SkipPastMatch));
            Assert.Equal(new[] { 'L' }, image.Recognize(128, tolerant, SkipPastMatch));
        }

        [Fact]
        public void Recognize_SameXFromTheCallbackTriesTheNextTemplateThere()
        {
            var templates = new List<BitmapTemplate<char>>
            {
                BitmapTemplate<char>.Create(Draw(1, 8, new Rectangle(0, 0, 1, 8)), 'a', 1),
                BitmapTemplate<char>.Create(Draw(1, 8, new Rectangle(0, 0, 1, 8)), 'b', 1),
            };

            // Returning the same point after a match makes the next template be tried at that
            // column, so both identical templates match; past 4 matches the point jumps to the
            // image width.
            List<char> read = Draw(1, 8, new Rectangle(0, 0, 1, 8)).Recognize(128, templates, (bitmap, matches, success, point) =>
                matches.Count > 4 ? new Point(bitmap.Width, 0) : success ? point : new Point(point.X + 1, 0));

            Assert.Equal(new[] { 'a', 'b' }, read);
        }

        [Fact]
        public void SplitByWhitePoints_CutsAtWhiteColumns()
        {
            // One piece touches the left edge, the other is set apart by white columns.
            Bitmap image = Draw(10, 6, new Rectangle(0, 1, 2, 3), new Rectangle(5, 0, 3, 6));

            Dictionary<Rectangle, Bitmap> pieces = image.SplitByWhitePoints(128);

            // The expected key order puts the piece at column 5 before the one at the left edge,
            // and each key is the tight bounds of its black area.
            Assert.Equal(new[] { new Rectangle(5, 0, 3, 6), new Rectangle(0, 1, 2, 3) }, pieces.Keys);
            Assert.Equal(Color.FromArgb(0, 0, 0), pieces[new Rectangle(0, 1, 2, 3)].GetPixel(1, 2));
        }

        [Fact]
        public void SplitByContinuePoints_JoinsDiagonalNeighboursOnlyWhenExtended()
        {
            // Two squares that touch only at a corner.
            Bitmap image = Draw(6, 6, new Rectangle(1, 1, 2, 2), new Rectangle(3, 3, 2, 2));

            Dictionary<Rectangle, Bitmap> plain = image.SplitByContinuePoints(128, false);
            Dictionary<Rectangle, Bitmap> extended = image.SplitByContinuePoints(128, true);

            // Without the extension the squares stay two pieces; with it they form one 4 by 4
            // piece from (1, 1), where (3, 3) is the lower square's corner and (3, 0) lies outside
            // both squares.
            Assert.Equal(new[] { new Rectangle(1, 1, 2, 2), new Rectangle(3, 3, 2, 2) }, plain.Keys);
            Bitmap joined = Assert.Single(extended).Value;
            Assert.Equal(new Size(4, 4), joined.Size);
            Assert.Equal(Color.FromArgb(0, 0, 0), joined.GetPixel(3, 3));
            Assert.Equal(Color.FromArgb(255, 255, 255), joined.GetPixel(3, 0));
        }
    }
}
