namespace caltavia.Controls
{
    public partial class ucGoodsLog
    {
        protected global::System.Web.UI.WebControls.Repeater repLog;
    }
}
