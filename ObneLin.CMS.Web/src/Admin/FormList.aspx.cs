/*
 * Pages through T_Customform rows with AspNetPager1, filtered by the site in ddlSite1 and by a
 * form name prefix typed in txtKeyWord. Rows can be removed one at a time with the row delete
 * command, or in bulk by choosing operation "1" and ticking checkboxes. Every path that changes
 * data or the page ends in BindData(QueryStr()), so the grid always reflects the current filters
 * and pager position.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ObneLin.CMS.SqlServerTask;
using System.Text;
using ObneLin.FrameWork.Common;
using ObneLin.CMS.BLL;
using ObneLin.CMS.Config;
using log4net;

namespace ObneLin.CMS.Web.Admin
{
    public partial class FormList : System.Web.UI.Page
    {
        #region 字段…………………………………………………………………
        private int PageSize = 10;
        private string UserName = "";
        st_CustomForm dal = new st_CustomForm();
        st_class dd = new st_class();
        private ILog logger = LogManager.GetLogger("loginfo");
        #endregion
        /// <summary>
        /// Filled by GetListPage through its ref parameters each time BindData runs; RecordCount
        /// drives the pager's page count.
        /// </summary>
        private int RecordCount;
        private int PageCount;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (System.Web.HttpContext.Current.User.Identity.Name != null && System.Web.HttpContext.Current.User.Identity.Name != string.Empty)
            {
                UserName = System.Web.HttpContext.Current.User.Identity.Name;
            }
            logger.Info("okoko");
            if (!Page.IsPostBack)
            {
                ddlSite1.ParentID = "0";
                ddlSite1.Bind();
                BindData(QueryStr());
                // BindData has already used the PageSize field, so the pager is given the same
                // value to match the query's page size.
                this.AspNetPager1.PageSize = PageSize;
                this.AspNetPager1.GroupingText = "";
                this.AspNetPager1.PrevPageText = "上一页";
                this.AspNetPager1.NextPageText = "下一页";
                this.AspNetPager1.FirstPageText = "首页";
                this.AspNetPager1.LastPageText = "尾页";
                this.AspNetPager1.ShowInputBox = Wuqi.Webdiyer.ShowInputBox.Always;
                this.AspNetPager1.CurrentPageIndex = 1;
                this.AspNetPager1.AlwaysShow = true;
            }
        }
        /// <summary>
        /// Requests one page of T_Customform ordered by ID descending, at the pager's current
        /// index, then binds the rows and hands the total count to the pager.
        /// </summary>
        private void BindData(string sql)
        {
            sCommon common = new sCommon();
            DataSet ds = common.GetListPage("ID", "*", "T_Customform " + sql, "order by ID desc", PageSize, AspNetPager1.CurrentPageIndex, ref RecordCount, ref PageCount);
            Repeater1.DataSource = ds;
            Repeater1.DataBind();
            int cnt = ds.Tables[0].Rows.Count;
            AspNetPager1.RecordCount = RecordCount;
        }

        /// <summary>
        /// Only data rows have an ItemIndex other than -1, so header and footer commands never
        /// reach the real actions.
        /// </summary>
        protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            if (e.CommandName == "Move")
            {
                Response.Write("<script language='javascript'>alert('参数错误');</script>");
            }
            else if (e.Item.ItemIndex != -1 && e.CommandName == "up")
            {
                //上升
                string ID = e.CommandArgument.ToString();
                DataSet ds = dal.GetList("SpecialID=" + ID);
                int OrderID = Convert.ToInt32(ds.Tables[0].Rows[0]["orderid"].ToString());
                BindData(QueryStr());
            }
            else if (e.Item.ItemIndex != -1 && e.CommandName == "delete")
            {
                //删除数据库数据
                string ID = e.CommandArgument.ToString();
                dal.Delete(Convert.ToInt32(ID));
                BindData(QueryStr());
            }
        }
        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
            BindData(QueryStr());
        }
        protected void btnQuery_Click(object sender, EventArgs e)
        {
            BindData(QueryStr());
        }
        /// <summary>
        /// With site 2 and the keyword "abc", the result is " where 1=1 and siteid='2' and formname
        /// like 'abc%'", which matches names that start with "abc". Single quotes in either value
        /// are doubled, and empty or blank inputs add no condition.
        /// </summary>
        private string QueryStr()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" where 1=1");
            if (ddlSite1.SelectedValue != "0")
            {
                sb.Append(" and siteid='" + ddlSite1.SelectedValue.Replace("'", "''") + "'");
            }
            if (txtKeyWord.Text.Trim() != "")
            {
                sb.Append(" and formname like '" + txtKeyWord.Text.Trim().Replace("'", "''") + "%'");
            }
            return sb.ToString();
        }
        /// <summary>
        /// Value "0" does nothing; value "1" deletes every ticked row on the current page, and each
        /// row must contain both WillBeDeleted and hfid. The grid is rebound once, after all the
        /// deletes.
        /// </summary>
        protected void btOK_Click(object sender, EventArgs e)
        {
            if (ddloperation.SelectedValue == "0")
            {
            }
            else if (ddloperation.SelectedValue == "1")
            {
                //删除操作
                foreach (RepeaterItem item in Repeater1.Items)
                {
                    CheckBox checkbox= (CheckBox)item.FindControl("WillBeDeleted");
                    HiddenField hfid = (HiddenField)item.FindControl("hfid");
                    if (checkbox.Checked)
                    {
                        // hfid holds the row ID that was bound into the page; a value that is not
                        // an integer throws here and stops any further deletes.
                        int id = Convert.ToInt32(hfid.Value);
                        dal.Delete(id);
                    }
                }
                BindData(QueryStr());
            }
        }

        /// <summary>
        /// Data rows only; the header and footer have no lkDel. This runs again on postback, so the
        /// confirmation prompt stays attached.
        /// </summary>
        protected void Repeater1_ItemCreated(object sender, RepeaterItemEventArgs e)
        {
            ListItemType type = e.Item.ItemType;
            if (type == ListItemType.Item || type == ListItemType.AlternatingItem)
            {
                LinkButton lk = new LinkButton();
                lk = (LinkButton)e.Item.FindControl("lkDel");
                lk.Attributes.Add("onclick", "return confirm('确定要删除该专题吗？')");
            }
        }

        protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {

        }
    }
}
