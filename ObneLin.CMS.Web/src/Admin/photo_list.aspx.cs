/*
 * Lists the current site's photo albums in pages of 12, with a title-prefix search and a delete
 * command that removes an album's image files and database rows. Every rebind goes through
 * QueryStr for the WHERE text and BindData for one page: the pager's CurrentPageIndex picks the
 * page, and RecordCount is written back so the pager can size itself. PageSize is an instance
 * field, so Page_Load sets it on every request before any handler uses it.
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
    using System.Text;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Wuqi.Webdiyer;

    public class photo_list : BasePage
    {
        private sCommon Common = new sCommon();
        protected Button btnQuery;
        private st_photo dalphoto = new st_photo();
        protected DataList DataList1;
        protected HtmlForm form1;
        private ILog logger = LogManager.GetLogger("loginfo");
        protected Label lblMSG;
        private int PageSize;
        private int RecordCount;
        private st_photoAlbums dal = new st_photoAlbums();
        protected AspNetPager AspNetPager1;
        protected TextBox txtKeyWord;

        private void BindData(string sql)
        {
            // Reads t_photoAlbums keyed on id, all columns, and fills RecordCount by reference
            // with the total number of matching rows.
            DataSet ds = this.Common.GetListPage("t_photoAlbums", "id", "*", true, sql, ref this.RecordCount, this.PageSize, this.AspNetPager1.CurrentPageIndex);
            this.DataList1.DataSource = ds;
            this.DataList1.DataBind();
            // The total is given to the pager after binding, so the pager can work out its page
            // count.
            this.AspNetPager1.RecordCount = this.RecordCount;
        }

        protected void btnQuery_Click(object sender, EventArgs e)
        {
            this.BindData(this.QueryStr());
        }

        protected void DataList1_DeleteCommand(object source, DataListCommandEventArgs e)
        {
            // DataKeys holds the album id of each row; the cast expects the key column to be an
            // int.
            int id = (int)this.DataList1.DataKeys[e.Item.ItemIndex];
            DataSet ds = this.dal.GetList("id=" + id);
            try
            {
                string Path;
                // If no album row matches, Rows[0] throws and the catch shows the error before
                // anything is deleted. Only non-empty stored paths are mapped under the
                // application root and removed from disk.
                if (ds.Tables[0].Rows[0]["imgfile"].ToString() != "")
                {
                    Path = base.Server.MapPath(base.Request.ApplicationPath) + "/" + ds.Tables[0].Rows[0]["imgfile"].ToString();
                    MyFile.FileDelete(Path);
                }
                if (ds.Tables[0].Rows[0]["simgfile"].ToString() != "")
                {
                    Path = base.Server.MapPath(base.Request.ApplicationPath) + "/" + ds.Tables[0].Rows[0]["simgfile"].ToString();
                    MyFile.FileDelete(Path);
                }
                // The files go first, then the album row and the rows dalphoto deletes for the
                // same id, then the current page is rebound.
                this.dal.Delete(id);
                this.dalphoto.Delete(id);
                this.BindData(this.QueryStr());
            }
            catch (Exception ex)
            {
                message.Show(this.Page, "发生了错误:" + ex.Message);
                this.logger.Info("photo_list.aspx.cs " + ex.Message);
            }
        }

        protected void DataList1_ItemCommand(object source, DataListCommandEventArgs e)
        {
        }

        protected void DataList1_ItemCreated(object sender, DataListItemEventArgs e)
        {
            switch (e.Item.ItemType)
            {
                case ListItemType.Item:
                case ListItemType.AlternatingItem:
                {
                    LinkButton lb = new LinkButton();
                    lb = (LinkButton)e.Item.FindControl("lkDel");
                    // Only data rows get the handler; when the user declines the browser confirm,
                    // the delete postback is cancelled.
                    lb.Attributes.Add("onclick", "return confirm('确定要删除此相册及其相册下的所有照片吗？')");
                    break;
                }
            }
        }

        protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
        {
        }

        protected void DataList1_ItemDataBound1(object sender, DataListItemEventArgs e)
        {
        }

        private string QueryStr()
        {
            StringBuilder sqlWhere = new StringBuilder();
            // The site filter is always present, so the keyword clause starts with ' and'. The
            // keyword is trimmed, has its quotes doubled and is matched as a prefix: 'trip'
            // becomes title like 'trip%'.
            sqlWhere.Append(" siteid =" + base.SiteID);
            if (this.txtKeyWord.Text.Trim() != "")
            {
                sqlWhere.Append(" and title like '" + this.txtKeyWord.Text.Trim().Replace("'", "''") + "%'");
            }
            return sqlWhere.ToString();
        }

        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
            this.BindData(this.QueryStr());
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            this.PageSize = 12;
            if (!base.Page.IsPostBack)
            {
                // This first bind runs before the pager settings below, so it uses the field
                // PageSize and the pager's default page index.
                this.BindData(this.QueryStr());
                this.AspNetPager1.PageSize = this.PageSize;
                this.AspNetPager1.GroupingText = "";
                this.AspNetPager1.PrevPageText = "上一页";
                this.AspNetPager1.NextPageText = "下一页";
                this.AspNetPager1.FirstPageText = "首页";
                this.AspNetPager1.LastPageText = "尾页";
                this.AspNetPager1.ShowInputBox = ShowInputBox.Always;
                this.AspNetPager1.CurrentPageIndex = 1;
                this.AspNetPager1.AlwaysShow = true;
            }
        }
    }
}
