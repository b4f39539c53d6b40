using System;
using System.Collections.Generic;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Wuqi.Webdiyer;
using log4net;
using ObneLin.FrameWork.Common;
using ObneLin.CMS.Template;
namespace ObneLin.CMS.Web.Admin
{
    /// <summary>
    /// Builds the static home page, list pages and content pages for a chosen date.
    /// </summary>
    public class BuildHtml : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form2;
        protected System.Web.UI.WebControls.DropDownList ddlyear;
        protected System.Web.UI.WebControls.DropDownList ddlmonth;
        protected System.Web.UI.WebControls.DropDownList ddlday;
        protected System.Web.UI.WebControls.Button btbuildDate;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.ListBox lbClassID;
        protected System.Web.UI.WebControls.Button btAll;
        protected System.Web.UI.WebControls.Button btSel;
        protected System.Web.UI.WebControls.Button btArticle;
        protected System.Web.UI.WebControls.Label labinfo;

        ObneLin.CMS.SqlServerTask.st_class  dal = new ObneLin.CMS.SqlServerTask.st_class ();
        ILog logger = LogManager.GetLogger("loginfo");
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                BindClass();
                BindDate();
            }

        }
        private void BindDate()
        {
            List<int> lt = new List<int>();
            // Lists the years from 2001 through the current one.
            for (int i = 2001; i <= DateTime.Now.Year; i++)
            {
                lt.Add(i);
            }
            ddlyear.DataSource = lt;
            ddlyear.DataBind();


            lt.Clear();
            for (int i = 1; i <= 12; i++)
            {
                lt.Add(i);
            }
            ddlmonth.DataSource = lt;
            ddlmonth.DataBind();


            lt.Clear();
            // Every month offers days 1–31, so an impossible date such as 2-31 only fails later,
            // in Convert.ToDateTime.
            for (int i = 1; i <= 31; i++)
            {
                lt.Add(i);
            }
            ddlday.DataSource = lt;
            ddlday.DataBind();

            lt.Clear();

            ddlyear.SelectedValue = DateTime.Now.Year.ToString();
            ddlmonth.SelectedValue = DateTime.Now.Month.ToString();
            ddlday.SelectedValue = DateTime.Now.Day.ToString();

        }
        private void BindClass()
        {
            DataTable dt = dal.BindClassToDropList("1");
            FrameWork.Common.Controls.BindCtrl("classid", "classname", dt, lbClassID);
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            //生成首页静态页面
            string sitedir = System.Configuration.ConfigurationManager.AppSettings["sitedir"].ToString();
            // The home template is BasePath/{sitedir}/templates/index.html, and the output is
            // index.html one folder above this page.
            string tempname =ObneLin.CMS.Config.SysConfig.BasePath  + "/" + sitedir.ToString() + "/templates/index.html";
            string tempfilename = Server.MapPath(tempname);
            try
            { 
                string filename = Server.MapPath("../index.html");
                string content = MyFile.ReadFile(tempfilename);
                content = Engine.replaceIndex(content);
                // When WriteFile returns false, no message is shown.
                if (MyFile.WriteFile(filename, content))
                {
                    message.Show(this, "首页生成成功！");
                }
            }
            catch(Exception vce)
            { message.Show(this, "首页生成失败，原因" + vce.Message);}

        }
        protected void btAll_Click(object sender, EventArgs e)
        {
            try
            {             
               
                Engine.BuildListHtml(500);
                 FrameWork.Common.message.Show(this, "栏目页全部生成成功！");
            }
            catch(Exception vce)
            { FrameWork.Common.message.Show(this, "栏目页全部生成失败，原因" + vce.Message);}
           
        }

        protected void btSel_Click(object sender, EventArgs e)
        {
            // Only "no selection" (-1) is rejected, so every class in the list, including the
            // first, can be built.
            if (lbClassID.SelectedIndex <= -1)
            {
                FrameWork.Common.message.Show(this, "请选择一个栏目！");
                return;
            }
            string classid = lbClassID.SelectedValue;
            try
            {
                Engine.BuildListHtml(classid, 100);                
                FrameWork.Common.message.Show(this, "栏目页生成成功！");
            }
            catch(Exception vce)
            { FrameWork.Common.message.Show(this, "栏目页生成失败，原因是" + vce.Message);}
           

        }

        protected void btArticle_Click(object sender, EventArgs e)
        {
            if (lbClassID.SelectedIndex <= -1)
            {
                FrameWork.Common.message.Show(this, "请选择一个栏目！");
                return;
            }
            string classid = lbClassID.SelectedValue;
            try
            {
                Engine.BuildListHtml(classid, 100);
                FrameWork.Common.message.Show(this, "栏目页生成成功！");
            }
            catch(Exception vce)
            { FrameWork.Common.message.Show(this, "栏目页生成失败，原因是" + vce.Message);}
        }


        protected void btbuildDate_Click(object sender, EventArgs e)
        {
            try
            {
                // Builds a "yyyy-M-d" string, parsed with the current culture; a day that does not
                // exist in that month throws and is reported below.
                DateTime date = Convert.ToDateTime(ddlyear.SelectedValue + "-" + ddlmonth.SelectedValue + "-" + ddlday.SelectedValue);
                // Generates content pages for the chosen date, with limit argument 500.
                Engine.BuildContentHtml(date, 500);              
                FrameWork.Common.message.Show(this, "内容页生成成功！");
            }
            catch(Exception vce)
            { FrameWork.Common.message.Show(this, "内容页生成失败，原因是" + vce.Message); }
           
        }






    }
}
