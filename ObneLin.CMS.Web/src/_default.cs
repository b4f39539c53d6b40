/*
 * Builds the home page by loading index.ascx from the folder named by the sitepath setting into
 * the phtemplate placeholder. This happens on the first request only; on a postback the
 * placeholder stays empty and basepath keeps its empty value.
 */
using System;
using System.Configuration;
using System.Web;
using ObneLin.FrameWork.Common;
using ObneLin.CMS.Config;
using ObneLin.CMS.BLL;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace ObneLin.CMS.Web
{
    public partial class _default : System.Web.UI.Page
    {
        public string basepath = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack) 
            {
                this.basepath = SysConfig.BasePath;
                string templatepath = ConfigurationManager.AppSettings["sitepath"].ToString();
                string path = "~/" + templatepath + "/ascx/index.ascx";
                Control ctl = this.Page.LoadControl(path);
                this.phtemplate.Controls.Add(ctl);
            }
        }


    }
}
