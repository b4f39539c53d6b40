namespace ObneLin.CMS.Web.Admin
{
    public partial class Channel_Add
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form2;
        protected global::System.Web.UI.WebControls.TextBox txtChannelName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.TextBox txtChannelDir;
        protected global::System.Web.UI.WebControls.CheckBox ckBindDomain;
        protected global::System.Web.UI.WebControls.TextBox txtDomainName;
        protected global::System.Web.UI.WebControls.TextBox txtDomainPath;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Label labinfo;
    }
}
