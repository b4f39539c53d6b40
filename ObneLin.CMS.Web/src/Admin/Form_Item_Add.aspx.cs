/*
 * Builds and saves one field definition of a custom form. On first load it fills the item-type and
 * order dropdowns, and the OK click copies every input into an mt_Customform_Item and passes it to
 * st_Customform_Item. The presence of an "id" query value decides between Update and Add. formid
 * is read on every request, postbacks included, so the saved item keeps the form it was opened
 * for.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using ObneLin.CMS.Model;
using ObneLin.CMS.SqlServerTask;
using ObneLin.FrameWork.Common;

namespace ObneLin.CMS.Web.Admin
{
    public partial class Form_Item_Add : System.Web.UI.Page
    {
        st_Customform_Item dal = new st_Customform_Item();
        mt_Customform_Item model = new mt_Customform_Item();
        int formid = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing formid converts to 0, and non-numeric text throws FormatException.
            formid = Convert.ToInt32(Request["formid"]);
            if (!this.Page.IsPostBack)
            {
                Bindddlitemtype();
                if (Request["id"] != null)
                {
                    // Editing offers order numbers 1 to 3 with 3 preselected, while adding offers
                    // only 1.
                    BindOrderID(3);
                }
                else
                {
                    BindOrderID(1);
                }
            }
        }
        private void Bindddlitemtype()
        {
            // Both comma lists hold six entries for BindCtrl to fill ddlItemType with.
            string datavalue = "1,2,3,4,5,6";
            string datatext = "单行文本,多行文本,单选框,复选框,下拉框,时间日期";
            ObneLin.FrameWork.Common.Controls.BindCtrl(datavalue,datatext, ddlItemType);
        }
        //绑定序号
        private void BindOrderID(int count)
        {
            // A count below 1 leaves ddlorderid empty.
            if (count < 1)
                return;
            for (int k = 1; k <= count; k++)
            {
                ListItem li = new ListItem(k.ToString(), k.ToString());
                // Only the last entry is selected, so the highest number is the default.
                if (k == count)
                    li.Selected = true;
                ddlorderid.Items.Add(li);
            }
        }
        protected void BtnOK_Click(object sender, EventArgs e)
        {
            model.itemname = txtItemName.Text;
            model.fieldname = txtFieldName.Text;
            model.formid = formid;
            model.orderid = Convert.ToInt32(ddlorderid.SelectedValue);
            model.itemtype = ddlItemType.SelectedValue;
            // An empty or non-numeric max size throws FormatException here.
            model.itemsize = Convert.ToInt32(TxtMaxSize.Text);
            model.isnotnull = Convert.ToInt32(rblisnotnull.SelectedValue);
            model.defaultvalue = TxtDefault.Text;
            model.selectitem = TxtSelectItem.Text;
            model.prompt = txtPrompt.Text;
            model.addtime = System.DateTime.Now;
            if (Request["id"] != null)
            {
                model.id = Convert.ToInt32(Request["id"].ToString());
                // An edit stays on this page after saving.
                dal.Update(model);
            }
            else
            {
                dal.Add(model);
                // After an add the page reloads under the same formid, giving an empty form for
                // the next item.
                Response.Redirect("Form_Item_Add.aspx?formid=" + formid);
            }
        }
    }
}
