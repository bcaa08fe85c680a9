/*
 * Shrinks an image to fit a bounding box while keeping its aspect ratio, then re-encodes it as
 * JPEG at a chosen quality. It returns a new image that is decoded from an in-memory JPEG stream.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace exhaustDetect
{
    /// <summary>
    /// 图片处理
    /// </summary>
    public static class ImageProcess
    {
        /// <summary>
        /// 把图片按原比例缩小到不超过targetwidth×targetheight，并按JPEG质量quality（0-100）重新压缩；
        /// 原图不超过目标大小时只重新压缩
        /// </summary>
        public static Image zoomauto(Image initimage, double targetwidth, double targetheight, int quality)
        {
            // The scale is capped at 1, so images are never enlarged. Example: 1600×1200 into
            // 800×800 gives min(0.5, 0.667) = 0.5, so the result is 800×600.
            double scale = Math.Min(1.0, Math.Min(targetwidth / initimage.Width, targetheight / initimage.Height));
            // The cast truncates the size, and Math.Max keeps each side at least 1 pixel, which
            // Bitmap requires.
            int width = Math.Max(1, (int)(initimage.Width * scale));
            int height = Math.Max(1, (int)(initimage.Height * scale));
            using (Bitmap newimage = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(newimage))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    // The white fill sits under any transparent areas, because JPEG has no alpha
                    // channel.
                    g.Clear(Color.White);
                    g.DrawImage(initimage, new Rectangle(0, 0, width, height), new Rectangle(0, 0, initimage.Width, initimage.Height), GraphicsUnit.Pixel);
                }
                ImageCodecInfo jpeg = null;
                foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
                    if (codec.FormatID == ImageFormat.Jpeg.Guid) jpeg = codec;
                EncoderParameters ep = new EncoderParameters(1);
                ep.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
                MemoryStream ms = new MemoryStream();
                newimage.Save(ms, jpeg, ep);
                ms.Position = 0;
                // ms is not disposed. GDI+ needs the source stream to stay open for as long as the
                // returned image is in use.
                return Image.FromStream(ms);
            }
        }
    }
}
