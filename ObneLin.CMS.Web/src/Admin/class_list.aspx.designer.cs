namespace ObneLin.CMS.Web.Admin
{
    public partial class Class_List
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink2;
        protected global::System.Web.UI.WebControls.Label labclass;
        protected global::ObneLin.CMS.Controls.ddlChannel ddlChannel1;
        protected global::System.Web.UI.WebControls.DataList DataList1;
        protected global::Wuqi.Webdiyer.AspNetPager AspNetPager1;
    }
}
