namespace ObneLin.CMS.Web.Admin.DownLoad
{
    public partial class AppFileSelect
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlLink SheetCss;
        protected global::System.Web.UI.HtmlControls.HtmlLink ControlCss;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.DropDownList ddlGotoDir;
        protected global::System.Web.UI.WebControls.Button btnUp;
        protected global::System.Web.UI.WebControls.DataList FileList;
        protected global::System.Web.UI.WebControls.TextBox tbxSelectedFiles;
        protected global::System.Web.UI.WebControls.Button btnOpenFile;
        protected global::System.Web.UI.WebControls.DropDownList ddlExtension;
        protected global::System.Web.UI.WebControls.Button btnCancel;
        protected global::System.Web.UI.WebControls.HiddenField hdfDir;
        protected global::System.Web.UI.WebControls.HiddenField currentDir;
        protected global::System.Web.UI.WebControls.Button btnOpenDir;
    }
}
