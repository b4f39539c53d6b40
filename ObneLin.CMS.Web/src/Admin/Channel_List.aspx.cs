/*
 * Lists t_channel rows one page at a time through AspNetPager1, optionally filtered to the site
 * picked in ddlSite1. On the first request Page_Load fills the site list, binds page one and sets
 * up the pager; on later postbacks the pager, the Query button and each row command rebind from
 * the WHERE clause that QueryStr rebuilds from the current control state. The row commands "build"
 * and "delete" act on the database or on disk before rebinding, so the grid shows their result.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ObneLin.CMS.SqlServerTask;
using System.Text;
using ObneLin.FrameWork.Common;
using ObneLin.CMS.BLL;
using System.Data;
using ObneLin.CMS.Config;
using log4net;

namespace ObneLin.CMS.Web.Admin
{
    public partial class Channel_List : System.Web.UI.Page
    {
        /// <summary>
        /// 每页显示的记录数
        /// </summary>
        private int PageSize = 10;
        private string UserName = "";
        st_article dal = new st_article();
        st_class dd = new st_class();
        private ILog logger = LogManager.GetLogger("loginfo");
        /// <summary>
        /// Both counts are filled by GetListPage through its ref parameters on every BindData call;
        /// RecordCount is then handed to the pager so it can work out the number of pages.
        /// </summary>
        private int RecordCount;
        private int PageCount;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (System.Web.HttpContext.Current.User.Identity.Name != null && System.Web.HttpContext.Current.User.Identity.Name != string.Empty)
            {
               UserName= System.Web.HttpContext.Current.User.Identity.Name;
            }
            logger.Info("okoko");
            if (!Page.IsPostBack)
            {
                BindDropDownList();
                BindData(QueryStr());
                // BindData has already run by this point, using the PageSize field rather than the
                // pager's setting, so the pager is given the same value to keep its page links in
                // step with the rows returned.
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
        private void BindDropDownList()
        {
            ddlSite1.ParentID = "0";
            ddlSite1.Bind();
        }
        /// <summary>
        /// Asks sCommon.GetListPage for one page of t_channel keyed on channelid, newest first,
        /// using the pager's current page index, then binds the rows and passes the total count
        /// back to the pager.
        /// </summary>
        private void BindData(string sql)
        {
            sCommon common = new sCommon();
            // The WHERE clause is appended to the table name, so with site 3 selected the source
            // argument becomes "t_channel  where 1=1 and siteid = '3'".
            DataSet ds = common.GetListPage("channelid", "*", "t_channel " + sql, "order by channelid desc", PageSize, AspNetPager1.CurrentPageIndex, ref RecordCount, ref PageCount);
            Repeater1.DataSource = ds;
            Repeater1.DataBind();
            int cnt = ds.Tables[0].Rows.Count;
            AspNetPager1.RecordCount = RecordCount;
        }
        protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Footer)
            {

            }
        }

        /// <summary>
        /// Header and footer items have ItemIndex -1, so the guards below limit the real commands
        /// to data rows; "Move" only writes an alert script into the response.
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
                string ArticleID = e.CommandArgument.ToString();
                DataSet ds = dal.GetList("id=" + ArticleID);
                int OrderID = Convert.ToInt32(ds.Tables[0].Rows[0]["orderid"].ToString());
                BindData(QueryStr());
            }
            else if (e.Item.ItemIndex != -1 && e.CommandName == "down")
            {
                //下降
                string ArticleID = e.CommandArgument.ToString();
                DataSet ds = dal.GetList("id=" + ArticleID);
                int OrderID = Convert.ToInt32(ds.Tables[0].Rows[0]["orderid"].ToString());
                BindData(QueryStr());
            }
            else if (e.Item.ItemIndex != -1 && e.CommandName == "build")
            {
                // Looks up the article's classid, then that class's classdir, to choose the folder
                // the static page is written to.
                string ArticleID = e.CommandArgument.ToString();
                DataSet dt_a = dal.GetList("id=" + ArticleID);
                int classId = Convert.ToInt32(dt_a.Tables[0].Rows[0]["classid"]);
                DataSet ds = dd.GetList("classid=" + classId);
                string classDirectory = ds.Tables[0].Rows[0]["classdir"].ToString();
                string fromPath = Server.MapPath("../themes/test/html/content.htm");
                // The folder name is classdir followed directly by the current year and the
                // unpadded month, so month 3 adds a trailing "3" and not "03"; no separator is
                // inserted between classdir and the year.
                string toPath = Server.MapPath("../html/" + classDirectory + DateTime.Now.Year + DateTime.Now.Month + "/");
                MyFile.CreateDirectory(toPath);
                string toFilePath = toPath + ArticleID + ".htm";
                string body = MyFile.ReadFile(fromPath);
                // The shared template content.htm is read and filled for this article and class
                // before it is saved as {ArticleID}.htm.
                body = ObneLin.CMS.Template.Engine.replaceContent(body, ArticleID.ToString(), classId.ToString());
                // The relative file name is stored on the article only when WriteFile reports
                // success, so a failed write leaves the previous stored name unchanged.
                if (MyFile.WriteFile(toFilePath, body))
                {
                    string saveFileName = "html/" + classDirectory + DateTime.Now.Year + DateTime.Now.Month + "/" + ArticleID + ".htm";
                    dal.UpdateFileName(ArticleID, saveFileName);
                }
                BindData(QueryStr());
            }
            else if (e.Item.ItemIndex != -1 && e.CommandName == "delete")
            {
                new st_Channel().Delete(Convert.ToInt32(e.CommandArgument));
                BindData(QueryStr());
            }
        }


        /// <summary>
        /// Runs on data rows only, since header and footer rows have no lkDel; it also runs when
        /// rows are rebuilt on postback, so the delete confirmation prompt stays attached after a
        /// page change.
        /// </summary>
        protected void Repeater1_ItemCreated(object sender, RepeaterItemEventArgs e)
        {
            ListItemType type = e.Item.ItemType;
            if (type == ListItemType.Item || type == ListItemType.AlternatingItem)
            {
                LinkButton lk = new LinkButton();
                lk = (LinkButton)e.Item.FindControl("lkDel");
                lk.Attributes.Add("onclick", "return confirm('确定要删除这篇文章吗？')");
            }
        }
        /// <summary>
        /// The pager has already moved to the new CurrentPageIndex by the time this runs, and
        /// BindData reads that index.
        /// </summary>
        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
            BindData(QueryStr());
        }
        protected void btnQuery_Click(object sender, EventArgs e)
        {
            BindData(QueryStr());
        }
        /// <summary>
        /// " where 1=1" lets each filter start with " and"; a site value of 3 gives " where 1=1 and
        /// siteid = '3'", and any single quote in the value is doubled. A selected value of "0"
        /// adds no site filter.
        /// </summary>
        private string QueryStr()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" where 1=1");
            if (ddlSite1.SelectedValue != "0")
            {
                sb.Append(" and siteid = '" + ddlSite1.SelectedValue.Replace("'", "''") + "'");
            }
            return sb.ToString();
        }
    }
}
