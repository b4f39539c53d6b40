/*
 * Sample page that runs only when a stra request value is given: it draws that text in bold
 * 32-point type with a shadow onto images/gd0.jpg under the application root, and saves the result
 * as images/w_gd.jpg, replacing that file on each such request.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Drawing;
using System.Drawing.Imaging;

using ObneLin.FrameWork.Common;

namespace ObneLin.CMS.Web.sample
{
    public partial class zqzf : System.Web.UI.Page
    {
        public string stra = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request["stra"] != null)
            {
                stra = Request["stra"].ToString();
                string basepath;
                basepath = System.Web.HttpContext.Current.Server.MapPath(System.Web.HttpContext.Current.Request.ApplicationPath);

                #region MyRegion
                WaterMark wm2 = new WaterMark();
                wm2.BackgroundImage = basepath + @"/images/gd0.jpg";
                wm2.FontFamily = "黑体";
                wm2.FontSize = 32;
                wm2.Text = stra;
                wm2.Width = 140;
                wm2.Height = 120;
                wm2.Adaptable = true;
                wm2.Alpha = 255;
                wm2.FontStyle = FontStyle.Bold;
                wm2.Shadow = true;
                wm2.Top = 160;
                wm2.Left = 150;

                // Red, green and blue all at zero give black text, and Alpha 255 makes it fully
                // opaque.
                wm2.Red = 0;
                wm2.Green = 0;
                wm2.Blue = 0;

                wm2.BgColor = Color.Transparent;
                wm2.ResultImage = basepath + @"/images/w_gd.jpg";
                wm2.Create();
                #endregion
            }
        }
    }
}
