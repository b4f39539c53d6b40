/*
 * Admin list of download records from t_download, shown in a Repeater and paged with AspNetPager1.
 * BindData builds a SQL filter from the keyword, stype, BgTime and EdTime request values and from
 * thetype, the flag column chosen with the link buttons. thetype is kept in ViewState between
 * postbacks. The set and cancel buttons write 1 or 0 to a flag column for the checked rows through
 * st_download.SetFlag, and the delete command removes one record; each action then rebinds the
 * list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Config;
using ObneLin.CMS.BLL.Page;
using Model = ObneLin.CMS.Model;
using System.Text;
using BLL = ObneLin.CMS.BLL;

namespace ObneLin.CMS.Web.Admin.DownLoad
{
    /// <summary>
    /// 软件管理
    /// </summary>
    public partial class Soft : BasePage
    {

        #region 变量部分 W
        /// <summary>
        /// BindData fills this through the ref argument of GetListPage, then hands it to the pager.
        /// </summary>
        private int RecordCount = 0; //总记录条数
        private int PageSize = 20;
        /// <summary>
        /// Starting with " 1=1 " lets every filter be appended as " and ...". Each request gets a
        /// new page instance, so clauses added by BindData last for that request only.
        /// </summary>
        public string where_str = " 1=1 ";        
        private st_download dal = new st_download();
        /// <summary>
        /// Holds the name of the flag column to filter on, or "" for all records. Page_Load
        /// restores it from ViewState and BindData saves it back.
        /// </summary>
        public string thetype = "";
        #endregion


        #region 加载,绑定 {绑定中有初始化DropDownList函数}
        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // This runs before the click handlers, so the LbtnX handlers can overwrite the
            // restored value before their own BindData call.
            thetype = ViewState["thetype"] as string ?? "";
            // The pager is set up and bound only on first load. Postbacks keep the pager state and
            // rebind from the event handlers instead.
            if (!this.IsPostBack)
            {
                AspNetPager1.PageSize = PageSize;
                AspNetPager1.GroupingText = "";
                AspNetPager1.PrevPageText = "上一页";
                AspNetPager1.NextPageText = "下一页";
                AspNetPager1.FirstPageText = "首页";
                AspNetPager1.LastPageText = "尾页";
                AspNetPager1.ShowInputBox = Wuqi.Webdiyer.ShowInputBox.Always;
                AspNetPager1.CurrentPageIndex = 1;
                AspNetPager1.AlwaysShow = true;
                // 绑定数据 Z
                BindData();
            }
        }


        /// <summary>
        /// 绑定软件列表数据
        /// </summary>
        private void BindData()
        {

            if (!string.IsNullOrEmpty(Request["keyword"]))
            {
                // The keyword is used only when stype is "0". Any other stype value adds no
                // clause.
                if (Request["stype"].ToString() == "0")
                {
                    // Doubling single quotes keeps the value inside the SQL string literal. For
                    // example, O'Neil becomes O''Neil inside like '%...%'.
                    where_str += " and softname like '%" + Request["keyword"].ToString().Trim().Replace("'", "''") + "%'";
                }
            }
            if (!string.IsNullOrEmpty(Request["BgTime"]))
            {
                // The BgTime and EdTime bounds are both inclusive (>= and <=). They are passed as
                // quoted literals in the form they were typed.
                where_str += " and modifydate>='" + Request["BgTime"].ToString().Trim().Replace("'", "''") + "'";
            }
            if (!string.IsNullOrEmpty(Request["EdTime"]))
            {
                where_str += " and modifydate<='" + Request["EdTime"].ToString().Trim().Replace("'", "''") + "'";
            }
            // Saving thetype here means the next postback restores the filter that was last shown.
            ViewState["thetype"] = thetype;
            if (thetype  != "")
            {
                // For example, thetype "IsTop" appends " and IsTop=1 ".
                where_str += " and " + thetype  + "=1 ";
            }
            string sql = string.Concat(" select *  from t_download where ", where_str);
            sCommon smh = new sCommon();
            // The page rows come from the second table of the returned data set, and RecordCount
            // is set through ref. The page queried is AspNetPager1.CurrentPageIndex.
            DataTable dt = smh.GetListPage(sql, PageSize, AspNetPager1.CurrentPageIndex, ref RecordCount).Tables[1];
            softlist.DataSource = dt;
            softlist.DataBind();
            //分页数据源
            AspNetPager1.RecordCount = RecordCount;
            // The pager derives PageCount from RecordCount and PageSize. For example, 45 records
            // at 20 per page give 3 pages.
            AspNetPager1.CustomInfoHTML = "记录总数：<b>" + AspNetPager1.RecordCount.ToString() + "</b>";
            AspNetPager1.CustomInfoHTML += " 总页数：<b>" + AspNetPager1.PageCount.ToString() + "</b>";
            AspNetPager1.CustomInfoHTML += " 当前页：<font color=\"red\"><b>" + AspNetPager1.CurrentPageIndex.ToString() + "</b></font>";
        }
        /// <summary>
        /// 绑定分页控件 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void AspNetPager1_PageChanged(Object sender, EventArgs e)
        {
            // BindData queries AspNetPager1.CurrentPageIndex, so the page shown is the one the
            // pager now holds.
            BindData();
        }
        #endregion
     

        #region 设置置顶 头条 推荐
   
        /// <summary>
        /// Joins the Text of each checked chkSelect into a comma list, which SetFlag uses as record
        /// ids. For example, checked boxes with texts 5 and 9 give "5,9". With none checked it
        /// returns "".
        /// </summary>
        private string GetSelectValue()
        {
            StringBuilder sb = new StringBuilder();
            bool bIsSelect = false;
            foreach (RepeaterItem dri in softlist.Items)
            {
                // Header, footer and separator items have no checkbox and are skipped.
                if (dri.ItemType == ListItemType.Item || dri.ItemType == ListItemType.AlternatingItem)
                {
                    CheckBox cbx = (CheckBox)dri.FindControl("chkSelect") as CheckBox;
                    if (cbx.Checked)
                    {
                        sb.Append(cbx.Text + ",");
                        bIsSelect = true;
                    }
                }
            }
            if (!bIsSelect)
            {
                return "";
            }
            else
            {
                // Removes the trailing comma left by the loop.
                sb = sb.Remove(sb.Length - 1, 1);
                return sb.ToString();
            }
        }

        /// <summary>
        /// All eight set and cancel handlers follow this pattern. An empty selection does nothing;
        /// otherwise SetFlag gets the column name, 1 to set or 0 to clear, and the current
        /// UserName, and the list is rebound.
        /// </summary>
        protected void btnSetCommend_Click(object sender, EventArgs e)
        {
            string fileIDs = GetSelectValue();
            if (fileIDs != "")
            {
                dal.SetFlag(fileIDs, "Commend", 1, this.UserName);
                BindData();
            }
        }
        protected void btnSetTop_Click(object sender, EventArgs e)
        {
            string fileIDs = GetSelectValue();
            if (fileIDs != "")
            {
                dal.SetFlag(fileIDs, "IsTop", 1, this.UserName);
                BindData();
            }
        }
        protected void btnSetHead_Click(object sender, EventArgs e)
        {
            string fileIDs = GetSelectValue();
            if (fileIDs != "")
            {
                dal.SetFlag(fileIDs, "Head", 1, this.UserName);
                BindData();
            }
        }
        protected void btnSetFlash_Click(object sender, EventArgs e)
        {
            string fileIDs = GetSelectValue();
            if (fileIDs != "")
            {
                dal.SetFlag(fileIDs, "Flash", 1, this.UserName);
                BindData();
            }
        }

        protected void btnCanCommend_Click(object sender, EventArgs e)
        {
            string fileIDs = GetSelectValue();
            if (fileIDs != "")
            {
                dal.SetFlag(fileIDs, "Commend", 0, this.UserName);
                BindData();
            }
        }
        protected void btnCanTop_Click(object sender, EventArgs e)
        {
            string fileIDs = GetSelectValue();
            if (fileIDs != "")
            {
                dal.SetFlag(fileIDs, "IsTop", 0, this.UserName);
                BindData();
            }
        }
        protected void btnCanHead_Click(object sender, EventArgs e)
        {
            string fileIDs = GetSelectValue();
            if (fileIDs != "")
            {
                dal.SetFlag(fileIDs, "Head", 0, this.UserName);
                BindData();
            }
        }
        protected void btnCanFlash_Click(object sender, EventArgs e)
        {
            string fileIDs = GetSelectValue();
            if (fileIDs != "")
            {
                dal.SetFlag(fileIDs, "Flash", 0, this.UserName);
                BindData();
            }
        }
        #endregion
        #region 查看全部，推荐，置顶，头条，幻灯软件
        /// <summary>
        /// Clearing thetype removes the flag filter, and BindData stores the empty value for later
        /// postbacks.
        /// </summary>
        protected void LbtnAll_Click(object sender, EventArgs e)
        {
            thetype = "";
            BindData();
        }
        protected void LbtnCommend_Click(object sender, EventArgs e)
        {
            thetype = "Commend";
            BindData();
        }
        protected void LbtnTop_Click(object sender, EventArgs e)
        {
            thetype = "IsTop";
            BindData();
        }
        protected void LbtnHead_Click(object sender, EventArgs e)
        {
            thetype = "Head";
            BindData();
        }
        protected void LbtnFlash_Click(object sender, EventArgs e)
        {
            thetype = "Flash";
            BindData();
        }
        #endregion

        /// <summary>
        /// The client-side confirm returns false when the user cancels, which stops the postback,
        /// so the delete command never reaches softlist_ItemCommand.
        /// </summary>
        protected void softlist__ItemCreated(object sender, RepeaterItemEventArgs e)
        {
            switch (e.Item.ItemType)
            {
                case ListItemType.Item:
                case ListItemType.AlternatingItem:
                    LinkButton lkDel = new LinkButton();
                    lkDel = (LinkButton)e.Item.FindControl("lkDel");
                    lkDel.Attributes.Add("onclick", "return confirm('确定要删除此软件吗？')");
                    break;
            }
        }
        //删除软件
        protected void softlist_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            if (e.CommandName == "delete")
            {
                // CommandArgument holds the record id and must convert to an int.
                dal.Delete(Convert.ToInt32(e.CommandArgument));
                BindData();
            }
        }
    }
}
