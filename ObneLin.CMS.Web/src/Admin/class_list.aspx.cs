/*
 * An admin page that lists the classes of a chosen channel and lets the user delete a class or
 * copy a list template into a class folder. On the first request, Page_Load binds the channel
 * dropdown and sets up the pager. BindData sets the header and add link from the ChannelID request
 * value, and binds the list only for a real channel value. Choosing a channel, or deleting a
 * class, rebinds the list through the same st_class instance that the row commands use.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using ObneLin.CMS.SqlServerTask;
using ObneLin.FrameWork.Common;
using System.Data;
using System.Text;
using ObneLin.CMS.BLL.Page;
using ObneLin.CMS.Model;

namespace ObneLin.CMS.Web.Admin
{
    public partial class Class_List : BasePage
    {

        st_class dal = new st_class();
        private int PageSize;
        System.Text.StringBuilder ShowClass;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Set before the IsPostBack check so it is also valid on postbacks.
            PageSize = 20;
            if (!Page.IsPostBack)
            {
                ddlChannel1.SiteID = SiteID.ToString();
                ddlChannel1.Bind();
                // Passing "0" only sets the header, ViewState and add link; the list is bound only
                // once a channel is chosen.
                BindData("0");
                AspNetPager1.PageSize = PageSize;
                AspNetPager1.GroupingText = "";
                AspNetPager1.PrevPageText = "上一页";
                AspNetPager1.NextPageText = "下一页";
                AspNetPager1.FirstPageText = "首页";
                AspNetPager1.LastPageText = "尾页";
                AspNetPager1.ShowInputBox = Wuqi.Webdiyer.ShowInputBox.Always;
                AspNetPager1.CurrentPageIndex = 1;

                AspNetPager1.AlwaysShow = true;
            }
        }

        private void BindData(string channelid)
        {

            // Throws when ChannelID is missing from the request. This value drives the header and
            // add link, while the parameter selects the listed classes.
            string channelID = Request["ChannelID"].ToString();
            // Only channel "1" gets a header text here; any other channel keeps whatever text the
            // label already has.
            if (channelID == "1")
            {
                labclass.Text = "新闻分类";

            }
            this.ViewState["ChannelID"] = channelID;
            HyperLink2.Text = "添加系统分类";
            // For example, ChannelID=3 gives "Class_Add.aspx?ChannelID=3&ParentID=0", which adds a
            // top-level class.
            HyperLink2.NavigateUrl = "Class_Add.aspx?ChannelID=" + channelID + "&ParentID=0";

            DataTable dt = null;
            // "0" stands for no channel chosen, so dt stays null and the list keeps its previous
            // binding.
            if (channelid != "0")
            {

                dt = dal.BindClassToDropList(SiteID.ToString(), channelid);


                int allcount = dt.Rows.Count;
                DataList1.DataSource = dt;
                DataList1.DataBind();
                // The whole list is bound at once, so the pager only shows the count and changing
                // pages does nothing.
                AspNetPager1.RecordCount = allcount;
            }
        }

        /// <summary>
        /// Builds a WHERE fragment that starts with a constant-true test so conditions can be
        /// appended. For example, RoleID "2" with SiteID 5 gives " where 1=1 and siteid=5", while
        /// RoleID "1" gets " where 1=1" with no site filter.
        /// </summary>
        private string QueryStr()
        {
            StringBuilder strb = new StringBuilder();
            strb.Append(" where 1=1");
            if (RoleID != "1")
            {
                strb.Append(" and siteid=" + SiteID);
            }
            return strb.ToString();
        }


        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
        }

        protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            // Rebuilt for each item and never read afterwards.
            ShowClass = new StringBuilder();
            // Header, footer and separator items carry no data row, so only item and alternating
            // rows are filled.
            switch (e.Item.ItemType)
            {
                case ListItemType.Item:
                case ListItemType.AlternatingItem:
                    DataRowView dr = (DataRowView)e.Item.DataItem;
                    Label classname = (Label)e.Item.FindControl("ClassName");
                    classname.Text = dr["classname"].ToString();

                    Label classid = (Label)e.Item.FindControl("ClassID");
                    classid.Text = dr["ClassID"].ToString();

                    LinkButton linkDel = (LinkButton)e.Item.FindControl("Link_delete");
                    // If the user cancels the confirm box, false is returned and the browser does
                    // not post back, so the delete command never fires.
                    linkDel.Attributes.Add("onclick", "return confirm('你确定要删除该分类吗？')");

                    break;
            }
        }

        protected void DataList1_ItemCommand(object source, DataListCommandEventArgs e)
        {
            if (e.CommandName == "delete")
            {
                Label CategoryId = (Label)e.Item.FindControl("ClassID");

                // Convert.ToInt32 throws if the label text is not numeric.
                dal.DelClass(Convert.ToInt32(CategoryId.Text));
                // Rebinding with the dropdown's current value keeps the same channel shown after
                // the delete.
                BindData(ddlChannel1.SelectedValue);
                Response.Write("<script language='javascript'>alert('删除成功！');</script>");
            }
            else if (e.Item.ItemIndex != -1 && (e.CommandName == "build"))
            {
                string classid = DataList1.DataKeys[e.Item.ItemIndex].ToString();
                // DataItem is null during ItemCommand on postback, so this value cannot be used.
                DataRowView edit = (DataRowView)e.Item.DataItem;

                DataSet ds = dal.GetList("classid=" + classid);

                // Rows[0] throws if no class matches the id.
                string classdir = ds.Tables[0].Rows[0]["classdir"].ToString();

                //读取模板
                string tmp_channel = this.Server.MapPath("../themes/test/html/list.htm");
                //组合路径
                string url_path = this.Server.MapPath("../html/" + classdir);
                //生成目录
                ObneLin.FrameWork.Common.MyFile.CreateDirectory(url_path);
                //生成文件名
                string url = url_path + "list.htm";
                //读取模板内容
                string str = ObneLin.FrameWork.Common.MyFile.ReadFile(tmp_channel);

                //写入内容
                ObneLin.FrameWork.Common.MyFile.WriteFile(url, str);


                BindData("0");
            }

        }
        protected void ddlChannel1_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindData(ddlChannel1.SelectedValue);
        }
    }
}
