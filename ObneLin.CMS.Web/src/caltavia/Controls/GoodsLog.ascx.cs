/*
 * User control that lists one goods item's log entries, newest first, in a repeater, and supplies
 * markup helpers that turn stored numeric status codes into OrderStatus, PayStatus and ShipStatus
 * names.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ObneLin.CMS.SqlServerTask;
using static ObneLin.CMS.Config.Enum.EnumGoods;

namespace caltavia.Controls
{
    public partial class ucGoodsLog : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                FillData();
            }
        }

        private string _GoodsId;
        /// <summary>
        /// 项目Id
        /// </summary>
        public string GoodsId
        {
            set
            {
                _GoodsId = value;
            }
            get { return _GoodsId; }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        public void FillData()
        {
            // The id comes from the goodsid query value, not from GoodsId; a missing value becomes
            // an empty string, and single quotes are doubled before the text goes into the quoted
            // filter, so O'1 ends up as 'O''1'.
            string goodsid = Request.QueryString["goodsid"];
            dbt_GoodsLog shipInfo = new dbt_GoodsLog();
            DataSet ds = new DataSet();
            ds = shipInfo.GetList(" GoodsID='" + (goodsid ?? string.Empty).Replace("'", "''") + "' Order by [LogID] desc");
            repLog.DataSource = ds;
            repLog.DataBind();
        }
        public string getOrderStatus(string strOrderStatus)
        {
            if (!string.IsNullOrEmpty(strOrderStatus))
            {
                // Parses the code and returns the name of the member with that value, so "1" gives
                // the OrderStatus member equal to 1; Enum.GetName returns null when no member has
                // the value, and non-integer text makes int.Parse throw.
                return Enum.GetName(typeof(OrderStatus), int.Parse(strOrderStatus));
            }
            else
            {
                return string.Empty;
            }
        }
        public string getPayStatus(string strPayStatus)
        {
            if (!string.IsNullOrEmpty(strPayStatus))
            {
                return Enum.GetName(typeof(PayStatus), int.Parse(strPayStatus));
            }
            else
            {
                return string.Empty;
            }
        }
        public string getShipStatus(string strShipStauts)
        {
            if (!string.IsNullOrEmpty(strShipStauts))
            {
                return Enum.GetName(typeof(ShipStatus), int.Parse(strShipStauts));
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
