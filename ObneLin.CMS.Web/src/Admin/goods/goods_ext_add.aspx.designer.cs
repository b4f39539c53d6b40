namespace ObneLin.CMS.Web.Admin.goods
{
    public partial class goods_ext_add
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm theForm;
        protected global::System.Web.UI.HtmlControls.HtmlTable panelNav;
        protected global::System.Web.UI.WebControls.HyperLink btnNav1;
        protected global::System.Web.UI.WebControls.Label lblNav2;
        protected global::System.Web.UI.HtmlControls.HtmlTable Table1;
        protected global::System.Web.UI.HtmlControls.HtmlTable Table2;
        protected global::System.Web.UI.WebControls.HyperLink hlinfo;
        protected global::System.Web.UI.WebControls.HyperLink hlextinfo;
        protected global::ObneLin.CMS.Controls.ddlClass ddlgoodsclass;
        protected global::System.Web.UI.WebControls.Button btSave;
    }
}
