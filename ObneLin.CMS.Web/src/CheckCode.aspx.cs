/*
 * Creates the code the login pages check: each request draws a new number, replaces
 * Session["CheckCode"] with it and returns only a PNG of that number, marked no-store.
 * login.aspx.cs compares the submitted code with this session value.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web.UI;

namespace ObneLin.CMS.Web
{
    /// <summary>
    /// 验证码: 随机 4 位数字存入 Session["CheckCode"], 输出为图片
    /// </summary>
    public class CheckCode : Page
    {
        private static readonly Random random = new Random();

        protected void Page_Load(object sender, EventArgs e)
        {
            string code;
            // The Random instance is static and shared by every request, and Random is not
            // thread-safe, so each draw is serialized under a lock on it.
            lock (random)
            {
                // The upper bound of Next is exclusive, so the value is 1000 to 9999 and always
                // has exactly four digits.
                code = random.Next(1000, 10000).ToString();
            }
            Session["CheckCode"] = code;
            using (Bitmap image = new Bitmap(100, 40))
            using (Graphics g = Graphics.FromImage(image))
            using (Font font = new Font(FontFamily.GenericSansSerif, 22, FontStyle.Bold, GraphicsUnit.Pixel))
            using (MemoryStream ms = new MemoryStream())
            {
                g.Clear(Color.White);
                g.DrawString(code, font, Brushes.Black, 12, 6);
                image.Save(ms, ImageFormat.Png);
                // Clearing first drops any buffered page output, so the body holds only the PNG
                // bytes. SetNoStore stops a stored image from showing a code other than the one
                // now in the session.
                Response.ClearContent();
                Response.ContentType = "image/png";
                Response.Cache.SetNoStore();
                Response.BinaryWrite(ms.ToArray());
                // Ends the request here, so no page rendering follows the image bytes.
                Response.End();
            }
        }
    }
}
