/*
 * User control that feeds a slideshow. It reads up to five checked articles flagged for flash
 * display, optionally from one class, and leaves their titles, article links and image files in
 * three pipe-separated public fields for the markup to read. The Width and Height properties set
 * the image size. The text strip height is added to give the player height. Everything is filled
 * in Page_Load, so the fields stay empty before then and when no row matches.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Config;
namespace ObneLin.CMS.Web.Sites.sm.ascx
{
    public partial class flash : System.Web.UI.UserControl
    {
        #region  参数

        /// <summary>
        /// texts, links and pics hold one '|'-separated entry per article in the same order, so
        /// entry n of each belongs to the same row.
        /// </summary>
        public string texts = "";
        public string links = "";
        public string pics = "";

        public string basepath = "";

        /// <summary>
        /// 变量
        /// </summary>
        public int width = 0;

        public int height = 0;

        public string classid = "";

        public int interval_time = 5;

        /// <summary>
        /// 图片的宽度和高度
        /// </summary>
        public int focus_width = 0;
        public int focus_height = 0;
        /// <summary>
        /// 文字层的高度
        /// </summary>
        public int text_height = 20;
        public string text_align = "center";


        /// <summary>
        /// Player height, computed in Page_Load as image height plus text_height.
        /// </summary>
        public int swf_height = 0;
        #endregion

        #region 属性


        public int Width
        {
            get
            {
                return width;
            }
            set
            {

                width = value;
            }
        }

        public int Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }

        public string ClassId
        {
            get
            {
                return classid;
            }
            set
            {
                classid = value;
            }
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            focus_width = width;
            focus_height = height;
            // For example, Height 200 with the default text_height of 20 gives 220.
            swf_height = focus_height + text_height;
            
            basepath = SysConfig.BasePath;
            st_article dal = new st_article();

            string strWhere = "flash=1 and ischeck=1 ";
            if (classid != "")
            {
                // Convert.ToInt32 throws FormatException when the class id is not an integer, so a
                // non-numeric ClassId fails the load.
                strWhere += " and classid= " + Convert.ToInt32(classid);
            }
            DataSet ds = dal.GetListByTop(strWhere, 5);




            if (ds.Tables[0].Rows.Count > 0)
            {
                // The loop walks from the last row to the first and prepends each entry, so the
                // result keeps the row order. Rows A, B give "B|" and then "A|B|".
                for (int i = ds.Tables[0].Rows.Count - 1; i >= 0; i--)
                {
                    texts = ds.Tables[0].Rows[i]["title"].ToString() + "|" + texts;
                    links = "showarticle.aspx?id=" + ds.Tables[0].Rows[i]["id"].ToString() + "|" + links;
                    pics = ds.Tables[0].Rows[i]["imgfile"].ToString() + "|" + pics;
                }
                // Each prepend leaves a trailing '|', so one character is cut. This runs only when
                // at least one row was added.
                texts = texts.Substring(0, texts.Length - 1);
                links = links.Substring(0, links.Length - 1);
                pics = pics.Substring(0, pics.Length - 1);

            }
        }
    }
}
