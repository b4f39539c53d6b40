namespace ObneLin.CMS.Web.Admin
{
    public partial class Channel_List
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::ObneLin.CMS.Controls.ddlSite ddlSite1;
        protected global::System.Web.UI.WebControls.Button btnQuery;
        protected global::System.Web.UI.WebControls.Label lblMSG;
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
        protected global::Wuqi.Webdiyer.AspNetPager AspNetPager1;
    }
}
