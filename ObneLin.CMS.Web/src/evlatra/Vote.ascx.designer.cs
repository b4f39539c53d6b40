namespace evlatra
{
    public partial class vote
    {
        protected global::System.Web.UI.WebControls.Label Labtitle;
        protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton1;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton2;
    }
}
