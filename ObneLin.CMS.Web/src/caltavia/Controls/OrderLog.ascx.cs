/*
 * Shows an order's log entries, newest first, in a repeater, taking the order id from the
 * `OrderId` query value; the `get*` helpers turn numeric status strings into the member names of
 * their enums.
 */
using System;
using System.Web;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ObneLin.FrameWork.Common;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Model;
using log4net;
using ObneLin.CMS.Config;


namespace caltavia.Controls
{
    public class ucOrderLog : System.Web.UI.UserControl
    {
        private string _OrderId;
        protected System.Web.UI.WebControls.Repeater repLog;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!(this.Page.IsPostBack))
            {
                FillData();
            }
        }

        public string OrderId
        {
            get { return _OrderId; }
            set { this._OrderId = value; }
        }

        public void FillData()
        {
            string orderid = Request.QueryString["OrderId"];

            dbt_OrderLog tdb = new dbt_OrderLog();
            DataSet ds = new DataSet();
            // Single quotes are doubled so the id stays inside the quoted SQL literal; a missing
            // id queries for an empty `OrderId`.
            ds = tdb.GetList(" OrderId='" + (orderid ?? "").Replace("'", "''") + "' Order by ID desc");
            repLog.DataSource = ds;
            repLog.DataBind();
        }

        /// <summary>
        /// Null or empty input gives an empty string, non-numeric text throws in `int.Parse`, and a
        /// number with no enum member yields null; the two methods below behave the same way with
        /// their own enums.
        /// </summary>
        public string getOrderStatus(string strOrderStatus)
        {
            if (!string.IsNullOrEmpty(strOrderStatus))
            {
                return System.Enum.GetName(typeof(ObneLin.CMS.Config.Enum.EnumGoods.OrderStatus), int.Parse(strOrderStatus));
            }
            return string.Empty;
        }
        public string getPayStatus(string strPayStatus)
        {
            if (!string.IsNullOrEmpty(strPayStatus))
            {
                return System.Enum.GetName(typeof(ObneLin.CMS.Config.Enum.EnumGoods.PayStatus), int.Parse(strPayStatus));
            }
            return string.Empty;
        }
        public string getShipStatus(string strShipStauts)
        {
            if (!string.IsNullOrEmpty(strShipStauts))
            {
                return System.Enum.GetName(typeof(ObneLin.CMS.Config.Enum.EnumGoods.ShipStatus), int.Parse(strShipStauts));
            }
            return string.Empty;
        }

    }
}
