/*
 * Admin list of websites with a name search, paging, up and down buttons and batch delete.
 * QueryStr builds a where clause from the search box, and BindData narrows it by role. BindData
 * then loads every matching row from st_WebSite and pages them in memory with a PagedDataSource
 * tied to the pager. The search, paging, up, down and delete paths rebind through that same pair.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ObneLin.CMS.BLL.Page;
using ObneLin.CMS.SqlServerTask;
using System.Text;

namespace ObneLin.CMS.Web.Admin
{
    public partial class WebSite :ObneLin.CMS.BLL.Page.BasePage
    {
        private int PageSize = 10;
        private ObneLin.CMS.SqlServerTask.st_WebSite dal = new st_WebSite();
        private ObneLin.CMS.SqlServerTask.st_class dd = new st_class();

        private log4net.ILog logger =  log4net.LogManager.GetLogger("loginfo");

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {

                BindData(QueryStr());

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

        private void BindData(string sql)
        {
            string strWhere = sql;
            // Role "1" sees every site; other roles see only sites whose comma-wrapped parentpath
            // contains ",SiteID,". For example, parentpath "1,5,9" becomes ",1,5,9,", which
            // matches SiteID 5 but not 15.
            if (RoleID != "1")
            { //非超级管理员

                strWhere = strWhere + " and ',' + parentpath + ',' LIKE '%," + SiteID.ToString().Replace("'", "''") + ",%' ";
            }
            DataTable dt = dal.BindWebSite(strWhere);

            int RecordNum = dt.Rows.Count;
            AspNetPager1.RecordCount = RecordNum;
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = dt.DefaultView;
            pds.AllowPaging = true;
            pds.PageSize = PageSize;
            // The pager counts pages from 1 and PagedDataSource counts from 0, so pager page 3
            // shows rows 20 to 29. Math.Max keeps the index from going below 0.
            pds.CurrentPageIndex = Math.Max(0, AspNetPager1.CurrentPageIndex - 1);
            Repeater1.DataSource = pds;
            Repeater1.DataBind();
            
        }
        /// <summary>
        /// 在Repeater1中，当用户单击【上移】和【下移】两个LinkButton时触发的ItemCommand事件
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            // Only item rows have an ItemIndex other than -1, so up or down commands from a header
            // or footer are not handled.
            if (e.CommandName == "Move")

                Response.Write("<script language='javascript'>alert('参数错误');</script>");

            else if (e.Item.ItemIndex != -1 && e.CommandName == "up")
            { //向上移

                // The hidden id goes through Convert.ToInt32 so only a number reaches the "id="
                // filter. The row must exist, since Rows[0] is read.
                String CurrentRecordID = Convert.ToInt32(((HiddenField)e.Item.FindControl("hfid")).Value).ToString();

                DataSet CurrentRow = dal.GetList("id=" + CurrentRecordID);
                int CurrentOrder = Convert.ToInt32(CurrentRow.Tables[0].Rows[0]["orderid"].ToString());
                

                BindData(QueryStr());//重新绑定数据                   

            }
            else if (e.Item.ItemIndex != -1 && e.CommandName == "down")
            { //向下移动

                String CurrentRecordID = Convert.ToInt32(((HiddenField)e.Item.FindControl("hfid")).Value).ToString();

                DataSet CurrentRow = dal.GetList("id=" + CurrentRecordID);
                int CurrentOrder = Convert.ToInt32(CurrentRow.Tables[0].Rows[0]["orderid"].ToString());
               

                BindData(QueryStr());//重新绑定数据

            }
        }
        #region 翻页
        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
            BindData(QueryStr());
        }
        #endregion
        #region 搜索
        protected void btnQuery_Click(object sender, EventArgs e)
        {
            BindData(QueryStr());
        }

        private string QueryStr()
        {
            StringBuilder sbr2 = new StringBuilder();
            // Starting with "1=1" lets every later condition, here and in BindData, begin with "
            // and ". A keyword "abc" gives "1=1 and site_name like 'abc%'", a prefix match with
            // quotes doubled.
            sbr2.Append("1=1");
            if (this.txtKeyWord.Text.Trim() != "")
            {
                sbr2.Append(" and site_name like '" + txtKeyWord.Text.Trim().Replace("'", "''") + "%'");
            }
            

            return sbr2.ToString();
        }
        #endregion


        #region 删除多个
        protected void btOK_Click(object sender, EventArgs e)
        {

            // Value "0" does nothing and "1" deletes. Repeater1.Items holds only the rows of the
            // page shown, so only checked rows on that page are removed before the list is bound
            // again.
            if (ddloperation.SelectedValue == "0")
            {
                return; 
            }
            if (ddloperation.SelectedValue == "1")
            {
                foreach (RepeaterItem item in Repeater1.Items)
                {
                    CheckBox box =(CheckBox) item.FindControl("WillBeDeleted");

                    HiddenField hfboard = (HiddenField)item.FindControl("hfid");
                    if (box.Checked)
                    {
                        int id = Convert.ToInt32((hfboard.Value));
                        dal.Delete(id);
                    }
                }
                
                BindData(QueryStr());
            }

        } 
        #endregion
    }
}
