/*
 * Turns a bitmap into black-and-white pieces and symbols. Each public routine first copies the
 * input to 24bpp and binarizes it by a brightness threshold, so that every pixel is (0, 0, 0) or
 * (255, 255, 255); it then reads the locked pixel bytes directly. One splitter cuts the image at
 * fully white columns, and another gathers connected groups of black pixels by flood fill.
 * Recognize slides a list of templates over the image column by column and reports each step to a
 * callback, which picks where to continue. Intermediate bitmaps are disposed, and the returned
 * bitmaps belong to the caller.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace System.Drawing.OCR
{
    /// <summary>
    /// Called after each search step of Recognize with the source bitmap, all matches so far,
    /// whether this step matched, and the position reached; the returned point tells where the
    /// search continues.
    /// </summary>
    public delegate Point BitmapRecognizeCallback<T>(Bitmap bitmap, List<BitmapMatch<T>> matches, bool success, Point point);

    public static class BitmapExtension
    {
        /// <summary>
        /// Split bitmap to subsets by vertical lines of white pixels only
        /// </summary>
        /// <param name="bitmap"></param>
        /// <returns></returns>
        public static unsafe Dictionary<Rectangle, Bitmap> SplitByWhitePoints(this Bitmap bitmap, byte threshold)
        {
            // Both intermediate copies are disposed when the method returns, so the result holds
            // only clones made from them.
            using (Bitmap reformattedBitmap = bitmap.Reformat(PixelFormat.Format24bppRgb))
            using (Bitmap binarizedBitmap = reformattedBitmap.Binarizate(threshold))
            {
                // Running bounding box of dark pixels in the current piece; MaxValue and -1 mean
                // no dark pixel has been seen yet.
                int left = int.MaxValue;
                int top = int.MaxValue;
                int right = -1;
                int bottom = -1;

                Rectangle bitmapBounds = binarizedBitmap.GetBounds();
                BitmapData bitmapData = binarizedBitmap.LockBits(bitmapBounds, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                int width = bitmapData.Width;
                int height = bitmapData.Height;
                int stride = bitmapData.Stride;
                Dictionary<Rectangle, Bitmap> result = new Dictionary<Rectangle, Bitmap>();

                byte* bitmapPtr = (byte*)bitmapData.Scan0;

                // Columns are scanned from right to left, so pieces are found and added right to
                // left.
                for (int x = width - 1; x >= 0; x--)
                {
                    bool empty = true;

                    for (int y = 0; y < height; y++)
                    {
                        int index = y * stride + x * 3;

                        // Binarized pixels have three equal bytes, so checking the first byte is
                        // enough; anything other than 255 is black.
                        if (bitmapPtr[index] != 255)
                        {
                            empty = false;

                            if (left > x)
                            {
                                left = x;
                            }
                            if (top > y)
                            {
                                top = y;
                            }
                            if (right < x)
                            {
                                right = x;
                            }
                            if (bottom < y)
                            {
                                bottom = y;
                            }
                        }
                    }

                    // A piece ends at the first fully white column left of it, or at column 0 even
                    // when that column is dark, so a piece touching the left edge is kept.
                    // Example: dark pixels only in columns 10 to 14 and rows 3 to 7, with column 9
                    // white: at x = 9 the box is Rectangle(10, 3, 5, 5).
                    if ((empty || x <= 0) && left != int.MaxValue)
                    {
                        var newWidth = right - left + 1;
                        var newHeight = bottom - top + 1;
                        Rectangle subsetBounds = new Rectangle(left, top, newWidth, newHeight);

                        // Bounds are relative to the binarized image; the piece is cloned once
                        // the bitmap is unlocked, as a locked bitmap can't be cloned.
                        result.Add(subsetBounds, null);

                        // Reset so the next piece starts with an empty box; further white columns
                        // then add nothing, because left is MaxValue again.
                        left = top = int.MaxValue;
                        right = bottom = -1;
                    }
                }

                binarizedBitmap.UnlockBits(bitmapData);
                foreach (Rectangle bounds in result.Keys.ToList())
                {
                    // Each piece is copied from the binarized image, so it holds only black and
                    // white pixels.
                    result[bounds] = binarizedBitmap.Clone(bounds, PixelFormat.Format24bppRgb);
                }
                return result;
            }
        }

        /// <summary>
        /// Split bitmap to subsets by continue pixels group
        /// </summary>
        /// <param name="bitmap"></param>
        /// <param name="extended"></param>
        /// <returns></returns>
        public static unsafe Dictionary<Rectangle, Bitmap> SplitByContinuePoints(this Bitmap bitmap, byte threshold, bool extended)
        {
            using (Bitmap reformattedBitmap = bitmap.Reformat(PixelFormat.Format24bppRgb))
            using (Bitmap binarizedBitmap = reformattedBitmap.Binarizate(threshold))
            {
                Rectangle bitmapBounds = binarizedBitmap.GetBounds();
                BitmapData bitmapData = binarizedBitmap.LockBits(bitmapBounds, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                int width = bitmapData.Width;
                int height = bitmapData.Height;
                int stride = bitmapData.Stride;
                // Padding bytes at the end of each row; adding them after a row moves index to the
                // first byte of the next row.
                int margin = bitmapData.Stride - bitmapData.Width * 3;
                // Byte offset of the current pixel, row * stride + column * 3; it serves as the
                // pixel's id in the collections below.
                int index = 0;

                // Offsets already visited by either the row scan or a flood fill, so each pixel
                // starts or joins at most one group.
                HashSet<int> bitmap_scanned_indexes = new HashSet<int>();
                // Maps each offset to its pixel coordinates; it is filled during the row scan and
                // read only after the scan ends, when every offset has an entry.
                Dictionary<int, Point> bitmap_scanned_map = new Dictionary<int, Point>();

                // Each inner list holds the offsets of one connected group of black pixels.
                List<List<int>> bitmap_subsets = new List<List<int>>();
                byte* bitmap_scan0 = (byte*)bitmapData.Scan0;

                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        bitmap_scanned_map.Add(index, new Point(x, y));

                        // Add returns false for a pixel an earlier fill already reached, so a new
                        // group starts only at a black pixel no fill has touched.
                        if (bitmap_scanned_indexes.Add(index) && bitmap_scan0[index] != 255)
                        {
                            List<int> bitmap_subset = new List<int>();

                            // Breadth-first fill outward from this pixel.
                            Queue<int> bitmap_subset_scan_queue = new Queue<int>(new[] { index });

                            while (bitmap_subset_scan_queue.Count > 0)
                            {
                                int dequeued = bitmap_subset_scan_queue.Dequeue();

                                // Column and row come back from the offset by remainder and
                                // division; padding bytes never appear as offsets.
                                int dequeuedX = dequeued % stride / 3;
                                int dequeuedY = dequeued / stride;

                                List<int> temporal_queue = new List<int>();

                                // Left, right, up and down neighbours are always tried; with
                                // extended, the four diagonals are added too, giving
                                // 8-connectivity instead of 4. The edge checks keep offsets inside
                                // the image and stop a left or right step from wrapping into the
                                // neighbouring row.
                                if (dequeuedX > 0)
                                {
                                    temporal_queue.Add(dequeued - 3);

                                    if (extended)
                                    {
                                        if (dequeuedY > 0)
                                        {
                                            temporal_queue.Add(dequeued - stride - 3);
                                        }
                                        if (dequeuedY < height - 1)
                                        {
                                            temporal_queue.Add(dequeued + stride - 3);
                                        }
                                    }
                                }
                                if (dequeuedX < width - 1)
                                {
                                    temporal_queue.Add(dequeued + 3);

                                    if (extended)
                                    {
                                        if (dequeuedY > 0)
                                        {
                                            temporal_queue.Add(dequeued - stride + 3);
                                        }
                                        if (dequeuedY < height - 1)
                                        {
                                            temporal_queue.Add(dequeued + stride + 3);
                                        }
                                    }
                                }
                                if (dequeuedY > 0)
                                {
                                    temporal_queue.Add(dequeued - stride);
                                }
                                if (dequeuedY < height - 1)
                                {
                                    temporal_queue.Add(dequeued + stride);
                                }

                                temporal_queue.ForEach(t =>
                                {
                                    // A neighbour is marked visited whether it is black or white,
                                    // but only black ones are queued, so white pixels bound the
                                    // fill.
                                    if (bitmap_scanned_indexes.Add(t))
                                    {
                                        if (bitmap_scan0[t] == 0)
                                        {
                                            bitmap_subset_scan_queue.Enqueue(t);
                                        }
                                    }
                                });

                                // The pixel joins its group once its neighbours have been queued.
                                bitmap_subset.Add(dequeued);
                            }

                            bitmap_subsets.Add(bitmap_subset);
                        }

                        index += 3;
                    }

                    index += margin;
                }

                // Pixel data of the binarized image is not read after this point.
                binarizedBitmap.UnlockBits(bitmapData);

                Dictionary<Rectangle, Bitmap> result = bitmap_subsets.Select(bitmap_subset =>
                {
                    // Points are in source coordinates, so bounds is the group's box within the
                    // source image.
                    var points = bitmap_subset.Select(t => bitmap_scanned_map[t]).ToArray();
                    var bounds = points.GetBounds();

                    var subsetBitmap = new Bitmap(bounds.Width, bounds.Height, PixelFormat.Format24bppRgb);

                    var output = subsetBitmap.LockBits(new Rectangle(Point.Empty, bounds.Size), ImageLockMode.WriteOnly, subsetBitmap.PixelFormat);
                    var outputStride = output.Stride;
                    var outputPtr = (byte*)output.Scan0;

                    var outputWidth = output.Width;
                    var outputHeight = output.Height;
                    var outputMargin = output.Stride - output.Width * 3;

                    var outputIndex = 0;

                    // Every pixel is painted white and the row padding zeroed, so only this
                    // group's own pixels become black; pixels of other groups inside the same box
                    // stay white.
                    for (int y = 0; y < outputHeight; y++)
                    {
                        for (int x = 0; x < outputWidth; x++)
                        {
                            for (int n = 0; n < 3; n++)
                            {
                                outputPtr[outputIndex++] = 255;
                            }
                        }

                        for (int x = 0; x < outputMargin; x++)
                        {
                            outputPtr[outputIndex++] = 0;
                        }
                    }

                    foreach (Point point in points)
                    {
                        int x = point.X - bounds.Left;
                        // Example: point (12, 5) with bounds at (10, 3) lands at column 2, row 2,
                        // offset 2 * outputStride + 6.
                        outputIndex = (point.Y - bounds.Top) * outputStride + x * 3;
                        for (int n = 0; n < 3; n++)
                        {
                            outputPtr[outputIndex++] = 0;
                        }
                    }

                    subsetBitmap.UnlockBits(output);
                    return new KeyValuePair<Rectangle, Bitmap>(bounds, subsetBitmap);
                }).ToDictionary(t => t.Key, t => t.Value);

                return result;
            }
        }

        /// <summary>
        /// Recognize image symbols in tricky way :)
        /// </summary>
        /// <typeparam name="T">template value type</typeparam>
        /// <param name="bitmap">image to recognize</param>
        /// <param name="threshold">binarization threshold (0 - 255)</param>
        /// <param name="templates">list of templates to compare with the image</param>
        /// <param name="callback">handle match events</param>
        /// <returns>recognized symbols</returns>
        public static unsafe List<T> Recognize<T>(this Bitmap bitmap, byte threshold, List<BitmapTemplate<T>> templates, BitmapRecognizeCallback<T> callback)
        {
            using (Bitmap reformattedBitmap = bitmap.Reformat(PixelFormat.Format24bppRgb))
            using (Bitmap binarizedBitmap = reformattedBitmap.Binarizate(threshold))
            {
                Rectangle bitmapBounds = binarizedBitmap.GetBounds();

                // Top-left corner at which templates are tried: x is the column and y the row;
                // both persist across callback steps.
                int x = 0;
                int y = 0;

                BitmapData bitmapData = binarizedBitmap.LockBits(bitmapBounds, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                int bitmapWidth = bitmapData.Width;
                int bitmapHeight = bitmapData.Height;
                int bitmapStride = bitmapData.Stride;

                // Every match found so far; it is passed to each callback and becomes the result.
                List<BitmapMatch<T>> stepMatches = new List<BitmapMatch<T>>();

                // Next template to try at the current position; it is kept between steps so the
                // search can resume with later templates at the same spot.
                int templateIndex = 0;
                int templateCount = templates.Count;

                byte* bitmapPtr = (byte*)bitmapData.Scan0;

                while (x < bitmapWidth)
                {
                    // Stays -1 when no template is tried; after the loops, 0 or more means a match
                    // and a negative value means none.
                    int missablePoints = -1;

                    // Rows are tried top to bottom within the column, with every template tried at
                    // a row before moving down.
                    while (y < bitmapHeight)
                    {
                        while (templateIndex < templateCount)
                        {
                            BitmapTemplate<T> template = templates.ElementAt(templateIndex);
                            // Remaining failures this template may still absorb.
                            missablePoints = template.MissablePointsCount;

                            foreach (Point point in template.Points)
                            {
                                int stepX = x + point.X;
                                int stepY = y + point.Y;

                                // A template point is met only inside the image and where all
                                // three bytes are 0; a point past the right or bottom edge counts
                                // as a failure.
                                if (stepX < bitmapWidth && stepY < bitmapHeight)
                                {
                                    int index = stepY * bitmapStride + stepX * 3;

                                    if (bitmapPtr[index++] == 0)
                                    {
                                        if (bitmapPtr[index++] == 0 && bitmapPtr[index] == 0)
                                        {
                                            continue;
                                        }
                                    }
                                }

                                // Example: with MissablePointsCount 4, four failed points leave 0
                                // and the template still matches; a fifth makes -1 and stops the
                                // check.
                                if (--missablePoints < 0)
                                {
                                    break;
                                }
                            }

                            // The first template that fits wins, and the loops exit with
                            // templateIndex and y left on the match.
                            if (missablePoints >= 0)
                            {
                                break;
                            }

                            templateIndex++;
                        }

                        if (missablePoints >= 0)
                        {
                            break;
                        }

                        // No template fits at this row, so the list starts again on the next row.
                        templateIndex = 0;

                        y++;
                    }

                    // Without a match, y has run to bitmapHeight, so the reported position lies
                    // one row below the image.
                    Point matchPosition = new Point(x, y);

                    if (missablePoints >= 0)
                    {
                        stepMatches.Add(new BitmapMatch<T>(matchPosition, templates.ElementAt(templateIndex)));
                    }

                    // The callback gets the source bitmap, not the binarized copy.
                    Point nextPoint = callback(bitmap, stepMatches, missablePoints >= 0, matchPosition);

                    // Same column returned: the search resumes at the same row with the next
                    // template, so a later template can also match there; the returned Y is
                    // ignored.
                    if (nextPoint.X == x)
                    {
                        templateIndex++;
                        continue;
                    }
                    else
                    {
                        // Other column: jump to the returned point and try the templates from the
                        // first.
                        x = nextPoint.X;
                        y = nextPoint.Y;
                        templateIndex = 0;
                    }
                }

                binarizedBitmap.UnlockBits(bitmapData);

                // Values come in the order the matches were found.
                return stepMatches.Select(t => t.Template.Value).ToList();
            }
        }

        /// <summary>
        /// Copy the bitmap to a new one of the same size in the given pixel format
        /// </summary>
        /// <param name="bitmap"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static Bitmap Reformat(this Bitmap bitmap, PixelFormat format)
        {
            // Drawing between rectangles of equal pixel size copies the image one to one, while
            // the target bitmap's format does the conversion.
            Bitmap reformattedBitmap = new Bitmap(bitmap.Width, bitmap.Height, format);

            using (Graphics graphics = Graphics.FromImage(reformattedBitmap))
            {
                graphics.DrawImage(bitmap, reformattedBitmap.GetBounds(), bitmap.GetBounds(), GraphicsUnit.Pixel);
            }

            return reformattedBitmap;
        }

        /// <summary>
        /// New 24bpp bitmap, black (0, 0, 0) where a pixel is darker than the threshold and white
        /// (255, 255, 255) elsewhere
        /// </summary>
        /// <param name="bitmap"></param>
        /// <param name="threshold">binarization threshold (0 - 255)</param>
        /// <returns></returns>
        public static unsafe Bitmap Binarizate(this Bitmap bitmap, byte threshold)
        {
            // Works on a 24bpp copy, so the input stays unchanged and each pixel is exactly 3
            // bytes.
            Bitmap binarizedBitmap = bitmap.Reformat(PixelFormat.Format24bppRgb);
            BitmapData bitmapData = binarizedBitmap.LockBits(binarizedBitmap.GetBounds(), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            byte* bitmapPtr = (byte*)bitmapData.Scan0;

            for (int y = 0; y < bitmapData.Height; y++)
            {
                for (int x = 0; x < bitmapData.Width; x++)
                {
                    int index = y * bitmapData.Stride + x * 3;

                    // The brightness of a pixel is the mean of its three channels.
                    byte value = (bitmapPtr[index] + bitmapPtr[index + 1] + bitmapPtr[index + 2]) / 3 < threshold ? (byte)0 : (byte)255;

                    // The sum is computed as int, so it reaches at most 765 without overflow.
                    // Example: bytes (100, 120, 140) give mean 120, which turns black with
                    // threshold 128 but stays white with threshold 120, since the test is strict.
                    // Threshold 0 makes every pixel white.
                    bitmapPtr[index] = bitmapPtr[index + 1] = bitmapPtr[index + 2] = value;
                }
            }

            binarizedBitmap.UnlockBits(bitmapData);
            return binarizedBitmap;
        }

        /// <summary>
        /// Bounds of the whole bitmap
        /// </summary>
        /// <param name="bitmap"></param>
        /// <returns></returns>
        public static Rectangle GetBounds(this Bitmap bitmap)
        {
            return new Rectangle(0, 0, bitmap.Width, bitmap.Height);
        }

        /// <summary>
        /// Smallest rectangle that holds every point
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        public static Rectangle GetBounds(this IEnumerable<Point> points)
        {
            // Right and bottom are exclusive, hence the +1: the single point (4, 7) gives a 1x1
            // rectangle at (4, 7). Min throws on an empty sequence.
            return Rectangle.FromLTRB(points.Min(t => t.X), points.Min(t => t.Y), points.Max(t => t.X) + 1, points.Max(t => t.Y) + 1);
        }
    }
}
