namespace ObneLin.CMS.Web.Admin
{
    public partial class Airticle_Add
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form2;
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.DropDownList ddlforecolor;
        protected global::System.Web.UI.WebControls.CheckBox cbFlash;
        protected global::System.Web.UI.WebControls.CheckBox cbTop;
        protected global::System.Web.UI.WebControls.CheckBox cbHead;
        protected global::System.Web.UI.WebControls.CheckBox cbCommend;
        protected global::System.Web.UI.WebControls.DropDownList ddlClassID;
        protected global::System.Web.UI.WebControls.DropDownList ddlSpecial;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Image Image1;
        protected global::System.Web.UI.WebControls.Button btUpoad;
        protected global::System.Web.UI.WebControls.Label labmsg;
        protected global::System.Web.UI.WebControls.TextBox LogoUrl;
        protected global::System.Web.UI.WebControls.TextBox LogoPicName;
        protected global::System.Web.UI.WebControls.TextBox txtAuthor;
        protected global::System.Web.UI.WebControls.TextBox txtEditor;
        protected global::System.Web.UI.WebControls.TextBox txtSource;
        protected global::System.Web.UI.WebControls.TextBox txtLink;
        protected global::System.Web.UI.WebControls.TextBox txtKeyWord;
        protected global::System.Web.UI.WebControls.TextBox content5;
        protected global::System.Web.UI.WebControls.CheckBox cbCheck;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Label labinfo;
    }
}
