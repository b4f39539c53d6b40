namespace ObneLin.CMS.Web.Admin.goods
{
    public partial class attribute
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::ObneLin.CMS.Controls.ddlClass ddlgoodsclass;
        protected global::System.Web.UI.WebControls.Repeater repattribute;
        protected global::Wuqi.Webdiyer.AspNetPager AspNetPager1;
    }
}
