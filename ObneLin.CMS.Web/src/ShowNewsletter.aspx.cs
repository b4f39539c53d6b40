/*
 * Public page that, on first load only, puts the shownewsletter.ascx control from the sitedir
 * folder into phtemplate and copies SysConfig.BasePath into the public basepath field.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ObneLin.CMS.Config;

namespace ObneLin.CMS.Web
{
    public partial class ShowNewsletter:System.Web.UI.Page
    {
        /// <summary>
        /// Stays empty on postbacks, because it is set only on first load.
        /// </summary>
        public string basepath = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                basepath = SysConfig.BasePath;
                #region 处理
                string dir = ConfigurationManager.AppSettings["sitedir"].ToString();
                string CmsSkin_DefSkin = "~/" + dir + "/ascx/shownewsletter.ascx";
                // The control is added only when the request is not a postback, so the placeholder
                // is empty on postbacks.
                Control ctrlHeader = Page.LoadControl(CmsSkin_DefSkin);
                phtemplate.Controls.Add(ctrlHeader);
                #endregion
            }
        }
    }
}
