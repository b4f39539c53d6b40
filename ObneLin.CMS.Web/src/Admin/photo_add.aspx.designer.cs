namespace ObneLin.CMS.Web.Admin
{
    public partial class photo_add
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form2;
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::System.Web.UI.WebControls.TextBox txtContent;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Image Image1;
        protected global::System.Web.UI.WebControls.Button btUpoad;
        protected global::System.Web.UI.WebControls.Label labmsg;
        protected global::System.Web.UI.WebControls.Button btDel;
        protected global::System.Web.UI.WebControls.TextBox LogoUrl;
        protected global::System.Web.UI.WebControls.TextBox LogoPicName;
        protected global::System.Web.UI.WebControls.TextBox txtWidth;
        protected global::System.Web.UI.WebControls.TextBox txtHeight;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Label labinfo;
        protected global::System.Web.UI.WebControls.DataList dl1;
    }
}
