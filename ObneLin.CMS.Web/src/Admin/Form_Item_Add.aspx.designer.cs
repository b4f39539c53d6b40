namespace ObneLin.CMS.Web.Admin
{
    public partial class Form_Item_Add
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.HyperLink HlkManage;
        protected global::System.Web.UI.WebControls.Literal LtrCaption;
        protected global::System.Web.UI.WebControls.HyperLink HlkBack;
        protected global::System.Web.UI.WebControls.Label LblFormName;
        protected global::System.Web.UI.WebControls.TextBox txtItemName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.TextBox txtFieldName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected global::System.Web.UI.WebControls.DropDownList ddlorderid;
        protected global::System.Web.UI.WebControls.RadioButton RadOpenYes;
        protected global::System.Web.UI.WebControls.RadioButton RadOpenNo;
        protected global::System.Web.UI.WebControls.RadioButtonList rblisnotnull;
        protected global::System.Web.UI.WebControls.DropDownList ddlItemType;
        protected global::System.Web.UI.WebControls.TextBox TxtMaxSize;
        protected global::System.Web.UI.WebControls.RangeValidator RangeValidator1;
        protected global::System.Web.UI.WebControls.TextBox TxtDefault;
        protected global::System.Web.UI.WebControls.TextBox TxtSelectItem;
        protected global::System.Web.UI.WebControls.TextBox txtPrompt;
        protected global::System.Web.UI.WebControls.Button BtnOK;
        protected global::System.Web.UI.WebControls.HiddenField HidItemID;
        protected global::System.Web.UI.WebControls.HiddenField HidFormID;
    }
}
