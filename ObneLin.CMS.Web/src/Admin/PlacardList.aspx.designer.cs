namespace ObneLin.CMS.Web.Admin
{
    public partial class PlacardList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtKeyWord;
        protected global::System.Web.UI.WebControls.Button btnQuery;
        protected global::System.Web.UI.WebControls.Label lblMSG;
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
        protected global::System.Web.UI.WebControls.DropDownList ddloperation;
        protected global::System.Web.UI.WebControls.Button btOK;
        protected global::Wuqi.Webdiyer.AspNetPager AspNetPager1;
    }
}
