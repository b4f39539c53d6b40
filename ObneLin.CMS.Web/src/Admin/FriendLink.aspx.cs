/*
 * Admin list of friend links for the current site. QueryStr builds a where-clause that keeps rows
 * with issys=0 and the SiteID supplied by BasePage. The links data object uses that clause to fill
 * Repeater1 on first load, on the query button and after each delete. Row commands carry the link
 * id in CommandArgument: "delete" removes that link and rebinds the list, while "up" and "down"
 * look up the row's current orderid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Wuqi.Webdiyer;
using ObneLin.CMS.BLL.Page;
using ObneLin.FrameWork.Common;
using ObneLin.CMS.Template;
namespace ObneLin.CMS.Web.Admin
{
    public class FriendLink : ObneLin.CMS.BLL.Page.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox txtKeyWord;
        protected System.Web.UI.WebControls.Button btnQuery;
        protected System.Web.UI.WebControls.Label lblMSG;
        protected System.Web.UI.WebControls.Repeater Repeater1;
        protected System.Web.UI.WebControls.DropDownList ddloperation;
        protected System.Web.UI.WebControls.Button btOK;
        protected Wuqi.Webdiyer.AspNetPager AspNetPager1;


        /// <summary>
        /// Links data object. GetList takes a SQL where-clause fragment, such as the site filter
        /// from QueryStr or "id=" plus a row id.
        /// </summary>
        ObneLin.CMS.SqlServerTask.st_links dal = new ObneLin.CMS.SqlServerTask.st_links();

        ObneLin.CMS.Model.mt_links model = new ObneLin.CMS.Model.mt_links();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                BindData(QueryStr());
            }

        }
        private void BindData(string sql)
        {

            Repeater1.DataSource = dal.GetList(sql);

            Repeater1.DataBind();
        }


        /// <summary>
        /// Dispatches row commands by CommandName. The ItemIndex != -1 test excludes header and
        /// footer items, which report index -1, so only data rows act on a command.
        /// </summary>
        protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            if (e.CommandName == "Move")
            {

                Response.Write("<script language='javascript'>alert('参数错误');</script>");
            }
            if (e.Item.ItemIndex != -1 && e.CommandName == "up")
            {
                // DataItem is populated only during data binding, not on a postback command, so
                // the id is read from CommandArgument, as in the "delete" branch.
                string id = e.CommandArgument.ToString();
                // Reads the single row with this id to get its current orderid. If no row matches,
                // Rows[0] throws.
                DataSet ds = dal.GetList("id=" + id);
                int orderid = Convert.ToInt32(ds.Tables[0].Rows[0]["orderid"].ToString());
                
               
      

            }
            else if (e.Item.ItemIndex != -1 && e.CommandName == "down")
            {
                string id = e.CommandArgument.ToString();
                DataSet ds = dal.GetList("id=" + id);
                int orderid = Convert.ToInt32(ds.Tables[0].Rows[0]["orderid"].ToString());
                

     


            }
            else if (e.Item.ItemIndex != -1 && e.CommandName == "build")
            {
                return;
            }
            else if (e.Item.ItemIndex != -1 && e.CommandName == "delete")
            {
                string id = e.CommandArgument.ToString();
                dal.Delete(Convert.ToInt32(id));
                // Rebinds with the same site filter so the deleted row leaves the list. Otherwise
                // the repeater would keep showing the rows restored from view state.
                BindData(QueryStr());
            }
        }

        protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
        }

        protected void btnQuery_Click(object sender, EventArgs e)
        {
            BindData(QueryStr());

        }

        protected void btOK_Click(object sender, EventArgs e)
        {
            
        }

        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// Builds the where-clause used for every bind. For SiteID 3 it returns " issys=0 and
        /// siteid = 3"; the leading space comes from the first Append.
        /// </summary>
        private string QueryStr()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(" issys=0");
            sb.Append(" and siteid = " + base.SiteID);
            return sb.ToString();
        }

     
        
    }

}
