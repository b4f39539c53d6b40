namespace ObneLin.CMS.Web.Admin.goods.ship
{
    public partial class ShipModeAdd
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.RadioButtonList rblgateway;
        protected global::System.Web.UI.WebControls.DropDownList ddlweight;
        protected global::System.Web.UI.WebControls.DropDownList ddladdweight;
        protected global::System.Web.UI.WebControls.CheckBox isprotect;
        protected global::System.Web.UI.WebControls.TextBox txtprotect_rate;
        protected global::System.Web.UI.WebControls.TextBox txtminprice;
        protected global::System.Web.UI.WebControls.TextBox txtmaxprice;
        protected global::System.Web.UI.WebControls.RadioButtonList rbltype;
        protected global::System.Web.UI.WebControls.CheckBox cbdisabled;
        protected global::System.Web.UI.WebControls.TextBox txtprice;
        protected global::System.Web.UI.WebControls.TextBox txtaddprice;
        protected global::System.Web.UI.WebControls.TextBox txtlevel;
        protected global::System.Web.UI.WebControls.RadioButtonList rblstatus;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Label lbresult;
    }
}
