namespace ObneLin.CMS.Web.sm.mycms
{
	public partial class OrderCart
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.UserControl head1;
		protected System.Web.UI.WebControls.Label lblSelectAll;
		protected System.Web.UI.WebControls.Label lblEmptyCart;
		protected System.Web.UI.WebControls.Repeater ShopRepeater;
		protected System.Web.UI.WebControls.Label lblCartTotal;
		protected System.Web.UI.WebControls.ImageButton lbClearCart;
		protected System.Web.UI.WebControls.ImageButton lbGoShopping;
		protected System.Web.UI.WebControls.ImageButton LBPayMent;
		protected System.Web.UI.WebControls.ImageButton LinkButton1;
		protected System.Web.UI.WebControls.ImageButton lbYZF;
		protected System.Web.UI.UserControl foot1;
	}
}
