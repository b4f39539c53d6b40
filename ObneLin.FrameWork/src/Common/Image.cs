/*
 * Makes resized copies of images on disk and holds the load and save helpers that the watermark
 * classes also use. The class name hides System.Drawing.Image, which is why that type is written
 * in full.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace ObneLin.FrameWork.Common
{
    /// <summary>
    /// 图片处理: 生成缩略图
    /// </summary>
    public static class Image
    {
        /// <summary>
        /// 打开图片; 路径中的 "\" 按 "/" 处理, 不锁定文件
        /// </summary>
        internal static System.Drawing.Image Load(string path)
        {
            using (FileStream fs = new FileStream(path.Replace('\\', '/'), FileMode.Open, FileAccess.Read))
            using (System.Drawing.Image img = System.Drawing.Image.FromStream(fs))
            {
                // Copying into a new Bitmap lets the stream and the source image close here, so
                // the file is not held open and may later be overwritten.
                return new Bitmap(img);
            }
        }

        /// <summary>
        /// 按扩展名保存图片
        /// </summary>
        internal static void Save(System.Drawing.Image img, string path)
        {
            path = path.Replace('\\', '/');
            string ext = Path.GetExtension(path).ToLower();
            // Any extension other than .png, .gif or .bmp, including .jpg, .jpeg or none at all,
            // is saved as JPEG.
            ImageFormat format = ext == ".png" ? ImageFormat.Png : ext == ".gif" ? ImageFormat.Gif : ext == ".bmp" ? ImageFormat.Bmp : ImageFormat.Jpeg;
            img.Save(path, format);
        }

        /// <summary>
        /// 生成缩略图. mode: "W" 指定宽, 高按比例; "H" 指定高, 宽按比例; 其他为指定宽高
        /// </summary>
        public static void MakeThumbnail(string originalImagePath, string thumbnailPath, int width, int height, string mode)
        {
            using (System.Drawing.Image original = Load(originalImagePath))
            {
                int towidth = width;
                int toheight = height;
                // An 800x600 source with mode W and width 200 gets height 600*200/800 = 150, with
                // integer division truncating. Any other mode stretches to width x height whatever
                // the ratio.
                if (mode == "W")
                    toheight = original.Height * width / original.Width;
                else if (mode == "H")
                    towidth = original.Width * height / original.Height;
                // Max keeps the bitmap at least 1x1 when a very flat or narrow source truncates
                // one side to zero.
                using (Bitmap bitmap = new Bitmap(Math.Max(towidth, 1), Math.Max(toheight, 1)))
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    // The white fill shows through the transparent parts of the source.
                    g.Clear(Color.White);
                    g.DrawImage(original, new Rectangle(0, 0, bitmap.Width, bitmap.Height), new Rectangle(0, 0, original.Width, original.Height), GraphicsUnit.Pixel);
                    Save(bitmap, thumbnailPath);
                }
            }
        }
    }
}
