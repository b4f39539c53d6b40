/*
 * Binds the result of a page-supplied query to a Repeater. The page gives the complete statement
 * through Sql, and Bind passes it to sCommon.GetSql and data-binds the returned DataSet. OnLoad
 * runs Bind only on the first request to the page. Bind is public, so a page can rebind after
 * changing Sql. For each data row, the handler fills the FileOwner literal and the FileName
 * hyperlink when the template contains them.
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
using ObneLin.CMS.BLL;
using ObneLin.CMS.Config;

namespace ObneLin.CMS.Controls
{
    public class FreeSql : System.Web.UI.WebControls.Repeater
    {
        public FreeSql()
        {
        }
        #region 基本元素定义
        private string _ClassID ="0";
        private string _specialid = "0";
        private string _orders = "new";
        private string _CatagoryID;
        private int _Action = 0;
        private int _date = 0;
        private string _type;
        private string _commend = "0";
        private string _istop = "0";
        private string _flash = "0";
        private string _head = "0";
        private string _sql = "";
        #endregion

        #region 绑定定义
        /// <summary>
        /// The control's Load runs after the page's own Load handler, so Sql must be set in markup
        /// or in that handler; a value assigned later is used only if Bind is called again.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // On postbacks Bind is skipped here, so the query is not run again unless the page
            // calls Bind itself.
            if (!this.Page.IsPostBack)
            {
                Bind();
            }
        }
        public void Bind()
        {
                // The row handler is attached before DataBind so every item created by this bind
                // raises it while its data row is available.
                ItemDataBound += new RepeaterItemEventHandler(BlogRepeater_ItemDataBound);
                sCommon task = new sCommon();
                // The whole statement comes from the Sql property as it stands; Sql defaults to an
                // empty string, which is passed to GetSql unchanged.
                DataSet ds = task.GetSql(Sql);
                this.DataSource = ds;
                this.DataBind();
        }
        #endregion
        #region 数据绑定
        
        private void BlogRepeater_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
        {
            // Only data rows are handled; header, footer and separator items carry no DataItem.
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                // A DataSet source yields the rows of its first table as DataRowView items.
                DataRowView rowv =(DataRowView) e.Item.DataItem;
                if (rowv != null)
                {
                    // FindControl returns null when the template lacks a control with this ID, so
                    // each control is optional in the template.
                    Literal md5 = (Literal)e.Item.FindControl("FileOwner");
                    if (md5 != null)
                        md5.Text ="测试外文件名";
                    HyperLink hyper = (HyperLink)e.Item.FindControl("FileName");
                    // The hyperlink is filled only if the template declares a FileName control of
                    // type HyperLink.
                    if (hyper != null)
                    {
                        hyper.Text = "dddddddd";
                        hyper.ToolTip = "cccccccccccccccccc";
                        hyper.NavigateUrl ="aaa.aspx";
                    }
                }
            }
        }
        #endregion
        #region 属性定义
        /// <summary>
        /// 父栏目
        /// </summary>
        public string ClassID
        {
            get
            {
                return _ClassID;
            }
            set
            {
                _ClassID = value;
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
        /// 输出SQL
        /// </summary>
        public string Sql
        {
            // Read by Bind on each call; the value at that moment decides the rows shown.
            get
            {
                return _sql;
            }
            set
            {
                _sql = value;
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
