namespace ObneLin.CMS.Web.Admin.goods
{
    public partial class board_list
    {
        protected global::System.Web.UI.UserControl Top1;
        protected global::System.Web.UI.UserControl left1;
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.DataList DataList1;
        protected global::Wuqi.Webdiyer.AspNetPager AspNetPager1;
        protected global::System.Web.UI.WebControls.Label labmsg;
        protected global::System.Web.UI.UserControl friendlink1;
        protected global::System.Web.UI.UserControl Foot1;
    }
}
