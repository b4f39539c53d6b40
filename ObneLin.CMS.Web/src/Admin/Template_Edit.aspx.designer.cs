namespace ObneLin.CMS.Web.Admin
{
    public partial class Template_Edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form2;
        protected global::System.Web.UI.WebControls.TextBox txtFilePath;
        protected global::System.Web.UI.WebControls.DropDownList ddlEncode;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.TextBox txtFileContent;
        protected global::System.Web.UI.WebControls.Label lblMsg;
        protected global::System.Web.UI.WebControls.Label lblNew;
    }
}
