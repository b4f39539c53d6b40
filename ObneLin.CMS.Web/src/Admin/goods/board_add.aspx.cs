/*
 * Page that adds or edits a board entry. The mode comes from the "action" query value: 0 means
 * add, and any other number means edit the record named by "id". On the first load it fills the
 * class drop-down from the boardType enum and, in edit mode, loads the record into the form.
 * btCommit_Click reads the form into the model, adds or updates the entry to match the mode, and
 * then redirects to board_list.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using ObneLin.CMS.Config;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Model;

namespace ObneLin.CMS.Web.Admin.goods
{
    public class board_add : System.Web.UI.Page
    {
        protected System.Web.UI.UserControl Top1;
        protected System.Web.UI.UserControl left1;
        protected System.Web.UI.HtmlControls.HtmlForm Form2;
        protected System.Web.UI.WebControls.TextBox txtTitle;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.DropDownList boardclass;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.TextBox content5;
        protected System.Web.UI.WebControls.Button btCommit;
        protected System.Web.UI.UserControl friendlink1;
        protected System.Web.UI.UserControl Foot1;

        dbt_board dal = new dbt_board();
        mt_board model = new mt_board();
        int action = 0;
        protected void Page_Init(object sender, EventArgs e)
        {
            // Sets the FCKeditor upload folder to the Application "Path" value plus "/images/"
            // before the page loads.
            Session["FCKeditor:UserFilesPath"] = Application["Path"] + "/images/";
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindBoardTypes();
                // "action" must be present and numeric; when it is missing, ToString on null
                // throws.
                action = Convert.ToInt32(Request.QueryString["action"].ToString());
                if (action != 0)
                {
                    BindData();
                }
            }
        }

        public void BindData()
        {
            int id = Convert.ToInt32(Request.QueryString["id"].ToString());
            model = dal.GetModel(id);

            this.txtTitle.Text = model.title;
            this.content5.Text = Server.HtmlDecode(model.content);
            // classid is matched as text against the enum item values, so it must equal one of
            // those numbers as a string.
            this.boardclass.SelectedValue = model.classid;
        }

        public void BindBoardTypes() {
            // Each item's text is the enum member name and its value is the underlying number as a
            // string, so a member with value 2 gets the value "2".
            foreach (int item in Enum.GetValues(typeof(ObneLin.CMS.Config.Enum.EnumGoods.boardType)))
            {
                //将枚举类型的名字转成字符串并将它添加到你的下拉框中，作为下拉框的Item的Text属性 
                this.boardclass.Items.Add(new ListItem(Enum.GetName(typeof(ObneLin.CMS.Config.Enum.EnumGoods.boardType), item), item.ToString()));
            } 
        }

        protected void btCommit_Click(object sender, EventArgs e)
        {
            model.title = this.txtTitle.Text;
            action = Convert.ToInt32(Request.QueryString["action"].ToString());

            // Content is HTML-encoded for storage, and BindData decodes it again; apostrophes are
            // then removed.
            String value = Server.HtmlEncode(content5.Text).Replace("'", "");
            model.content = value;

            model.classid = this.boardclass.SelectedValue;

            model.AddTime = DateTime.Now;
            // AddTime and EndDate are both set to the current time on every save, including edits.
            model.EndDate = DateTime.Now;
            

            try
            {
                if (action == 0)
                {
                    dal.Add(model);
                }
                else
                {
                    model.id = Convert.ToInt32(Request.QueryString["id"].ToString());
                    dal.Update(model);
                }
                // Passing false skips Response.End, so no ThreadAbortException reaches the catch;
                // the catch writes any save error straight into the response.
                Response.Redirect("board_list.aspx", false);
            }
            catch (System.Exception ex)
            {
                Response.Write(ex.Message);
            }
        }
    }
}
