/*
 * Lets an admin pick a user table and one of its columns, then runs one UPDATE that applies SQL
 * REPLACE to that column, turning each occurrence of the before text into the after text. The
 * table list is filled on first load, picking a table fills the column list, and the button builds
 * and runs the statement, all through the same sCommon object.
 */
namespace ObneLin.CMS.Web.Admin
{
    using log4net;
    using ObneLin.CMS.BLL;
    using ObneLin.CMS.BLL.Page;
    using ObneLin.CMS.SqlServerTask;
    using ObneLin.FrameWork;
    using ObneLin.FrameWork.Common;
    using System;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class db : Page
    {
        private st_class blog_class = new st_class();
        private st_article blog_post = new st_article();
        private sCommon dal = new sCommon();
        protected Button btok;
        protected DropDownList ddlField;
        protected DropDownList ddlTable;
        protected HtmlForm form2;
        protected Label labinfo;
        private ILog logger = LogManager.GetLogger("loginfo");
        protected TextBox txtafter;
        protected TextBox txtbefore;

        private void BindDropDown()
        {
            // xtype 'U' with IsMSShipped = 0 keeps only user tables, sorted by name; the name
            // column serves as both text and value.
            DataTable dt = this.dal.GetSql("SELECT name FROM sysobjects WHERE xtype = 'U' AND OBJECTPROPERTY (id, 'IsMSShipped') = 0 order by name").Tables[0];
            ObneLin.FrameWork.Common.Controls.BindCtrl("0", "请选择...", "name", "name", dt, this.ddlTable);
        }

        protected void btok_Click(object sender, EventArgs e)
        {
            // Names are bracketed with any ']' doubled, so a]b becomes [a]]b]; the replace texts
            // have single quotes doubled for their string literals.
            string tableName = "[" + this.ddlTable.SelectedValue.Replace("]", "]]") + "]";
            string fieldname = "[" + this.ddlField.SelectedValue.Replace("]", "]]") + "]";
            string bef = this.txtbefore.Text.Replace("'", "''");
            string aft = this.txtafter.Text.Replace("'", "''");
            try
            {
                // There is no WHERE clause, so every row of the table is updated; any database
                // error is shown in the message rather than raised.
                DataSet ds = this.dal.GetSql("update " + tableName + " set " + fieldname + "=replace(" + fieldname + ",'" + bef + "','" + aft + "')");
                message.Show(this, "脚本执行成功！");
            }
            catch (Exception ex)
            {
                message.Show(this, "脚本执行失败！错误原因：" + ex.Message);
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
        }

        protected void ddlIsHide_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        protected void ddlTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the placeholder entry, so choosing it runs no lookup and the column list
            // keeps its earlier items.
            if (this.ddlTable.SelectedIndex > 0)
            {
                // Here the name sits inside a string literal for object_id, so quotes are doubled
                // instead of brackets.
                string tableName = this.ddlTable.SelectedValue.Replace("'", "''");
                string sql = "Select name From SysColumns sc Where id=object_id('" + tableName + "')";
                DataTable dt = this.dal.GetSql(sql).Tables[0];
                ObneLin.FrameWork.Common.Controls.BindCtrl("0", "请选择...", "name", "name", dt, this.ddlField);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.Page.IsPostBack)
            {
                this.BindDropDown();
            }
        }
    }
}
