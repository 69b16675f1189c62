/*
 * Holds one Recognize result: the top-left position where a template matched, and that template.
 */
namespace System.Drawing.OCR
{
    public class BitmapMatch<T>
    {
        public Point Position { get; set; }

        public BitmapTemplate<T> Template { get; set; }

        public BitmapMatch(Point position, BitmapTemplate<T> template)
        {
            Position = position;
            Template = template;
        }
    }
}
