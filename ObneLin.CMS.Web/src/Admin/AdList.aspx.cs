/*
 * Lists the current site's advertisements in a paged repeater, with keyword search, single and
 * batch deletion, and a preview of each ad's image or Flash file. First load, pager clicks,
 * searches and deletes all rebuild the WHERE clause with QueryStr and pass it to BindData.
 * BindData fetches one page and updates the pager's record total. Deleting a single ad also
 * overwrites the script file of the ad's position with an empty document.writeln call. The pager's
 * display settings are applied on the first request only.
 */
using System;
using System.Data;
using System.Configuration;
using System.Text;
using ObneLin.FrameWork.Common;
using ObneLin.CMS.Config;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Model;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using log4net;
using ObneLin.CMS.BLL.Page;
namespace ObneLin.CMS.Web.Admin
{
    public partial class AdList : BasePage
    {
        #region 成员变量
        ST_Adlist dal = new ST_Adlist();
        st_class dd = new st_class();
        private int PageSize = 10; //每页10条数据
        private ILog logger = LogManager.GetLogger("loginfo");
        /// <summary>
        /// Filled by reference from GetListPage on every bind; only RecordCount is handed on to the
        /// pager.
        /// </summary>
        private int RecordCount;
        private int PageCount;
        #endregion

        #region 页面加载

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // The first page is bound before the pager is configured, because the query takes
                // its size from the PageSize field and not from the pager.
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

        #endregion

        #region 绑定数据源

        /// <summary>
        /// 绑定表格
        /// </summary>
        private void BindData(String sql)
        {
            sCommon dbt_common = new sCommon();
            // The WHERE text is appended to the table name, so it must be empty or begin with a
            // space, as QueryStr builds it. Rows come newest id first, one page of PageSize rows
            // at the pager's current index.
            DataSet ds = dbt_common.GetListPage("id", "*", "t_adlist " + sql, "order by id desc", PageSize, AspNetPager1.CurrentPageIndex, ref RecordCount, ref PageCount);
            Repeater1.DataSource = ds;
            Repeater1.DataBind();
            
            int count = ds.Tables[0].Rows.Count;
            // The filtered total drives the pager's links: for example, 35 matching ads at 10 per
            // page give 4 pages.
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

                HiddenField hfid = (HiddenField)e.Item.FindControl("hfid");
                string id = Convert.ToInt32(hfid.Value).ToString();
                DataSet ds = dal.GetList("id=" + id);
                int orderid = Convert.ToInt32(ds.Tables[0].Rows[0]["orderid"].ToString());

                BindData(QueryStr());



            }

            else if (e.Item.ItemIndex != -1 && e.CommandName == "delete")
            {
                DataRowView rowview = (DataRowView)e.Item.DataItem;
                Int32 NewsID = Convert.ToInt32(e.CommandArgument.ToString());
                // The ad is loaded before it is deleted, because its boardid is still needed
                // afterwards to find the position's script file.
                MT_Adlist ad = dal.GetModel(NewsID);
                dal.Delete(NewsID);
                sT_AdPlace bll = new sT_AdPlace();
                DataTable dt = bll.GetList(" boardid=" + ad.boardid).Tables[0];
                // The first row of the matching ad position supplies the script file name; if no
                // position matches, this line throws.
                string codeFileName = dt.Rows[0]["filename"].ToString();
                string sitedir = ConfigurationSettings.AppSettings["sitedir"].ToString();
                File_Upload file = new File_Upload();

                // A virtual path under the folder named by the sitedir setting, mapped to a
                // physical folder and created if absent.
                string SavePath = SysConfig.BasePath + "/" + sitedir + "/adjs/";  //广告js文件路径

                SavePath = Server.MapPath(SavePath);
                MyFile.CreateDirectory(SavePath);

                string filePath = SavePath + codeFileName;
                string content = "";
                // With content empty the file holds document.writeln(""), so a page including this
                // script writes nothing into the ad slot.
                string textStr = "document.writeln(\"" + content + "\")";
                MyFile.WriteFile(filePath, textStr);

                BindData(QueryStr());
            }
        }

        /// <summary>
        /// 文章状态，是否审核
        /// </summary>
        public string GetPassed(string Passed)
        {
            // Returns 已审核 only for "0"; any other value, such as "1" or an empty string, gives
            // 未审核.
            return Passed == "0" ? "已审核" : "未审核";
        }

        protected void DataList1_ItemCreated(object sender, DataListItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {

                LinkButton lnkbtn = new LinkButton();
                lnkbtn = (LinkButton)e.Item.FindControl("lkDel");
                lnkbtn.Attributes.Add("onclick", "return confirm('确定要删除这篇文章吗？')");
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
            // " where 1=1" lets each later condition start with " and" without checking whether it
            // is the first.
            strbuilder.Append(" where 1=1");
            strbuilder.Append(" and siteid =" + SiteID);
            if (txtKeyWord.Text.Trim() != "")
            {
                // Doubling single quotes keeps the keyword inside the SQL literal, and the
                // trailing % makes a prefix match: ab'c becomes title like 'ab''c%'.
                strbuilder.Append(" and title like '" + txtKeyWord.Text.Trim().Replace("'", "''") + "%'");
            }
            return strbuilder.ToString();
        }
        #endregion

        #region 批量删除
        protected void btOK_Click(object sender, EventArgs e)
        {
            // "0" is the no-op choice; only "1" deletes, and any other value does nothing.
            if (ddloperation.SelectedValue == "0")
            {
                return;
            }
            if (ddloperation.SelectedValue == "1")
            {
                // Only the rows of the page now shown are walked. Each checked row is deleted by
                // the id in its hidden field, and the list is rebound once after the loop.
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

        #region 设置栏目
        protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                DataRowView drv = (DataRowView)e.Item.DataItem;

                Label labpic = (Label)e.Item.FindControl("labpic");
                // "0" renders an image at 250×60 and "1" a Flash object at 250×80, both from
                // BasePath plus picurl. Any other value sets no markup.
                if (drv["isflash"].ToString() == "0")
                {

                    labpic.Text = "<img src=" + SysConfig.BasePath + "/" + drv["picurl"].ToString() + " width=250 height=60 />";//图片广告
                }
                else if (drv["isflash"].ToString() == "1")//动画广告
                {
                    labpic.Text = "<object  classid='clsid:d27cdb6e-ae6d-11cf-96b8-444553540000' codebase='http://fpdownload.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=8,0,0,0'";
                    labpic.Text += " width='250' height='80'>";
                    labpic.Text += "<param name='movie' value='" + SysConfig.BasePath + "/" + drv["picurl"].ToString() + "' />";
                    labpic.Text += "<embed src='" + SysConfig.BasePath + "/" + drv["picurl"].ToString() + "' quality='high' pluginspage='http://www.macromedia.com/go/getflashplayer'";
                    labpic.Text += " type='application/x-shockwave-flash' width='250' height='80'></embed></object>";
                }


            }
        }
        #endregion

    }
}
