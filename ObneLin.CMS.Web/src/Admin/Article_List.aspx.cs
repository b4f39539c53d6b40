/*
 * Admin page that lists articles a page at a time and acts on them. QueryStr turns the filter
 * controls and the user's role into a SQL where clause, and BindData runs it through
 * sCommon.GetListPage and binds the repeater and pager. Every event handler ends by rebuilding
 * that clause and rebinding. Row commands and the batch dropdown read article ids from each row's
 * hidden field "hfid" and call st_article to delete articles, change their check flag, or write a
 * static HTML copy from a template. RecordCount and PageCount are shared between the paged query
 * and the pager.
 */
using System;
using System.Data;
using System.Text;
using ObneLin.FrameWork.Common;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using log4net;
using ObneLin.CMS.Config;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Template;


namespace ObneLin.CMS.Web.Admin
{
    public class Article_List : ObneLin.CMS.BLL.Page.BasePage
    {
        protected HtmlForm form1;
        protected DropDownList ddlClassID;
        protected CheckBox cbFlash;
        protected CheckBox cbIsTop;
        protected CheckBox cbHead;
        protected CheckBox cbCommend;
        protected TextBox txtKeyWord;
        protected Button btnQuery;
        protected Label lblMSG;
        protected Repeater Repeater_Article;
        protected DropDownList ddloperation;
        protected Button btOK;
        protected Wuqi.Webdiyer.AspNetPager AspNetPager1;

        /// <summary>
        /// Filled by GetListPage through ref parameters on each BindData call; only RecordCount is
        /// handed to the pager.
        /// </summary>
        private int RecordCount;
        private int PageCount;
        /// <summary>
        /// Rows per page; the same value goes to the paged query and to AspNetPager1.PageSize, so
        /// the two agree on page boundaries.
        /// </summary>
        int PageSize = 10;
        st_article dal = new st_article();
        st_class dd = new st_class();
        private ILog logger = LogManager.GetLogger("loginfo");

