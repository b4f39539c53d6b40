/*
 * Adds a new channel or edits an existing one, chosen by whether the request carries a channelid.
 * On first load, BindData fills the text boxes from the stored row. On submit, the channel
 * directory is resolved under the configured site folder and rejected if it points outside that
 * folder. When adding, a directory that already exists is also rejected. The directory is then
 * created and the model is saved with Add or Update before redirecting to the list.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ObneLin.CMS.BLL.Page;
using ObneLin.CMS.Model;
using ObneLin.CMS.SqlServerTask;
using ObneLin.FrameWork.Common;

namespace ObneLin.CMS.Web.Admin
{
    public partial class Channel_Add : BasePage
    {
        st_Channel dal = new st_Channel();
        mt_Channel model = new mt_Channel();
        /// <summary>
        /// The sitedir key must exist in appSettings, because ToString on a missing key throws when
        /// the page is constructed.
        /// </summary>
        private string SiteDir = System.Configuration.ConfigurationSettings.AppSettings["sitedir"].ToString();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if(Request["channelid"]!=null)
                {
                    // Runs only on the first request, so a postback keeps what the user typed
                    // instead of reloading the stored values.
                    BindData(Request["channelid"].ToString());
                }
            }
        }
        void BindData(string id)
        {
            int channelId;
            // Only a parsed integer reaches the filter string, so a non-numeric channelid leaves
            // the form empty.
            if (!int.TryParse(id, out channelId))
            {
                return;
            }
            DataSet ds = dal.GetList("channelid=" + channelId);
            if(ds.Tables[0].Rows.Count>0)
            {
                DataRow dr = ds.Tables[0].Rows[0];
                txtChannelName.Text = dr["channelname"].ToString();
                txtChannelDir.Text = dr["channeldir"].ToString();
                txtDomainName.Text = dr["domainname"].ToString();
                txtDomainPath.Text = dr["domainpath"].ToString();
            } 
            
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // With sitedir "site" this yields "site/", so a directory "news" maps to
            // "../site/news".
            string SitePath = "{SiteDir}/".Replace("{SiteDir}", SiteDir);
            string ChannelName = Server.MapPath("../" + SitePath + txtChannelDir.Text);
            // The root is normalised and ends in exactly one separator, so "site2" cannot pass as
            // a folder inside "site".
            string SiteRoot = System.IO.Path.GetFullPath(Server.MapPath("../" + SitePath))
                .TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar)
                + System.IO.Path.DirectorySeparatorChar;
            // GetFullPath resolves segments such as "..". An entry like "../other" lands outside
            // the root and stops here before anything is created.
            if (!System.IO.Path.GetFullPath(ChannelName).StartsWith(SiteRoot, StringComparison.OrdinalIgnoreCase))
            {
                message.Show(Page, "目录名称无效，请重新输入！！！");
                return;
            }
            // An existing directory stops adding before any database write.
            if (Request["channelid"] == null && MyFile.PathExist(ChannelName))
            {
                message.Show(Page, "已经存在该目录，请重新输入！！！");
                return;
            }
            // Runs for both add and edit, before the database write.
            MyFile.CreateDirectory(ChannelName);
            
            model.ChannelName = txtChannelName.Text;
            model.ChannelDir = txtChannelDir.Text;
            // When the box is unchecked, the domain fields keep the model's defaults.
            if (ckBindDomain.Checked)
            {
                model.DomainName = txtDomainName.Text;
                model.DomainPath = txtDomainPath.Text;
            }
            model.SiteID = SiteID.ToString();
            try
            {
                if (Request["channelid"] != null)
                {
                    // Edit mode reads the id from the request again, not from the form.
                    model.ChannelID = Convert.ToInt32(Request["channelid"]);
                    dal.Update(model);
                }
                else
                {
                    int ChannelID = dal.Add(model);
                }
                message.Show(Page, "频道设置成功！");
                Response.Redirect("Channel_List.aspx");
            }
            catch (Exception ex)
            {
                labinfo.Attributes["color"] = "red";
                labinfo.Text = ex.Message;
                
            }
            
            
        }
}
}
