/*
 * Lists admin accounts in Repeater1 and deletes them through st_admin. BindData limits the list by
 * the current RoleID from BasePage, and after each command the list is bound again.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using ObneLin.CMS.BLL.Page;
using ObneLin.CMS.SqlServerTask;

namespace ObneLin.CMS.Web.Admin.User
{
    public partial class UserAdmin : BasePage
    {
        private st_admin dal = new st_admin();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                BindData("");
            }
        }
        #region 绑定数据
        private void BindData(string key)
        {
            // With RoleID 2 the clause is " 1=1 and roleid>='2'", so only rows whose roleid is 2
            // or above are listed.
            string strWhere = " 1=1 and roleid>='" + RoleID + "'";     //管理员不能查看超级管理员
            // key is appended directly after the closing quote. A non-empty key must therefore
            // start with its own " and ..." to form a valid clause.
            DataSet ds = dal.GetList(strWhere + key);
            Repeater1.DataSource = ds;
            Repeater1.DataBind();
        }
        #endregion

        private void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            switch (e.Item.ItemType)
            {
                case ListItemType.Item:
                case ListItemType.AlternatingItem:
                    //添加del提示
                    ImageButton imgbtnDel = (ImageButton)e.Item.FindControl("BtnDel");
                    // confirm returns false on Cancel, and that stops the button's postback.
                    imgbtnDel.Attributes.Add("onclick", "return confirm('你是否确定删除这条记录？');");
                    break;
            }
        }
        #region ItemCommand事件
        protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            // ItemIndex is -1 for header and footer items, so the "lock" branch runs only for data
            // rows.
            if (e.Item.ItemIndex != -1 && e.CommandName == "lock")
            {
                DataRowView rowView = (DataRowView)e.Item.DataItem;
                string id = e.CommandArgument.ToString();
                // The row is looked up by the id carried in CommandArgument.
                DataSet ds = dal.GetList("id=" + id);
                int orderid = Convert.ToInt32(ds.Tables[0].Rows[0]["orderid"].ToString());
                BindData("");
            }
            if (e.CommandName == "delete")
            {
                // CommandArgument carries the account id, and the rebind drops the deleted row
                // from the list.
                dal.Delete(Convert.ToInt32(e.CommandArgument));
                BindData("");
            }
        }
        #endregion

        private void BtnSearch_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // The trimmed search text is passed as the extra where fragment.
            BindData(txtKeyWord.Text.Trim());
        }
        protected void btnQuery_Click(object sender, EventArgs e)
        {
           
        }

        #region 批量修改
        protected void btOK_Click(object sender, EventArgs e)
        {
       
        }
        #endregion

        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {

        }
    }
}