        protected void Page_Load(object sender, EventArgs e)
        {
            // The dropdown, the first page of data and the pager texts are set up once, on the
            // first request only; postbacks rebind through the event handlers.
            if (!IsPostBack)
            {
                BindDropDown();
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

        private void BindDropDown()
        {
            this.ddlClassID.DataSource = dd.BindClassToDropList("1");
            this.ddlClassID.DataTextField = "ClassName";
            this.ddlClassID.DataValueField = "ClassID";
            this.ddlClassID.DataBind();
            this.ddlClassID.Items.Insert(0, new ListItem("请选择分类", "0"));
        }
        /// <summary>
        /// sql is a where clause from QueryStr appended to the table name, so " where 1=1 and
        /// istop=1" gives "t_article  where 1=1 and istop=1" as the source. The page fetched is the
        /// pager's CurrentPageIndex, newest addtime first.
        /// </summary>
        private void BindData(string sql)
        {        

             ObneLin.CMS.SqlServerTask.sCommon obj = new ObneLin.CMS.SqlServerTask.sCommon();           
             DataSet ds = obj.GetListPage("id", "*", "t_article " + sql, "order by addtime desc", PageSize, this.AspNetPager1.CurrentPageIndex, ref RecordCount, ref PageCount);

            this.Repeater_Article.DataSource = ds;
            this.Repeater_Article.DataBind();
            int cout = ds.Tables[0].Rows.Count;
            // The pager needs the total count, not just this page's rows, to draw its page links.
            this.AspNetPager1.RecordCount = RecordCount;
        }

        protected void Repeater_Article_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {

            if (e.Item.ItemType == ListItemType.Footer)
            {
            }
        }

        protected void Repeater_Article_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            if (e.CommandName == "Move")
            {
                Response.Write("<script language='javascript'>alert('参数错误');</script>");
            }
            if (e.Item.ItemIndex != -1)
            { 
                //上移
                if (e.CommandName == "up")
                {
                    HiddenField hfid = (HiddenField)e.Item.FindControl("hfid");
                  
                    DataSet ds2 = dal.GetList("id=" + Convert.ToInt32(hfid.Value));
                    int oid = Convert.ToInt32(ds2.Tables[0].Rows[0]["orderid"].ToString());
                 
                    BindData(QueryStr());
                }

                //下移
                if (e.CommandName == "down")
                {
                    HiddenField hfid = (HiddenField)e.Item.FindControl("hfid");
                   
                    DataSet ds2 = dal.GetList("id=" + Convert.ToInt32(hfid.Value));
                    int oid = Convert.ToInt32(ds2.Tables[0].Rows[0]["orderid"].ToString());
                   
                    BindData(QueryStr());
                }

                //生成
                if (e.CommandName == "build")
                {
                    HiddenField hfid = (HiddenField)e.Item.FindControl("hfid");
                    string aid = Convert.ToInt32(hfid.Value).ToString();

                    DataSet targetAl = dal.GetList("id=" + aid);
                    int classid = Convert.ToInt32(targetAl.Tables[0].Rows[0]["classid"]);

                    DataSet sds = dd.GetList("classid=" + classid);
                    string classdir = sds.Tables[0].Rows[0]["classdir"].ToString();

                    string filepath = Server.MapPath("../themes/test/html/content.htm");
                    // The output folder is classdir followed by the current year and month with no
                    // separator or padding, so month 3 and month 12 give folder names of different
                    // lengths; the article id becomes the file name.
                    string newDir = Server.MapPath("../html/" + classdir + DateTime.Now.Year + DateTime.Now.Month + "/");
                    MyFile.CreateDirectory(newDir);
                    string newfile = newDir + aid + ".htm";

                    string HTML = MyFile.ReadFile(filepath);
                    HTML = Engine.replaceContent(HTML, aid.ToString(), classid.ToString());


                    // The relative path is stored on the article only when WriteFile reports
                    // success; otherwise the record keeps its old file name.
                    if (MyFile.WriteFile(newfile, HTML) == true)
                    {
                        // Built from the same pieces as newDir but relative to the site root, so
                        // it must stay in step with the folder and file built above.
                        string filename = "html/" + classdir + DateTime.Now.Year + DateTime.Now.Month + "/" + aid + ".htm";
                        dal.UpdateFileName(aid, filename);
                    }
                    BindData(QueryStr());
                }
            }
        }

        /// <summary>
        /// ItemCreated runs for every row, so the delete link of each data row gets a browser
        /// confirm that cancels the postback when the user declines. Header and footer are skipped
        /// because they have no "lkDel".
        /// </summary>
        protected void Repeater_Article_ItemCreated(object sender, RepeaterItemEventArgs e)
        {
            switch (e.Item.ItemType)
            {
                case ListItemType.Item:
                case ListItemType.AlternatingItem:
                    LinkButton lkDel = new LinkButton();
                    lkDel = (LinkButton)e.Item.FindControl("lkDel");
                    lkDel.Attributes.Add("onclick", "return confirm('确定要删除这篇文章吗？')");
                    break;
            }
        }

        /// <summary>
        /// Rebinds with the current filters; BindData reads CurrentPageIndex to pick which page to
        /// fetch.
        /// </summary>
        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
            BindData(QueryStr());
        }

        /// <summary>
        /// Filters are read afresh from the controls, while CurrentPageIndex is left as it is.
        /// </summary>
        protected void btnQuery_Click(object sender, EventArgs e)
        {            
            BindData(QueryStr());
        }


        /// <summary>
        /// 查询条件语句
        /// </summary>
        /// <returns></returns>
        private string QueryStr()
        {

            // Starting with "where 1=1" lets every optional condition below be appended as " and
            // ...", whichever of them apply.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.Append(" where 1=1");
            if (RoleID != "1")//不是超级管理员，需屏蔽数据管理
            {
                sb.Append(" and siteid=" + SiteID);
            }
            if (this.ddlClassID.SelectedValue != "0")
            {
                string classid = ddlClassID.SelectedValue;
                // Matches the class itself and every class whose parentpath lists it. Wrapping
                // parentpath in commas makes the match whole-id: for classid 5, a parentpath "1,5"
                // becomes ",1,5," and matches "%,5,%", while "1,15" becomes ",1,15," and does not.
                sb.Append(" and ( classid=" + classid + " or classid in (SELECT classid FROM t_class WHERE ',' + parentpath + ',' LIKE '%," + classid + ",%') )");
            }
            // Each ticked flag narrows the list further; the conditions are ANDed, so ticking two
            // flags shows only articles that have both.
            if (cbCommend.Checked)
            {
                sb.Append(" and commend=1");
            }
            if (cbFlash.Checked)
            {
                sb.Append(" and flash=1");
            }
            if (cbIsTop.Checked)
            {
                sb.Append(" and istop=1");
            }
            if (cbHead.Checked)
            {
                sb.Append(" and head=1");
            }
            // The title must start with the trimmed keyword; single quotes are doubled so the text
            // stays inside the SQL literal.
            if (txtKeyWord.Text.Trim() != "")
            {
                sb.Append(" and title like '" + txtKeyWord.Text.Trim().Replace("'", "''") + "%'");
            }

            return sb.ToString();
        }


