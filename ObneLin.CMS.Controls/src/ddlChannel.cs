/*
 * Fills a drop-down list with the channels of one site. Bind converts SiteID to an integer, asks
 * st_Channel for the matching rows, and passes the first table to BindCtrl. The call also gives
 * channelid and channelname as column names and the value "0" with its label. Nothing in the class
 * calls Bind, so the page decides when the list is filled.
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
using ObneLin.FrameWork.Common;

namespace ObneLin.CMS.Controls
{
    public class ddlChannel : System.Web.UI.WebControls.DropDownList
    {
        public ddlChannel()
        {
        }
        #region 基本元素定义
        private int _ClassID = 0;
        private int _specialid = 0;
        private string _orders = "new";
        private int _CatagoryID = 0;
        private int _Action = 0;
        private int _date = 0;
        private string _parentid;
        /// <summary>
        /// Read only by Bind; null until SiteID is set.
        /// </summary>
        private string _siteid;
        private string _channelid;
        private int _commend = 0;
        private int _istop = 0;
        private int _flash = 0;
        private int _head = 0;

        #endregion
        /// <summary>
        /// Call it after SiteID is assigned, in markup or code, on each request that binds;
        /// DropDownList keeps its items in ViewState, so a postback with ViewState on still shows
        /// them without rebinding.
        /// </summary>
        public void Bind()
        {
            BindSiteData(_siteid);
        }
        private void BindSiteData(string siteid)
        {
            st_Channel task = new st_Channel();
            int siteId;
            // A null or non-numeric SiteID leaves siteId at 0, giving the filter " siteid=0";
            // SiteID "3" gives " siteid=3".
            int.TryParse(siteid, out siteId);
            // GetList receives the condition text without a WHERE keyword; only the first table of
            // the result is used.
            System.Data.DataTable dt = task.GetList(" siteid=" + siteId).Tables[0];
            // BindCtrl gets the value "0" with its label, the value and text column names, the
            // table, and this list as the target control.
            ObneLin.FrameWork.Common.Controls.BindCtrl("0", "请选择", "channelid", "channelname", dt, this);
        }
        private string displayItemCount = "10";
        #region 数据绑定
        private void BlogRepeater_ItemDataBound(object sender, DataListItemEventArgs e)
        {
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
        /// 父栏目
        /// </summary>
        public int ClassID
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
        public int SpecialID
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
        public int CatagoryID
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
        /// 父栏目ID 如果不指定该参数则显示最顶级
        /// </summary>
        public string ParentID
        {
            get
            {
                return _parentid;
            }
            set
            {
                _parentid = value;
            }
        }
        /// <summary>
        /// 显示站点的栏目，1代表当前站点
        /// </summary>
        public string SiteID
        {
            get
            {
                // A plain field, not kept in ViewState, so the value must be present again on each
                // request where Bind runs.
                return _siteid;
            }
            set
            {
                _siteid = value;
            }
        }
        /// <summary>
        /// 频道ID
        /// </summary>
        public string ChannelID
        {
            get
            {
                return _channelid;
            }
            set
            {
                _channelid = value;
            }
        }
        /// <summary>
        /// 是否推荐 1是 0否
        /// </summary>
        public int Commend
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
        public int IsTop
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
        public int Flash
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
        public int Head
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
        #endregion
        #region 输出、排序属性
        /// <summary>
        /// 输出列表项数目
        /// </summary>
        public string DisplayItemCount
        {
            get
            {
                return displayItemCount;
            }
            set
            {
                displayItemCount = value;
            }
        }

        #endregion
    }
}
