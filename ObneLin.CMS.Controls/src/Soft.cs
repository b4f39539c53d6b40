/*
 * Lists rows of t_download one page at a time in a Repeater. Render calls Bind, which first reads
 * the page number from the page query parameter into an smPager. Bind then builds a WHERE clause
 * from the class, special, flag and order properties and fetches that page through
 * sCommon.GetListPage. The total row count comes back through a ref argument, is stored on the
 * pager and returned. Row items are filled by the ItemDataBound handler, which is attached before
 * binding.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Config;

namespace ObneLin.CMS.Controls
{
    public class Soft : System.Web.UI.WebControls.Repeater
    {
        #region 基本元素定义
        /// <summary>
        /// Carries page size, current page and record count from initPager through to the end of
        /// Bind.
        /// </summary>
        smPager myPager = new smPager();//分页类
        /// <summary>
        /// Filled by GetListPage through its ref parameter during Bind.
        /// </summary>
        int RecordCount;//总记录数
        int PageCount;//总页数
        private string _strsql = "";
        /// <summary>
        /// The default "0" means no class filter; the same holds for _specialid.
        /// </summary>
        private string _classid = "0";
        private string _specialid = "0";
        /// <summary>
        /// Only allhits, monthhits and weekhits change the order; the default "new" adds no ORDER
        /// BY.
        /// </summary>
        private string _orders = "new";
        private string _CatagoryID;
        private int _Action = 0;
        private int _date = 0;
        private string _type;
        private string _commend = "0";
        private string _istop = "0";
        private string _flash = "0";
        private string _head = "0";
        private string _siteid = "1";
        #endregion

        #region 绑定定义
        public void initPager()
        {
            myPager.PageSize = 5;
            // A missing page parameter means page 1; int.Parse throws for non-numeric text, and
            // the number is not range-checked here.
            myPager.CurrentPage = HttpContext.Current.Request.QueryString["page"] == null ? 1 : int.Parse(HttpContext.Current.Request.QueryString["page"]);
            myPager.PageLink = "";
        }

        protected override void Render(HtmlTextWriter writer)
        {
            Bind();
            base.Render(writer);
        }
        public int Bind()
        {
            initPager();
            ItemDataBound += new RepeaterItemEventHandler(BlogRepeater_ItemDataBound);
            sCommon task = new sCommon();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // Starting with 1=1 lets every later condition begin with "and", whichever of them are
            // present.
            sb.Append(" where 1=1 ");
            if (ClassID != "0")
            {
                int classId;
                // TryParse leaves 0 when ClassID is not a number, so the clause then filters on
                // class 0. The value written into the SQL is always an integer.
                int.TryParse(ClassID, out classId);
                // Example: ClassID "12" matches class 12 and every class whose parentpath, wrapped
                // in commas, contains ",12,", such as parentpath "0,3,12".
                sb.Append(" and (classid=" + classId + " or classid in (SELECT classid FROM t_class WHERE ',' + parentpath + ',' LIKE '%," + classId + ",%'))");
            }
            if (SpecialID != "0")
            {
                int specialId;
                // As with ClassID, a non-numeric SpecialID becomes 0 and filters on special 0
                // rather than dropping the filter.
                int.TryParse(SpecialID, out specialId);
                sb.Append(" and specialid=" + specialId);
            }
            // Each flag adds its condition only for the exact string "1"; any other value,
            // including null, adds nothing.
            if (IsTop == "1") { sb.Append(" and istop=1"); }
            if (Flash == "1") { sb.Append(" and flash=1"); }
            if (Commend == "1") { sb.Append(" and commend=1"); }
            if (Head == "1") { sb.Append(" and head=1"); }
            // The ORDER BY pieces must stay after all conditions, so a new filter has to be
            // appended above these lines. Orders is compared case-insensitively and at most one of
            // the three matches; a null Orders throws at ToLower.
            if (Orders.ToLower() == "allhits") { sb.Append(" order by allhits desc"); }
            if (Orders.ToLower() == "monthhits") { sb.Append(" order by MonthHits desc"); }
            if (Orders.ToLower() == "weekhits") { sb.Append(" order by WeekHits desc"); }
            sCommon task1 = new sCommon();
            // GetListPage receives the full select, page size 5 and the current page; the rows are
            // taken from the second table of the returned DataSet.
            DataTable ds = task1.GetListPage("select * from t_download " + sb.ToString(), myPager.PageSize, myPager.CurrentPage, ref RecordCount).Tables[1];
            this.DataSource = ds;
            this.DataBind();
            // Stored after binding so the pager knows the total; the same count is returned to
            // callers of Bind.
            myPager.RecordCount = RecordCount;
            return RecordCount;
        }
        #endregion
        #region 数据绑定

        private void BlogRepeater_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
        {
            // Only data rows are handled here; other item types carry no DataItem.
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                DataRowView rowv = (DataRowView)e.Item.DataItem;
                if (rowv != null)
                {
                    Literal md5 = (Literal)e.Item.FindControl("FileOwner");
                    if (md5 != null)
                        md5.Text = "测试外文件名";
                    HyperLink hyper = (HyperLink)e.Item.FindControl("FileName");
                    if (hyper != null)
                    {
                        hyper.Text = "dddddddd";
                        hyper.ToolTip = "cccccccccccccccccc";
                        hyper.NavigateUrl = "aaa.aspx";
                    }
                }
            }
        }
        #endregion
        #region 属性定义
        /// <summary>
        /// SQL语句
        /// </summary>
        public string StrSql
        {
            get
            {
                return _strsql;
            }
            set
            {
                _strsql = value;
            }
        }
        /// <summary>
        /// 父栏目
        /// </summary>
        public string ClassID
        {
            get
            {
                return _classid;
            }
            set
            {
                _classid = value;
            }
        }
        /// <summary>
        /// 所属专题
        /// </summary>
        public string SpecialID
        {
            get
            {
                return _specialid;
            }
            set
            {
                _specialid = value;
            }
        }
        /// <summary>
        /// 按栏目属性来显示，兼容过来的，已没作用
        /// </summary>
        public string CatagoryID
        {
            get
            {
                return _CatagoryID;
            }
            set
            {
                _CatagoryID = value;
            }
        }
        /// <summary>
        /// 排序
        /// </summary>
        public string Orders
        {
            get
            {
                return _orders;
            }
            set
            {
                _orders = value;
            }
        }
        /// <summary>
        /// 按日期排序
        /// </summary>
        public int Action
        {
            get
            {
                return _Action;
            }
            set
            {
                _Action = value;
            }
        }


        /// <summary>
        /// 日期
        /// </summary>
        public int Date
        {
            get
            {
                return _date;
            }
            set
            {
                _date = value;
            }
        }
        /// <summary>
        /// 类别
        /// </summary>
        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }
        /// <summary>
        /// 是否推荐 1是 0否
        /// </summary>
        public string Commend
        {
            get
            {
                return _commend;
            }
            set
            {
                _commend = value;
            }
        }
        /// <summary>
        /// 是否置顶 1是 0否
        /// </summary>
        public string IsTop
        {
            get
            {
                return _istop;
            }
            set
            {
                _istop = value;
            }
        }
        /// <summary>
        /// 是否更新 1是0否
        /// </summary>
        public string Flash
        {
            get
            {
                return _flash;
            }
            set
            {
                _flash = value;
            }
        }
        /// <summary>
        /// 是否头版 1是 0否
        /// </summary>
        public string Head
        {
            get
            {
                return _head;
            }
            set
            {
                _head = value;
            }
        }
        /// <summary>
        /// 显示站点的栏目，1代表当前站点
        /// </summary>
        public string SiteID
        {
            get
            {
                return _siteid;
            }
            set
            {
                _siteid = value;
            }
        }
        #endregion
        #region 输出、排序属性
        /// <summary>
        /// 输出列表项数目
        /// </summary>
        private string displayItemCount = "10";
        public string DisplayItemCount
        {
            get { return displayItemCount; }
            set { displayItemCount = value; }
        }

        #endregion
    }
}
