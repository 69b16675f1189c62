/*
 * Builds glyph templates for L, T and I, draws the word TILT from their bitmaps onto a wider line
 * image, reads it back with Recognize and prints the pieces that SplitByWhitePoints and
 * SplitByContinuePoints find. The templates are both the drawing source and the patterns to match,
 * so the line holds exact copies of them. Recognize walks the line column by column, and the
 * callback passed to it chooses where the next try starts.
 */
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;

namespace System.Drawing.OCR.Example
{
    /// <summary>
    /// Draws three glyphs, makes templates of them and reads a line composed of them.
    /// </summary>
    public static class Program
    {
        static Bitmap Glyph(int width, params Rectangle[] strokes)
        {
            // Each glyph is 8 pixels tall whatever its width, with its strokes filled black on a
            // white ground.
            Bitmap bitmap = new Bitmap(width, 8, PixelFormat.Format24bppRgb);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                graphics.FillRectangles(Brushes.Black, strokes);
            }
            return bitmap;
        }

        public static void Main()
        {
            // L is listed before I, since the stem of an L also fits the I template.
            List<BitmapTemplate<char>> templates = new List<BitmapTemplate<char>>
            {
                BitmapTemplate<char>.Create(Glyph(6, new Rectangle(0, 0, 2, 8), new Rectangle(0, 6, 6, 2)), 'L', 0.9),
                BitmapTemplate<char>.Create(Glyph(6, new Rectangle(0, 0, 6, 2), new Rectangle(2, 0, 2, 8)), 'T', 0.9),
                BitmapTemplate<char>.Create(Glyph(2, new Rectangle(0, 0, 2, 8)), 'I', 0.9),
            };

            string text = "TILT";
            // The line is 40 by 10 and glyphs go at y 1 with 2-pixel gaps, so T covers columns 2
            // to 7, I 10 to 11, L 14 to 19 and T 22 to 27, leaving white margins.
            using (Bitmap line = new Bitmap(40, 10, PixelFormat.Format24bppRgb))
            {
                using (Graphics graphics = Graphics.FromImage(line))
                {
                    graphics.Clear(Color.White);
                    int x = 2;
                    foreach (char c in text)
                    {
                        // First looks the template up by character, and every letter of the text
                        // has one.
                        BitmapTemplate<char> template = templates.First(t => t.Value == c);
                        graphics.DrawImage(template.Bitmap, x, 1, template.Width, template.Height);
                        x += template.Width + 2;
                    }
                }

                // After a match the scan goes on past the matched glyph, otherwise at the next column.
                List<char> read = line.Recognize(128, templates, (bitmap, matches, success, point) =>
                    success ? new Point(point.X + matches.Last().Template.Width, 0) : new Point(point.X + 1, 0));
                Console.WriteLine("Drawn: " + text);
                Console.WriteLine("Recognize: " + new string(read.ToArray()));

                Console.WriteLine("SplitByWhitePoints:");
                foreach (Rectangle bounds in line.SplitByWhitePoints(128).Keys)
                {
                    Console.WriteLine("  " + bounds);
                }

                Console.WriteLine("SplitByContinuePoints:");
                foreach (Rectangle bounds in line.SplitByContinuePoints(128, false).Keys)
                {
                    Console.WriteLine("  " + bounds);
                }
            }
        }
    }
}
