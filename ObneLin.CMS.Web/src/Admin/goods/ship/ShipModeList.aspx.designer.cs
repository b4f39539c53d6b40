namespace ObneLin.CMS.Web.Admin.goods.ship
{
    public partial class ShipModeList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Repeater ModeList;
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
    }
}
