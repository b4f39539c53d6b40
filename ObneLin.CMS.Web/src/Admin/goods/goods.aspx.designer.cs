namespace ObneLin.CMS.Web.Admin.goods
{
    public partial class goods
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlTable Table1;
        protected global::System.Web.UI.HtmlControls.HtmlTable panelNav;
        protected global::System.Web.UI.WebControls.HyperLink btnNa11;
        protected global::System.Web.UI.WebControls.Label lblNav2;
        protected global::System.Web.UI.HtmlControls.HtmlTable panelSearch;
        protected global::System.Web.UI.WebControls.DropDownList drpSearchType;
        protected global::ObneLin.CMS.Controls.ddlClass ddlGoodType;
        protected global::System.Web.UI.WebControls.DropDownList drpField;
        protected global::System.Web.UI.WebControls.TextBox txtKeywords;
        protected global::System.Web.UI.WebControls.DropDownList Dropcheck;
        protected global::System.Web.UI.WebControls.Button btnSearchConfirm;
        protected global::System.Web.UI.WebControls.HiddenField hidProductType;
        protected global::System.Web.UI.WebControls.HiddenField hidSortTpyeId;
        protected global::System.Web.UI.WebControls.HiddenField hidProductListDataBindType;
        protected global::System.Web.UI.WebControls.MultiView multiview;
        protected global::System.Web.UI.WebControls.View viewHome;
        protected global::System.Web.UI.WebControls.GridView gridProductList;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl panelOfUndeleted;
        protected global::System.Web.UI.WebControls.Button btnStartSale;
        protected global::System.Web.UI.WebControls.Button btnStopSale;
        protected global::System.Web.UI.WebControls.Button btnSetOnTop;
        protected global::System.Web.UI.WebControls.Button btnCancelOnTop;
        protected global::System.Web.UI.WebControls.Button btnAudit;
        protected global::System.Web.UI.WebControls.Button btnSetBest;
        protected global::System.Web.UI.WebControls.Button btnCancelBest;
        protected global::System.Web.UI.WebControls.Button BtnSetHot;
        protected global::System.Web.UI.WebControls.Button btnCancelHot;
        protected global::System.Web.UI.WebControls.Button btnSetisnewt;
        protected global::System.Web.UI.WebControls.Button btnCancelisnew;
        protected global::System.Web.UI.WebControls.Button BtnScore;
        protected global::System.Web.UI.WebControls.Button BtnClScore;
        protected global::System.Web.UI.WebControls.Button rbtnAudit;
        protected global::System.Web.UI.WebControls.Button btnMoveToRecycleConfirm;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl panelOfRecycle;
        protected global::System.Web.UI.WebControls.Button btnDeleteConfim;
        protected global::System.Web.UI.WebControls.Button btnDeleteAllFromRecycle;
        protected global::System.Web.UI.WebControls.Button btnRestore;
        protected global::System.Web.UI.WebControls.Button btnRestoreAll;
        protected global::Wuqi.Webdiyer.AspNetPager AspNetPager1;
    }
}
