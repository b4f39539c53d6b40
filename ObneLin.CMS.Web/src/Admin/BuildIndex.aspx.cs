/*
 * Regenerates the site's static home page when the button is clicked. It reads the index template
 * from the site folder named by the sitedir app setting, runs the text through the engine's index
 * replacement, and writes the result to index.html one folder above this page.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ObneLin.CMS.SqlServerTask;
using System.Configuration;
using ObneLin.CMS.Template;
using ObneLin.CMS.Config;
using ObneLin.CMS.BLL.Page;
using ObneLin.FrameWork.Common;

namespace ObneLin.CMS.Web.Admin
{
    public partial class BuildIndex : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // The sitedir setting must exist: a missing key returns null, and ToString throws
            // before any file is read.
            string sitedir =
                System.Configuration.
                        ConfigurationManager.AppSettings["sitedir"].ToString();


            // For example, a BasePath of "/cms" and a sitedir of "main" give
            // "/cms/Sites/main/templates/index.html", which MapPath then turns into a disk path.
            string url = SysConfig.BasePath+ "/Sites/" + sitedir + "/templates/index.html";


            string tempurlindex = Server.MapPath(url);                  //生成已创建首页模板的路径
            string temp_urlsave = Server.MapPath("../index.html");      //要保存生成的首页模板的路径
            string readcontent;                                         //入每个页面所用的临时字符串变量
            readcontent = MyFile.ReadFile(tempurlindex);                //装入入临时字符串变量
            readcontent = Engine.replaceIndex(readcontent);             //热提交首页模板到替换模块

            if (MyFile.WriteFile(temp_urlsave, readcontent))            //完成输出到指定的路径
            {

            }
        }
    }
}
