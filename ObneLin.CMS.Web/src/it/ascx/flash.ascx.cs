/*
 * User control that builds slideshow data. It reads checked articles flagged for flash display,
 * optionally of one class, and keeps at most five of their titles, article links and image paths
 * in three pipe-separated public fields for the markup. Width and Height give the image size, and
 * the player height adds the text strip below it. All fields are filled during Page_Load.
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

namespace ObneLin.CMS.Web.it.ascx
{
    public partial class flash : System.Web.UI.UserControl
    {

        public string texts = "";
        public string links = "";
        public string pics = "";

        public string basepath = "";//首页地址

        public int width = 0;
        public int height = 0;
        public string classid = "";


        public int interval_time = 5; //自动轮换时间(单位:秒) 

        public int focus_width = 0;//动画显示宽度默认为单幅图片宽，可按实际需要调整动画显示宽度，此值小于或等于每幅图片宽度135*图片数
        public int focus_height = 0;
        public int text_height = 20;  //文字高度 只有在显示按钮栏 / 或者显示文字的时候此值才有效!

        public string text_align = "center";  //按钮文字对齐方式，当前支持左右居中}

        public int swf_height = 0;

        public int Width
        {
            set { width = value; }
            get { return width; }
        }
        public int Height
        {
            set { height = value; }
            get { return height; }
        }
        public string ClassId
        {
            set { classid = value; }
            get { return classid; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            focus_width = width;
            focus_height = height;
            // For example, Height 150 plus the default text_height of 20 gives a player 170 high.
            swf_height = focus_height + text_height;

            //取得虚拟路径
            basepath = SysConfig.BasePath;



            st_article dal = new st_article();


            string where = "flash=1 and ischeck=1 ";
            if (classid != "")
            {
                where = where + " and classid= " + classid;
            }



            // GetList gets no row limit here. The loop below stops after five rows instead.
            DataSet ds = dal.GetList(where);

            if (ds.Tables[0].Rows.Count > 0)
            {
                // Rows are read forward but each one is prepended, so the strings come out in
                // reverse row order. Rows A, B, C give "C|B|A|".
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    texts = ds.Tables[0].Rows[i]["title"].ToString() + "|" + texts;
                    links = "showarticle.aspx?id=" + ds.Tables[0].Rows[i]["id"].ToString() + "|" + links;
                    pics = ds.Tables[0].Rows[i]["imgfile"].ToString() + "|" + pics;
                    // The loop stops after index 4, the fifth row, so at most five entries are
                    // built however many rows come back.
                    if (i == 4)
                    {
                        break;
                    }
                }
                // This removes the trailing '|' left by the last prepend. It is reached only when
                // at least one row was added.
                texts = texts.Substring(0, texts.Length - 1);
                links = links.Substring(0, links.Length - 1);
                pics = pics.Substring(0, pics.Length - 1);

            }




        }
    }
}
