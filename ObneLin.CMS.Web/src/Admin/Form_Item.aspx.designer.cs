namespace ObneLin.CMS.Web.Admin
{
    public partial class Form_Item
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Literal litFormName;
        protected global::System.Web.UI.WebControls.HyperLink hlnewitem;
        protected global::System.Web.UI.WebControls.Repeater rep1;
        protected global::Wuqi.Webdiyer.AspNetPager AspNetPager1;
    }
}
