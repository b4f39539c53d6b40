/*
 * Writes a line of text onto an image file and saves the result to ResultImage. A background box,
 * a drop shadow and fitting to the image are optional. Create returns false on any exception
 * instead of throwing, for example for a missing file or a colour value outside 0 to 255.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ObneLin.FrameWork.Common
{
    /// <summary>
    /// 文字水印: 在 BackgroundImage 上写 Text, 存为 ResultImage
    /// </summary>
    public class WaterMark
    {
        public string BackgroundImage { get; set; }
        public string ResultImage { get; set; }
        public string Text { get; set; }
        public string FontFamily { get; set; }
        public int FontSize { get; set; }
        public FontStyle FontStyle { get; set; }
        /// <summary>文字透明度 0-255</summary>
        public int Alpha { get; set; }
        public int Red { get; set; }
        public int Green { get; set; }
        public int Blue { get; set; }
        /// <summary>文字区的背景色</summary>
        public Color BgColor { get; set; }
        /// <summary>文字区的左上角与大小</summary>
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        /// <summary>文字区超出图片时移回图片内, 文字过大时缩小字号</summary>
        public bool Adaptable { get; set; }
        /// <summary>文字带阴影</summary>
        public bool Shadow { get; set; }

        public WaterMark()
        {
            FontFamily = "Arial";
            FontSize = 12;
            Alpha = 255;
            BgColor = Color.Transparent;
        }

        public bool Create()
        {
            try
            {
                // Load copies the file into memory, so ResultImage may name the same file as
                // BackgroundImage.
                using (System.Drawing.Image img = Image.Load(BackgroundImage))
                using (Graphics g = Graphics.FromImage(img))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    int left = Left, top = Top, width = Width, height = Height;
                    float size = FontSize;
                    Font font = new Font(FontFamily, size, FontStyle, GraphicsUnit.Pixel);
                    if (Adaptable)
                    {
                        SizeF text = g.MeasureString(Text, font);
                        // The font shrinks in 2-pixel steps while the text is wider or taller than
                        // the whole image and the size is above 6. Starting from 12, it tries 10,
                        // 8 and 6, then stops at 6 even if the text still does not fit.
                        while (size > 6 && (text.Width > img.Width || text.Height > img.Height))
                        {
                            font.Dispose();
                            size -= 2;
                            font = new Font(FontFamily, size, FontStyle, GraphicsUnit.Pixel);
                            text = g.MeasureString(Text, font);
                        }
                        // The box grows to the measured text but never past the image: Width 50
                        // with text 120 wide on a 100-pixel image gives 100.
                        width = Math.Min(Math.Max(width, (int)text.Width), img.Width);
                        height = Math.Min(Math.Max(height, (int)text.Height), img.Height);
                        // The corner is pulled back so the box ends inside the image: Left 350
                        // with a 100-wide box on a 400-wide image becomes 300.
                        left = Math.Max(0, Math.Min(left, img.Width - width));
                        top = Math.Max(0, Math.Min(top, img.Height - height));
                    }
                    RectangleF box = new RectangleF(left, top, width, height);
                    // The default transparent BgColor has alpha 0, so no background is painted.
                    if (BgColor.A > 0)
                    {
                        using (Brush bg = new SolidBrush(BgColor)) g.FillRectangle(bg, box);
                    }
                    if (Shadow)
                    {
                        // The shadow is drawn first, one pixel down and to the right, in black at
                        // half the text alpha, so the coloured text lands on top of it.
                        using (Brush shadow = new SolidBrush(Color.FromArgb(Alpha / 2, 0, 0, 0)))
                            g.DrawString(Text, font, shadow, new RectangleF(left + 1, top + 1, width, height));
                    }
                    using (Brush brush = new SolidBrush(Color.FromArgb(Alpha, Red, Green, Blue)))
                        g.DrawString(Text, font, brush, box);
                    font.Dispose();
                    Image.Save(img, ResultImage);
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
