/*
 * Download detail page: for a numeric id in the request, it increases the item's counter, binds
 * the item's row to the softrep repeater and keeps the item's name in softname for the markup.
 * getbfb gives the markup the share of the first count within the sum of both counts.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ObneLin.CMS.Template;
using ObneLin.CMS.Controls;
using ObneLin.CMS.SqlServerTask;

namespace ObneLin.CMS.Web.sm.soft
{
    public partial class soft : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request["id"]))
                {
                    BindData(Request["id"].ToString());
                }
            }
        }

        private void BindData(string id)
        {
            int softId;
            // A missing or non-numeric id returns before any query runs, and only the parsed
            // integer goes into the filter text.
            if (!int.TryParse(id, out softId))
            {
                return;
            }
            st_download dll = new st_download();
            dll.updateCount(softId.ToString());
            DataSet ds = dll.GetList(" softid=" + softId);
            if (ds.Tables[0].Rows.Count > 0)
                softname = ds.Tables[0].Rows[0]["softname"].ToString();
            softrep.DataSource = ds;
            softrep.DataBind();
        }

        public string softname = "";

        public string getbfb(string num1, string num2) {

            if (num2 == "0" || num1 == "0")
            {
                return "0%"; 
            }
            else {
                try
                {
                    // Share of num1 in num1 + num2, rounded to two places: 3 and 1 give 3 / 4 ×
                    // 100 = 75.00%; unparsable input or a zero sum is caught and gives 0%.
                    return (Math.Round((decimal)Convert.ToInt32(num1) / (Convert.ToInt32(num1) + Convert.ToInt32(num2)) * 100, 2) + "%");
               }catch{
                    return "0%"; 
                }
            }
        }
    }
}
