/*
 * Renders a line of text as a PNG image that makes up the whole response. Page_Load reads size,
 * text, font and colours from the query string, each under a long and a one-letter key, and stores
 * them in the fields behind the properties. On a non-postback request it then calls CreateImage,
 * which draws the text as a path stretched to fill the requested width and height and ends the
 * response. ConvertColor turns a colour name, a #hex value or a decimal ARGB integer into a Color.
 */
namespace ObneLin.CMS.Web
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Drawing.Text;
    using System.IO;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class Text2Image : Page
    {
        private Color _backgroundColor = Color.White;
        private Color _fontColor = Color.Black;
        private string _fontName = "宋体";
        /// <summary>
        /// 0x42 is 66 pixels; with the 480 width these are the sizes used when w or h is absent or
        /// not a number.
        /// </summary>
        private int _height = 0x42;
        private string _text = string.Empty;
        private int _width = 480;
        protected HtmlForm form1;

        public void CreateImage(string text, int width, int height, string fontName, Color fontColor, Color backgroundColor)
        {
            Bitmap image = new Bitmap(width, height);
            Graphics graph = Graphics.FromImage(image);
            graph.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graph.CompositingQuality = CompositingQuality.HighQuality;
            graph.SmoothingMode = SmoothingMode.HighQuality;
            graph.TextRenderingHint = TextRenderingHint.AntiAlias;
            graph.Clear(backgroundColor);
            GraphicsPath gPath = new GraphicsPath();
            FontFamily fontFamily = null;
            try
            {
                // FontFamily throws for a font name that is not installed, and the catch falls
                // back to the default font.
                fontFamily = new FontFamily(fontName);
            }
            catch (Exception)
            {
                fontFamily = new FontFamily("宋体");
            }
            StringFormat format = new StringFormat {
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Center
            };
            // The text is first laid out at a fixed 60-unit em size from the origin; the bounds of
            // that path then drive the scaling.
            gPath.AddString(text, fontFamily, 0, 60f, new Point(0, 0), format);
            RectangleF bounds = gPath.GetBounds();
            // X and Y are scaled separately, so the glyphs fill the image exactly without keeping
            // their aspect ratio. Bounds of 300x50 at (5,10) in a 480x66 image give scaleX 1.6 and
            // scaleY 1.32, and the matrix offsets of -8 and -13.2 move the scaled bounds to the
            // top-left corner.
            float scaleX = ((float) width) / bounds.Width;
            float scaleY = ((float) height) / bounds.Height;
            float tranX = bounds.X * scaleX;
            float tranY = bounds.Y * scaleY;
            Matrix matrix = new Matrix(scaleX, 0f, 0f, scaleY, -tranX, -tranY);
            gPath.Transform(matrix);
            Brush textBrush = new SolidBrush(fontColor);
            graph.FillPath(textBrush, gPath);
            if (gPath != null)
            {
                gPath.Dispose();
            }
            // The PNG is buffered in memory and written after any page output is cleared.
            // Response.End stops the page so no form markup follows the image bytes.
            MemoryStream ms = new MemoryStream();
            image.Save(ms, ImageFormat.Png);
            base.Response.ClearContent();
            base.Response.ContentType = "image/Png";
            base.Response.BinaryWrite(ms.ToArray());
            graph.Dispose();
            image.Dispose();
            base.Response.End();
        }

        private Color ConvertColor(string colorString)
        {
            // Names are matched case-insensitively against every KnownColor, so "red" matches Red;
            // FromName then receives the original string.
            foreach (object color in Enum.GetValues(typeof(KnownColor)))
            {
                if (colorString.ToLower() == color.ToString().ToLower())
                {
                    return Color.FromName(colorString);
                }
            }
            if (colorString.StartsWith("#"))
            {
                return ColorTranslator.FromHtml(colorString);
            }
            // A string that is neither a name nor #hex is parsed as a decimal ARGB integer.
            // Failing that, the current _fontColor is returned, which for the background call is
            // the text colour already converted.
            try
            {
                int colorArgb = int.Parse(colorString);
                return Color.FromArgb(colorArgb);
            }
            catch
            {
                return _fontColor;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["w"] != null)
            {
                try
                {
                    // Values above 2000 are clamped to 2000; a value that fails to parse keeps the
                    // default.
                    _width = Math.Min(int.Parse(Request.QueryString["w"].Trim()), 2000);
                }
                catch
                {
                }
            }
            if (Request.QueryString["h"] != null)
            {
                try
                {
                    _height = Math.Min(int.Parse(Request.QueryString["h"].Trim()), 2000);
                }
                catch
                {
                }
            }
            // The long key wins over the short one, here and for font, color and bgcolor.
            if (Request.QueryString["text"] != null)
            {
                _text = Request.QueryString["text"].Trim();
            }
            else if (Request.QueryString["t"] != null)
            {
                _text = Request.QueryString["t"].Trim();
            }
            if (Request.QueryString["font"] != null)
            {
                _fontName = Request.QueryString["font"].Trim();
            }
            else if (Request.QueryString["f"] != null)
            {
                _fontName = Request.QueryString["f"].Trim();
            }
            // The short name 大黑 is mapped to a full installed font family name.
            if (_fontName == "大黑")
            {
                _fontName = "方正大黑简体";
            }
            string color = "Black";
            if (Request.QueryString["color"] != null)
            {
                color = Request.QueryString["color"].Trim();
            }
            else if (Request.QueryString["c"] != null)
            {
                color = Request.QueryString["c"].Trim();
            }
            // A leading underscore stands in for '#', which a URL would treat as a fragment
            // marker, so "_ff0000" becomes "#ff0000".
            if (color.StartsWith("_"))
            {
                color = "#" + color.Remove(0, 1);
            }
            _fontColor = ConvertColor(color);
            string bgcolor = "White";
            if (Request.QueryString["bgcolor"] != null)
            {
                bgcolor = Request.QueryString["bgcolor"].Trim();
            }
            else if (Request.QueryString["b"] != null)
            {
                bgcolor = Request.QueryString["b"].Trim();
            }
            if (bgcolor.StartsWith("_"))
            {
                bgcolor = "#" + bgcolor.Remove(0, 1);
            }
            _backgroundColor = ConvertColor(bgcolor);
            if (!IsPostBack)
            {
                // The properties return the fields filled above.
                CreateImage(Text, Width, Height, FontName, FontColor, BackgroundColor);
            }
        }

        public Color BackgroundColor
        {
            get
            {
                return this._backgroundColor;
            }
            set
            {
                this._backgroundColor = value;
            }
        }

        public Color FontColor
        {
            get
            {
                return this._fontColor;
            }
            set
            {
                this._fontColor = value;
            }
        }

        public string FontName
        {
            get
            {
                return this._fontName;
            }
            set
            {
                this._fontName = value;
            }
        }

        public int Height
        {
            get
            {
                return this._height;
            }
            set
            {
                this._height = value;
            }
        }

        public string Text
        {
            get
            {
                return this._text;
            }
            set
            {
                this._text = value;
            }
        }

        public int Width
        {
            get
            {
                return this._width;
            }
            set
            {
                this._width = value;
            }
        }
    }
}
