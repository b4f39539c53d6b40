namespace ObneLin.CMS.Web.Admin.goods.order
{
    public partial class order
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HiddenField hfems;
        protected global::System.Web.UI.WebControls.HiddenField hfeyb;
        protected global::System.Web.UI.WebControls.HiddenField hfself;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Repeater cartRepeater;
        protected global::System.Web.UI.WebControls.Label lblCartTotal;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::System.Web.UI.WebControls.DropDownList ddlprovince;
        protected global::System.Web.UI.UpdatePanel UpdatePanel4;
        protected global::System.Web.UI.WebControls.DropDownList ddlcity;
        protected global::System.Web.UI.UpdatePanel UpdatePanel5;
        protected global::System.Web.UI.WebControls.DropDownList ddlqu;
        protected global::System.Web.UI.WebControls.TextBox txtyname;
        protected global::System.Web.UI.WebControls.TextBox txtymobile;
        protected global::System.Web.UI.WebControls.TextBox txtyaddress;
        protected global::System.Web.UI.WebControls.TextBox txtconsignee;
        protected global::System.Web.UI.WebControls.TextBox txtemail;
        protected global::System.Web.UI.WebControls.TextBox txtadress;
        protected global::System.Web.UI.WebControls.TextBox zipcode;
        protected global::System.Web.UI.WebControls.TextBox txttel;
        protected global::System.Web.UI.WebControls.TextBox txtmobile;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Repeater Repeater2;
        protected global::System.Web.UI.WebControls.TextBox txtRemark;
        protected global::System.Web.UI.WebControls.CheckBox cbinvoice;
        protected global::System.Web.UI.WebControls.TextBox txtinvoice;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.Label lblOrderMsg;
        protected global::System.Web.UI.WebControls.Label lblOrderTatol;
        protected global::System.Web.UI.WebControls.ImageButton btnCreateOrder;
    }
}
