/*
 * Lists special topics in a paged repeater that can be narrowed to one site and a name prefix, and
 * deletes topics singly or in batches. Each change of view rebuilds the filter through QueryStr,
 * which reads the site dropdown and the keyword box. It then rebinds through BindData, which
 * fetches one page and passes the filtered total to the pager. The signed-in user name is read on
 * every request. The site list and pager are set up on the first request only.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data;
using System.Text;
using log4net;
using ObneLin.CMS.BLL.Page;
using ObneLin.CMS.SqlServerTask;
using System.Data.SqlClient;
using System.Web.Configuration;
using ObneLin.CMS.Model;
namespace ObneLin.CMS.Web.Admin
{
    public partial class SpecialList :System.Web.UI.Page
    {
        private int PageSize = 10; //每页10条数据
        private string UserName = "";
        sT_Special dal = new sT_Special();
        st_class dd = new st_class();
        private ILog logger = LogManager.GetLogger("loginfo");
        private int RecordCount;
        private int PageCount;
        protected void Page_Load(object sender, EventArgs e)
        {

            // UserName stays "" when the identity name is empty, as for an anonymous request.
            if (HttpContext.Current.User.Identity.Name != null && HttpContext.Current.User.Identity.Name != string.Empty)
            {
                UserName = HttpContext.Current.User.Identity.Name;
            }
            logger.Info("okoko");
            if (!Page.IsPostBack)
            {
                // The site dropdown is bound before the first BindData because QueryStr filters on
                // its selected value.
                ddlSite1.ParentID = "0";
                ddlSite1.Bind();
                BindData(QueryStr());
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

        #region 绑定数据源

        /// <summary>
        /// 绑定表格
        /// </summary>
        private void BindData(String sql)
        {
            sCommon dbt_common = new sCommon();
            // Topics are paged by SpecialID, newest first. sql is appended after the table name,
            // so it must begin with a space.
            DataSet ds = dbt_common.GetListPage("SpecialID", "*", "t_special " + sql, "order by SpecialID desc", PageSize, AspNetPager1.CurrentPageIndex, ref RecordCount, ref PageCount);
            Repeater1.DataSource = ds;
            Repeater1.DataBind();

            int count = ds.Tables[0].Rows.Count;
            // The pager's total is the filtered count, so site and keyword filters change the
            // number of pages.
            this.AspNetPager1.RecordCount = RecordCount;
        }
        #endregion

        #region 删除
        protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            if (e.CommandName == "Move")
            {
                Response.Write("<script language='javascript'>alert('参数错误');</script>");
            }
            else if (e.Item.ItemIndex != -1 && e.CommandName == "up")
            {

                string SpecialID = e.CommandArgument.ToString();
                DataSet ds = dal.GetList("SpecialID=" + SpecialID);
                int orderid = Convert.ToInt32(ds.Tables[0].Rows[0]["orderid"].ToString());


                BindData(QueryStr());


            }

            //删除
            else if (e.Item.ItemIndex != -1 && e.CommandName == "delete")
            {
                string SpecialID = e.CommandArgument.ToString();
                // The list is rebound only when Delete reports success; otherwise the shown rows
                // stay as they were.
                if (dal.Delete(Convert.ToInt32(SpecialID)))
                {
                    BindData(QueryStr());
                }
               
            }
        }
        #endregion

        #region 分页
        /// <summary>
        /// 页码改变
        /// </summary>
        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
            BindData(QueryStr());
        }
        #endregion

        #region 查询
        protected void btnQuery_Click(object sender, EventArgs e)
        {
            BindData(QueryStr());
        }

        private string QueryStr()
        {
            StringBuilder strbuilder = new StringBuilder();
            strbuilder.Append(" where 1=1");
            // "0" means all sites and adds no condition. Any other value is compared as a quoted
            // string, for example siteid='3'.
            if (ddlSite1.SelectedValue != "0")
            {
                strbuilder.Append(" and siteid='"+ddlSite1.SelectedValue + "'");
            }

            if (txtKeyWord.Text.Trim() != "")
            {
                // Prefix match on the topic name, with single quotes doubled so they stay inside
                // the literal.
                strbuilder.Append(" and specialname like '" + txtKeyWord.Text.Trim().Replace("'", "''") + "%'");
            }
            return strbuilder.ToString();
        }
        #endregion

        #region 批量删除
        protected void btOK_Click(object sender, EventArgs e)
        {
            if (ddloperation.SelectedValue == "0")
            {
                return;
            }
            if (ddloperation.SelectedValue == "1")
            {
                // Only rows on the current page are walked. Each checked row is deleted by its
                // hidden id whatever Delete returns, and the list is rebound once at the end.
                foreach (RepeaterItem item in Repeater1.Items)
                {
                    CheckBox checkbox = (CheckBox)item.FindControl("WillBeDeleted");
                    HiddenField hfid = (HiddenField)item.FindControl("hfid");
                    if (checkbox.Checked)
                    {
                        int id = Convert.ToInt32(hfid.Value);
                        dal.Delete(id);
                    }
                }
                BindData(QueryStr());

            }

        }
        #endregion

        #region 设置样式
        protected void Repeater1_ItemCreated(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {

                LinkButton lnkbtn = new LinkButton();
                lnkbtn = (LinkButton)e.Item.FindControl("lkDel");
                // The confirm dialog lets the user cancel the delete postback before it is sent.
                lnkbtn.Attributes.Add("onclick", "return confirm('确定要删除该专题吗？')");
            }
        }
        #endregion

        #region 设置栏目
        protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {

        }
        #endregion
    }
}
