namespace ObneLin.CMS.Web.Admin.DownLoad
{
    public partial class Soft
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText check_dt1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText check_dt2;
        protected global::System.Web.UI.WebControls.LinkButton LbtnAll;
        protected global::System.Web.UI.WebControls.LinkButton LbtnCommend;
        protected global::System.Web.UI.WebControls.LinkButton LbtnTop;
        protected global::System.Web.UI.WebControls.LinkButton LbtnHead;
        protected global::System.Web.UI.WebControls.LinkButton LbtnFlash;
        protected global::System.Web.UI.WebControls.DropDownList re_way;
        protected global::System.Web.UI.WebControls.Repeater softlist;
        protected global::Wuqi.Webdiyer.AspNetPager AspNetPager1;
        protected global::System.Web.UI.WebControls.Button btnSetCommend;
        protected global::System.Web.UI.WebControls.Button btnSetTop;
        protected global::System.Web.UI.WebControls.Button btnSetHead;
        protected global::System.Web.UI.WebControls.Button btnSetFlash;
        protected global::System.Web.UI.WebControls.Button Button5;
        protected global::System.Web.UI.WebControls.Button btnCanCommend;
        protected global::System.Web.UI.WebControls.Button btnCanTop;
        protected global::System.Web.UI.WebControls.Button btnCanHead;
        protected global::System.Web.UI.WebControls.Button btnCanFlash;
        protected global::System.Web.UI.WebControls.Button Button6;
    }
}
