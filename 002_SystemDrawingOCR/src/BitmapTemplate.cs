using System;
using System.Drawing.Imaging;
using System.Collections.Generic;

namespace System.Drawing.OCR
{
    /// <summary>
    /// Represets a bitmap template
    /// </summary>
    public class BitmapTemplate<T>
    {
        public Bitmap Bitmap { get; }

        /// <summary>
        /// Width of the bitmap
        /// </summary>
        public int Width { get { return Bitmap.Width; } }

        /// <summary>
        /// Height of the bitmap
        /// </summary>
        public int Height { get { return Bitmap.Height; } }

        /// <summary>
        /// Value that associated with the template
        /// </summary>
        public T Value { get; private set; }

        /// <summary>
        /// Black points on the bitmap
        /// </summary>
        public List<Point> Points { get; private set; }

        /// <summary>
        /// Recognition accuracy
        /// </summary>
        public double Accuracy { get; private set; }

        /// <summary>
        /// Points that allowed to be miss during the recognition
        /// </summary>
        public int MissablePointsCount { get; private set; }

        private BitmapTemplate(Bitmap bitmap, T value, double accuracy, List<Point> points)
        {
            this.Bitmap = bitmap;
            this.Value = value;
            this.Accuracy = accuracy;
            this.Points = points;
            // Floor means at most this many template points may fail; e.g. 40 points at accuracy
            // 0.9 gives floor(4.0) = 4, and accuracy 1 gives 0. The accuracy is taken as decimal,
            // so 1 - 0.9 is exactly 0.1 and not 0.0999... as a double.
            MissablePointsCount = (int)Math.Floor(points.Count * (1 - (decimal)accuracy));
        }

        /// <summary>
        /// Create a binarized template
        /// </summary>
        /// <param name="bitmap">image bitmap</param>
        /// <param name="value">value to associate with the template</param>
        /// <param name="accuracy">template accuracy (0 - 1)</param>
        /// <returns></returns>
        public static unsafe BitmapTemplate<T> Create(Bitmap bitmap, T value, double accuracy)
        {
            List<Point> points = new List<Point>();

            // Only the first byte of each pixel is tested, so a point counts as black when that
            // byte is 0 whatever the other channels hold.
            var bitmapData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadWrite, bitmap.PixelFormat);
            var bitmapPtr = (byte*)bitmapData.Scan0;

            // Bytes per pixel, e.g. 24 bits per pixel gives 3; formats under 8 bits per pixel give
            // 0, so only column 0 would be read.
            var pixel = Image.GetPixelFormatSize(bitmap.PixelFormat) >> 3;

            // Points are collected column by column, top to bottom within each column.
            for (int x = 0; x < bitmapData.Width; x++)
            {
                for (int y = 0; y < bitmapData.Height; y++)
                {
                    if (bitmapPtr[y * bitmapData.Stride + x * pixel] == 0)
                    {
                        points.Add(new Point(x, y));
                    }
                }
            }

            bitmap.UnlockBits(bitmapData);

            return new BitmapTemplate<T>(bitmap, value, accuracy, points);
        }
    }
}
