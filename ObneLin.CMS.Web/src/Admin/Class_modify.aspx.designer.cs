namespace ObneLin.CMS.Web.Admin
{
    public partial class class_modify
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink1;
        protected global::System.Web.UI.WebControls.DropDownList ddlClassID;
        protected global::System.Web.UI.WebControls.TextBox txtClassName;
        protected global::System.Web.UI.WebControls.TextBox txtClassDir;
        protected global::System.Web.UI.WebControls.TextBox txtLinkUrl;
        protected global::System.Web.UI.WebControls.TextBox txtListPageTemplate;
        protected global::System.Web.UI.WebControls.TextBox txtContentPageTemplate;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
        protected global::System.Web.UI.WebControls.TextBox TextBox2;
        protected global::System.Web.UI.WebControls.TextBox TextBox3;
        protected global::System.Web.UI.WebControls.DropDownList ddlContentPageFormat;
        protected global::System.Web.UI.WebControls.Label labContentPageFormat;
        protected global::System.Web.UI.WebControls.TextBox TextBox5;
        protected global::System.Web.UI.WebControls.TextBox txtReadme;
        protected global::System.Web.UI.WebControls.TextBox txtListNavigation;
        protected global::System.Web.UI.WebControls.TextBox txtContentNavigation;
        protected global::System.Web.UI.WebControls.CheckBox ckShowOnIndex;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.Label labmsg;
    }
}
