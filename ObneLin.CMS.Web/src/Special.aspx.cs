/*
 * Public special page that picks its template by site: on every load it sets basepath from
 * SysConfig.BasePath, reads "sitedir" from appSettings, loads ~/{sitedir}/ascx/Special.ascx as a
 * user control and adds it to phtemplate.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ObneLin.CMS.Config;

namespace ObneLin.CMS.Web
{
    public class Special : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.PlaceHolder phtemplate;

        public string basepath = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            basepath = SysConfig.BasePath;
            //取得专题模板类目录信息
            string sitedir = System.Configuration.ConfigurationManager.AppSettings["sitedir"].ToString();
            string tplfile = "~/" + sitedir + "/ascx/Special.ascx";
            System.Web.UI.Control ctrl = this.Page.LoadControl(tplfile);
            phtemplate.Controls.Add(ctrl);
        }
    }
}