        /// <summary>
        /// Applies the dropdown's batch action to every row whose "WillBeDeleted" box is ticked:
        /// "0" does nothing, "1" deletes, "2" and "3" set the check flag to 1 or 0, and "4" writes
        /// static pages. Only rows of the page currently shown are in Repeater_Article.Items, so
        /// rows on other pages are not touched.
        /// </summary>
        protected void btOK_Click(object sender, EventArgs e)
        {
            if (ddloperation.SelectedValue == "0")
            {
                return;
            }
            else if (ddloperation.SelectedValue == "1")
            {
      
                string[] box = new string[50];
                foreach (RepeaterItem i in Repeater_Article.Items)
                {
                    CheckBox check = (CheckBox)i.FindControl("WillBeDeleted");
                    HiddenField hfid = (HiddenField)i.FindControl("hfid");
                    if (check.Checked)
                    {
                        int zhangid = Convert.ToInt32(hfid.Value);
                        dal.Delete(zhangid);
                    }
                }
                // Rebinds so deleted rows disappear and the record count is recalculated.
                BindData(QueryStr());
            }
            else if (ddloperation.SelectedValue == "2")
            {
                string[] box = new string[50];
                foreach (RepeaterItem i in Repeater_Article.Items)
                {
                    CheckBox check = (CheckBox)i.FindControl("WillBeDeleted");
                    HiddenField hfid = (HiddenField)i.FindControl("hfid");
                    if (check.Checked)
                    {
                        int zhangid = Convert.ToInt32(hfid.Value);
                        dal.UpdateCheck(zhangid, 1);
                    }
                }
                BindData(QueryStr());
            }
            else if (ddloperation.SelectedValue == "3")
            {
                string[] box = new string[50];
                foreach (RepeaterItem i in Repeater_Article.Items)
                {
                    CheckBox check = (CheckBox)i.FindControl("WillBeDeleted");
                    HiddenField hfid = (HiddenField)i.FindControl("hfid");
                    if (check.Checked)
                    {
                        int zhangid = Convert.ToInt32(hfid.Value);
                       
                        dal.UpdateCheck(zhangid, 0);
                    }
                }
                BindData(QueryStr());
            }
            else if (ddloperation.SelectedValue == "4")
            {
                // Repeats the static-page steps of the "build" row command for each ticked row.
                foreach (RepeaterItem i in Repeater_Article.Items)
                {
                    CheckBox check = (CheckBox)i.FindControl("WillBeDeleted");
                    HiddenField hfid = (HiddenField)i.FindControl("hfid");
                    int zhangid=0;
                    if (check.Checked)
                    {
                        zhangid = Convert.ToInt32(hfid.Value);

                        DataSet targetAl = dal.GetList("id=" + zhangid);
                        int classid = Convert.ToInt32(targetAl.Tables[0].Rows[0]["classid"]);

                        DataSet sds = dd.GetList("classid=" + classid);
                        string classdir = sds.Tables[0].Rows[0]["classdir"].ToString();

                        string filepath = Server.MapPath("../themes/test/html/content.htm");
                        string newDir = Server.MapPath("../html/" + classdir + DateTime.Now.Year + DateTime.Now.Month + "/");
                        MyFile.CreateDirectory(newDir);
                        string newfile = newDir + zhangid + ".htm";

                        string HTML = MyFile.ReadFile(filepath);
                        HTML = Engine.replaceContent(HTML, zhangid.ToString(), classid.ToString());


                        if (MyFile.WriteFile(newfile, HTML) == true)
                        {
                            string filename = "html/" + classdir + DateTime.Now.Year + DateTime.Now.Month + "/" + zhangid + ".htm";
                            dal.UpdateFileName(zhangid.ToString(), filename);
                        }
                    }                
                }
            }
        }
    }
}
