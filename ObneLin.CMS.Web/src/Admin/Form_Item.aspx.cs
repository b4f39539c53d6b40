/*
 * Admin page that lists the fields of one custom form, ten per page. The form id and display name
 * come from the query string. QueryStr turns the id into a where clause, and BindData asks
 * sCommon.GetListPage for one page of T_Customform_item rows and hands the total to the pager.
 * Each pager change binds again using the pager's current index.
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
using ObneLin.CMS.Config;
using System.Text;
namespace ObneLin.CMS.Web.Admin
{
    public partial class Form_Item : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {

                if (Request["id"] != null)
                {
                    string formid = Request["id"].ToString();
                    // Once id is present, formname must be present too, since ToString on a
                    // missing value throws. The name is HTML-encoded before display.
                    string formname = Request["formname"].ToString();
                    hlnewitem.NavigateUrl = "Form_Item_Add.aspx?formid=" + formid;
                    litFormName.Text = HttpUtility.HtmlEncode(formname);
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
        }

        private string QueryStr()
        {
            StringBuilder sbr2 = new StringBuilder();
            // Convert.ToInt32 lets only a number into the clause, so id=7 gives " where formid=7",
            // and a non-numeric id throws.
            sbr2.Append(" where formid=" + Convert.ToInt32(Request["id"]));

            return sbr2.ToString();
        }
        private void BindData(string sql)
        {
            sCommon dal = new sCommon();

            // GetListPage fills RecordCount and PageCount through ref parameters, and only
            // RecordCount is passed on to the pager.
            DataSet ds = dal.GetListPage("ID", "*", "T_Customform_item " + sql, "order by ID desc", PageSize, AspNetPager1.CurrentPageIndex, ref RecordCount, ref PageCount);

            rep1.DataSource = ds;
            rep1.DataBind();
            int RecordNum = ds.Tables[0].Rows.Count;
            AspNetPager1.RecordCount = RecordCount;
        }

        #region 翻页
        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
            BindData(QueryStr());
        }
        #endregion
      
 

        private int PageSize = 10; //控制一页显示的记录行数
        private int RecordCount; //保存记录总数
        private int PageCount; //保存总页数


        /// <summary>
        /// Shows a stored item type by its FormItemType name. Null or DBNull gives an empty string,
        /// and text that Enum.Parse rejects gives "未知". A number is accepted even if no member has
        /// it, and is then printed as that number.
        /// </summary>
        protected string GetTypeName(object obj){
            if (obj != null && obj != System.DBNull.Value)
            {

                try
                {
                    return System.Enum.Parse(typeof(FormItem.FormItemType), obj.ToString()).ToString();
                }
                catch
                {
                    return "未知";
                }
            }
            else
            {
                return "";
            }
        }
    }
}
