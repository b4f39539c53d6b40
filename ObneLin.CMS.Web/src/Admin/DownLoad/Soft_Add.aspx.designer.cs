namespace ObneLin.CMS.Web.Admin.DownLoad
{
    public partial class Soft_Add
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.Button Btnadd;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtsoftname;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtsoftVer;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox cbstate;
        protected global::ObneLin.CMS.Controls.ddlClass ddlClassID;
        protected global::System.Web.UI.WebControls.CheckBox cbFlash;
        protected global::System.Web.UI.WebControls.CheckBox cbTop;
        protected global::System.Web.UI.WebControls.CheckBox cbHead;
        protected global::System.Web.UI.WebControls.CheckBox cbCommend;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox Comment;
        protected global::System.Web.UI.WebControls.DropDownList ddlsofttype;
        protected global::System.Web.UI.WebControls.DropDownList ddllang;
        protected global::System.Web.UI.WebControls.DropDownList ddlImpower;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtSize;
        protected global::System.Web.UI.WebControls.RadioButtonList ddldx;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtsystem;
        protected global::System.Web.UI.WebControls.Image Image1;
        protected global::System.Web.UI.WebControls.Button btUpoad;
        protected global::System.Web.UI.WebControls.TextBox LogoUrl;
        protected global::System.Web.UI.WebControls.TextBox LogoPicName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText KeyWords;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Label upresult;
        protected global::System.Web.UI.HtmlControls.HtmlInputText author;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtOrigin;
        protected global::System.Web.UI.WebControls.TextBox content5;
        protected global::System.Web.UI.WebControls.CheckBox cbAnti1;
        protected global::System.Web.UI.WebControls.CheckBox cbAnti2;
        protected global::System.Web.UI.WebControls.CheckBox cbAnti3;
        protected global::System.Web.UI.WebControls.CheckBox cbAnti4;
        protected global::System.Web.UI.WebControls.CheckBox cbAnti5;
        protected global::System.Web.UI.WebControls.CheckBox cbAnti6;
        protected global::System.Web.UI.WebControls.CheckBox cbAnti7;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtHomePage;
        protected global::System.Web.UI.HtmlControls.HtmlInputText JYMM;
        protected global::System.Web.UI.WebControls.DropDownList ddlSpecial;
        protected global::System.Web.UI.HtmlControls.HtmlInputText AddDate;
        protected global::System.Web.UI.WebControls.DropDownList ddlstar;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtsoftprice;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtHitsByDay;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtHitsByWeek;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtHitsByMonth;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtHits;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtgood;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtbad;
        protected global::System.Web.UI.HtmlControls.HtmlInputText TemplateID;
        protected global::System.Web.UI.HtmlControls.HtmlInputText WapTemplateID;
        protected global::System.Web.UI.WebControls.RadioButtonList cblPermissions;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ReadPoint;
    }
}
