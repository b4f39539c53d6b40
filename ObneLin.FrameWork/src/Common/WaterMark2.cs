/*
 * Stamps either a logo image or bold white text near the bottom-right corner of an uploaded image
 * and saves the result to OutPutPath. TypeOfMark "1" picks the logo from PathOfWatermarkImage; any
 * other value, including the default "0", draws StringOfMark. CreatWaterMark returns false instead
 * of throwing on any failure.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Web;

namespace ObneLin.FrameWork.Common
{
    /// <summary>
    /// 水印位置
    /// </summary>
    public enum WatermarkPosition
    {
        RightDown
    }

    /// <summary>
    /// 文字或图片水印: TypeOfMark 为 "1" 时用 PathOfWatermarkImage 的图片, 否则写 StringOfMark
    /// </summary>
    public class WaterMark2
    {
        public string PathOfUploadImage { get; set; }
        public string OutPutPath { get; set; }
        public string TypeOfMark { get; set; }
        public string StringOfMark { get; set; }
        public string FontFamily { get; set; }
        public int FontSize { get; set; }
        /// <summary>图片水印的路径, 相对站点根或物理路径</summary>
        public string PathOfWatermarkImage { get; set; }
        public WatermarkPosition WatermarkPosition { get; set; }

        public WaterMark2()
        {
            FontFamily = "Arial";
            FontSize = 14;
            TypeOfMark = "0";
            WatermarkPosition = WatermarkPosition.RightDown;
        }

        public bool CreatWaterMark()
        {
            try
            {
                using (System.Drawing.Image img = Image.Load(PathOfUploadImage))
                using (Graphics g = Graphics.FromImage(img))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    const int margin = 10;
                    if (TypeOfMark == "1")
                    {
                        string mark = PathOfWatermarkImage.Replace('\\', '/');
                        // A path that is not rooted, such as images/logo.png, is mapped under the
                        // site root during a request. A rooted path, or any path used outside a
                        // request, is taken as given.
                        if (!Path.IsPathRooted(mark) && HttpContext.Current != null)
                            mark = HttpContext.Current.Server.MapPath("~/" + mark.TrimStart('/'));
                        using (System.Drawing.Image logo = Image.Load(mark))
                        {
                            // The logo keeps its own size and sits 10 pixels from the right and
                            // bottom edges: a 120-wide logo on a 300-wide image starts at x = 170.
                            // A logo wider than that space starts at 0 and is cut off.
                            g.DrawImage(logo, Math.Max(0, img.Width - logo.Width - margin), Math.Max(0, img.Height - logo.Height - margin), logo.Width, logo.Height);
                        }
                    }
                    else
                    {
                        // A FontSize of zero or less falls back to 14 pixels.
                        using (Font font = new Font(FontFamily, FontSize > 0 ? FontSize : 14, FontStyle.Bold, GraphicsUnit.Pixel))
                        {
                            SizeF size = g.MeasureString(StringOfMark, font);
                            float x = Math.Max(0, img.Width - size.Width - margin);
                            float y = Math.Max(0, img.Height - size.Height - margin);
                            // A half-transparent black copy, one pixel down and to the right, is
                            // drawn first as a shadow; the white text at alpha 200 then goes on
                            // top.
                            using (Brush shadow = new SolidBrush(Color.FromArgb(128, 0, 0, 0)))
                                g.DrawString(StringOfMark, font, shadow, x + 1, y + 1);
                            using (Brush brush = new SolidBrush(Color.FromArgb(200, 255, 255, 255)))
                                g.DrawString(StringOfMark, font, brush, x, y);
                        }
                    }
                    Image.Save(img, OutPutPath);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
