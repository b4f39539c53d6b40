/*
 * Applies a watermark to an uploaded image using settings stored on the site's record. Both
 * methods load the website row whose id is siteid and split its watersetting column on '|',
 * reading fixed positions: 0 width, 1 height, 2 mark type, 4 text, 5 font size, 7 font family and
 * 8 watermark image path. buildimage draws white, bold, shadowed text through WaterMark, while
 * buildimage2 passes the text, image path and type to WaterMark2, anchored at the lower right. In
 * both, sfile is the source image and waterfile is the output path.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;



using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using ObneLin.FrameWork.Common;
using ObneLin.CMS.SqlServerTask;
namespace ObneLin.CMS.Web.Admin
{
   public class PhotoImages
    {
       /// <summary>
       /// 图片水印
       /// </summary>
		 public void buildimage(string sfile, string siteid, string waterfile)
        {
            st_WebSite cmsweb = new st_WebSite();
			DataSet dsweb = cmsweb.GetList("id=" + siteid);
            // Needs a website row for siteid; if there is none, Rows[0] throws.
            DataRow drweb = dsweb.Tables[0].Rows[0];
			FrameWork.Common.WaterMark watermark = new FrameWork.Common.WaterMark();
			watermark.BackgroundImage = sfile;
			watermark.FontFamily = drweb["watersetting"].ToString().Split('|')[7];
			watermark.FontSize = Convert.ToInt32(drweb["watersetting"].ToString().Split('|')[5]);
			// Stored CR LF pairs are turned into single LF line breaks, so multi-line watermark
			// text keeps its lines.
			watermark.Text = drweb["watersetting"].ToString().Split('|')[4].Replace(Char.ConvertFromUtf32(13) + Char.ConvertFromUtf32(10), "\n");
			watermark.Width = Convert.ToInt32(drweb["watersetting"].ToString().Split('|')[0]);
			watermark.Height = Convert.ToInt32(drweb["watersetting"].ToString().Split('|')[1]);
			watermark.Adaptable = true;
			watermark.Alpha = 70;
			watermark.FontStyle = System.Drawing.FontStyle.Bold;
			watermark.Shadow = true;
			watermark.Top = 0;
			watermark.Left = 10;
			watermark.Red = 255;
			watermark.Green = 255;
			watermark.Blue = 255;
			watermark.BgColor = Color.Transparent;
			watermark.ResultImage = waterfile;
			// The boolean result of Create is not acted on, so a failed create does not reach the
			// caller.
			if (watermark.Create())
			{
			}
        }
       /// <summary>
       /// 生成图片水印
       /// </summary>
        public void buildimage2(string sfile, string siteid, string waterfile)
        {
            // Any error is rethrown as a plain Exception carrying only the message, so callers
            // lose the original exception type and stack trace.
            try {
                ObneLin.CMS.SqlServerTask.st_WebSite cmsweb = new ObneLin.CMS.SqlServerTask.st_WebSite();
                DataSet dsweb = cmsweb.GetList("id=" + siteid);
                DataRow drweb = dsweb.Tables[0].Rows[0];
                FrameWork.Common.WaterMark2 watermark = new FrameWork.Common.WaterMark2();
                watermark.FontSize = Convert.ToInt32(drweb["watersetting"].ToString().Split('|')[5]);
                watermark.OutPutPath = waterfile;
                watermark.PathOfUploadImage = sfile;
                watermark.FontFamily = drweb["watersetting"].ToString().Split('|')[7];
                watermark.PathOfWatermarkImage = drweb["watersetting"].ToString().Split('|')[8];
                watermark.StringOfMark = drweb["watersetting"].ToString().Split('|')[4].Replace(Char.ConvertFromUtf32(13) + Char.ConvertFromUtf32(10), "\n");
                // Position 2 selects the mark type for WaterMark2. buildimage does not read this
                // position.
                watermark.TypeOfMark = drweb["watersetting"].ToString().Split('|')[2];
                watermark.WatermarkPosition = WatermarkPosition.RightDown;
                if (watermark.CreatWaterMark())
                {
                }
            }
            catch (Exception ex)
            { throw new Exception(ex.Message); }
        }




    }
}
