namespace ObneLin.CMS.Web.Admin.goods
{
    public partial class brand
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm ljhForm;
        protected global::System.Web.UI.HtmlControls.HtmlTable Table1;
        protected global::System.Web.UI.HtmlControls.HtmlTable panelSearch;
        protected global::System.Web.UI.WebControls.TextBox txtGoodsName;
        protected global::System.Web.UI.WebControls.Button btnQuery;
        protected global::System.Web.UI.WebControls.LinkButton @add;
        protected global::System.Web.UI.WebControls.HiddenField hidProductType;
        protected global::System.Web.UI.WebControls.HiddenField hidSortTpyeId;
        protected global::System.Web.UI.WebControls.HiddenField hidProductListDataBindType;
        protected global::System.Web.UI.WebControls.MultiView multiview;
        protected global::System.Web.UI.WebControls.View viewHome;
        protected global::System.Web.UI.WebControls.GridView gridBrandList;
        protected global::Wuqi.Webdiyer.AspNetPager AspNetPager1;
        protected global::System.Web.UI.WebControls.View viewInsert_Update;
        protected global::System.Web.UI.WebControls.TextBox brand_name;
        protected global::System.Web.UI.WebControls.TextBox txtbrandid;
        protected global::System.Web.UI.WebControls.TextBox txtUrl;
        protected global::System.Web.UI.WebControls.Image Image1;
        protected global::System.Web.UI.WebControls.Button btUpoad;
        protected global::System.Web.UI.WebControls.Label labmsg;
        protected global::System.Web.UI.WebControls.Button btDel;
        protected global::System.Web.UI.WebControls.TextBox brand_desc;
        protected global::System.Web.UI.WebControls.TextBox sort_order;
        protected global::System.Web.UI.WebControls.RadioButtonList is_show;
        protected global::System.Web.UI.WebControls.Button btnUP;
        protected global::System.Web.UI.WebControls.View viewMsg;
        protected global::System.Web.UI.WebControls.Label lblMsgTitle9;
        protected global::System.Web.UI.WebControls.Label lblMsgContent9;
        protected global::System.Web.UI.WebControls.View viewClass;
        protected global::System.Web.UI.WebControls.TextBox txtBrand;
        protected global::System.Web.UI.WebControls.ListBox listLeft;
        protected global::System.Web.UI.WebControls.ListBox listRight;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.WebControls.Label lab;
        protected global::System.Web.UI.WebControls.HiddenField hfarticle;
    }
}
