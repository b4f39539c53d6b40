/*
 * Edits one class of a channel in the admin area. Page_Load reads ChannelID, ParentID, ClassID and
 * ClassName from the query string on every request. On the first request it fills the parent
 * drop-down with the channel's class tree, loads the stored class row into the form, then applies
 * query-string values. Button1_Click reloads the stored model by ClassID, copies the form onto it,
 * saves it and returns to the class list. Changing the content page format shows a sample article
 * URL built from the host, port, site directory, channel directory and class directory.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ObneLin.CMS.SqlServerTask;
using Model = ObneLin.CMS.Model;
using ObneLin.CMS.BLL.Page;

namespace ObneLin.CMS.Web.Admin
{
    public partial class class_modify : BasePage
    {
        /// <summary>
        /// ChannelID stays "-1" when the query string has none; it is passed to GetClass and
        /// written back to the model on save.
        /// </summary>
        string ChannelID = "-1";
        string ClassID = "-1";
        string ClassName = "";
        /// <summary>
        /// The parent taken from the query string; BindClass preselects it in the drop-down.
        /// </summary>
        int ParentID;
        st_class dal = new st_class();
        Model.mt_class model = new Model.mt_class();
        /// <summary>
        /// Read from the sitedir app setting when the page object is created; with ChannelDir it
        /// forms the first path segments of the sample URL.
        /// </summary>
        string SiteDir = ConfigurationManager.AppSettings["sitedir"].ToString();
        string ChannelDir = "Article";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request["ChannelID"] != null)
            {
                ChannelID = Request["ChannelID"].ToString();
            }
            // These reads run on postbacks too, so ClassID and ChannelID are set when
            // Button1_Click runs.
            ParentID= Convert.ToInt32(Request["ParentID"].ToString());
            ClassID = Request["ClassID"].ToString();
            ClassName = Server.UrlDecode(Request["ClassName"].ToString());
            if (!Page.IsPostBack)
            {
                BindClass(ChannelID);
                BindData(ClassID);
                // The query-string name, directory and link replace the values BindData loaded
                // from the row.
                txtClassName.Text = ClassName;
                txtClassDir.Text = Request["classdir"].ToString();
                txtLinkUrl.Text = Request["linkurl"].ToString();
                ViewState["ClassType"] = 1;
            }
        }

        #region BindData(绑定)
        private void BindData(string classid)
        {
            int id;
            // A ClassID that does not parse leaves id at 0, so the filter becomes classid=0; with
            // no matching row the form keeps its defaults.
            int.TryParse(classid, out id);
            DataSet ds = dal.GetList("classid=" + id);
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                txtClassDir.Text = row["classdir"].ToString();
                txtClassName.Text = row["classname"].ToString();
                txtListPageTemplate.Text = row["listpagetemplate"].ToString();// 列表页模板
                txtListNavigation.Text = row["listnavigation"].ToString();// 列表页导航条
                txtContentPageTemplate.Text = row["contentpagetemplate"].ToString();// 内容页模板
                txtContentNavigation.Text = row["contentnavigation"].ToString();// 内容页导航条
                ddlContentPageFormat.SelectedValue = row["contentpageformat"].ToString(); //内容页格式
               
                // DataRow column lookup falls back to a case-insensitive match, so these read the
                // same columns as the lines above.
                txtListNavigation.Text = row["ListNavigation"].ToString();// 列表页导航条
                txtContentNavigation.Text = row["ContentNavigation"].ToString();// 内容页导航条

                // Only the string "1" checks the box; any other value, including empty, leaves it
                // unchecked.
                ckShowOnIndex.Checked = row["ShowOnIndex"].ToString() == "1" ? true : false;
                txtReadme.Text = row["Readme"].ToString();// 分类说明
            }
        }
        private void BindClass(string channelid)
        {

            // The top-level item "0" is added first, so it exists even when the channel has no
            // classes.
            ddlClassID.Items.Add(new ListItem("设置为一级分类", "0"));
            DataTable dt = dal.GetClass(channelid);
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Only top-level rows start a branch, and BindChildData inserts their
                    // descendants right after them, giving a depth-first list; rows not reachable
                    // from a top-level class are not listed.
                    if (dr["ParentID"].ToString().Trim() == "0")//绑定一级栏目
                    {
                        ddlClassID.Items.Add(new ListItem(dr["ClassName"].ToString(), dr["ClassID"].ToString()));
                        BindChildData(dt, dr["ClassID"].ToString(), 1);//绑定对应的子分类
                    }
                }
                ListItem li = ddlClassID.Items.FindByValue(ParentID.ToString());
                // If ParentID is not in the list, e.g. 99 when no class 99 is listed, the
                // top-level item is selected instead.
                if (li == null)
                {
                    ddlClassID.Items.FindByValue("0").Selected = true;//绑定正常的分类
                }
                else
                {
                    ddlClassID.Items.FindByValue(ParentID.ToString()).Selected = true;//绑定正常的分类
                }
            }
        }


        /// <summary>
        /// 迭代绑定子分类
        /// </summary>
        /// <param name="dt">传入数据表</param>
        /// <param name="ClassID">ClassID</param>
        /// <param name="n">层次</param>
        private void BindChildData(DataTable dt, string ClassID, int n)
        {
            // Children come from filtering the already loaded table, highest ClassID first, with
            // no further database call; each child is followed at once by its own children, one
            // level deeper.
            DataRow[] dr = dt.Select("ParentID=" + ClassID, "ClassID desc");
            for (int i = 0; i < dr.Length; i++)
            {
                ddlClassID.Items.Add(new ListItem(SpaceLength(n) + dr[i]["ClassName"].ToString(), dr[i]["ClassID"].ToString()));
                BindChildData(dt, dr[i]["ClassID"].ToString(), n + 1);
            }
        }

        /// <summary>
        /// 生成下拉框前的分类前的层次符号及空格
        /// </summary>
        /// <param name="i">传入递推的次数</param>
        /// <returns></returns>
        private string SpaceLength(int i)
        {
            // Builds i full-width spaces followed by └; e.g. i=2 gives two spaces then └, so a
            // depth-2 class reads as indented under its parent.
            string s = "";
            for (int j = 0; j < i; j++)
            {
                s += "　";
            }
            return s + "└";
        }
        #endregion

        protected void Button1_Click(object sender, EventArgs e)
        {
            // These locals shadow the fields; loading the stored model keeps the values of fields
            // not on the form.
            st_class dal = new st_class();
            Model.mt_class model = new Model.mt_class();
            model = dal.GetModel(ClassID);
            // Removes every "|--" and every plain space from the name, so "My Class" is saved as
            // "MyClass".
            model.ClassName = txtClassName.Text.Trim().Replace("|--", "").Replace(" ", "");//分类名称
            // The value is "0" for a top-level class or the ClassID of the chosen parent.
            model.ParentID = Convert.ToInt32(ddlClassID.SelectedValue);//上级分类ID
            model.Readme = txtReadme.Text;//分类说明
            model.ChannelID = ChannelID;
            model.LinkUrl = txtLinkUrl.Text;//栏目链接
            model.ClassType = 1;
            model.ClassDir = txtClassDir.Text;//栏目路径
            model.LinkUrl = txtLinkUrl.Text;//栏目链接                    
            model.ListPageTemplate = txtListPageTemplate.Text;//栏目列表页模板
            model.ContentPageTemplate = txtContentPageTemplate.Text;//栏目内容页模板
            model.ContentPageFormat = ddlContentPageFormat.SelectedValue;//栏目内容页格式
            model.ListNavigation = txtListNavigation.Text; // 列表页导航条
            model.ContentNavigation = txtContentNavigation.Text;// 内容页导航条
            model.ShowOnIndex = ckShowOnIndex.Checked ? 1 : 0;
            // Only Update and the redirect are inside the try; an error is shown in red in labmsg
            // and the form stays open.
            try
            {
                int r = dal.Update(model, model.ParentID, ClassID);
                Response.Redirect("class_list.aspx?ChannelID=" + ChannelID);
            }
            catch (Exception ex)
            {
                labmsg.Style["color"] = "red";
                labmsg.Text = "发生了错误，错误信息:" + ex.Message;
            }
        }

        protected void ddlContentPageFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            string portStr = "";
            // The port is added only when it is not 80; port 8080 gives host:8080.
            if (Request.Url.Port != 80)
            {
                portStr = ":" + Request.Url.Port;
            }
            string pathSplitStr = @"/";
            string classPath = pathSplitStr;

            // With an empty class directory no separator follows it, so the sample file comes
            // right after the channel directory; with "news" the path ends in news/ then the
            // sample.
            if (txtClassDir.Text.Trim() == "")
            {
                classPath = "";
            }

            // The sample's date and ID parts follow the chosen pattern; a format not listed here
            // leaves the label unchanged.
            if (ddlContentPageFormat.SelectedValue == "{yyyy}-{MM}/{dd}/{ID}.html")
            {
                labContentPageFormat.Text = "http://" + Request.Url.Host + portStr + pathSplitStr + SiteDir + pathSplitStr + ChannelDir + pathSplitStr + txtClassDir.Text + classPath + "2011-08/25/1234.html";
            }
            else if (ddlContentPageFormat.SelectedValue == "{yyyy}-{MM}-{dd}/{ID}.html")
            {
                labContentPageFormat.Text = "http://" + Request.Url.Host + portStr + pathSplitStr + SiteDir + pathSplitStr + ChannelDir + pathSplitStr + txtClassDir.Text + classPath + "2011-08-25/1234.html";
            }
            else if (ddlContentPageFormat.SelectedValue == "{yyyy}-{MM}/{ID}.html")
            {
                labContentPageFormat.Text = "http://" + Request.Url.Host + portStr + pathSplitStr + SiteDir + pathSplitStr + ChannelDir + pathSplitStr + txtClassDir.Text + classPath + "2011-08/1234.html";
            }
            else if (ddlContentPageFormat.SelectedValue == "{ID}.html")
            {
                labContentPageFormat.Text = "http://" + Request.Url.Host + portStr + pathSplitStr + SiteDir + pathSplitStr + ChannelDir + pathSplitStr + txtClassDir.Text + classPath + "1234.html";
            }
        }
    }
}
