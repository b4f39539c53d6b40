/*
 * Shows the signed-in customer's orders in a paged DataGrid, filtered by a status drop-down, and
 * lets the customer confirm receipt, cancel an order or start a return from each row. BindData is
 * the single data path. It builds a SQL where clause from UID and ddlWhere, then fetches one page
 * through sCommon.GetListPage. Finally it hands the total row count back to AspNetPager1. Paging,
 * the query button and the confirm and cancel commands all end by calling BindData again.
 * ItemDataBound sets each row's image and buttons from its status codes. ItemCommand either writes
 * new statuses through but_order.UpdateOrderStatus or redirects to the return page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Web.Caching;
using ObneLin.CMS;
using ObneLin.CMS.Model;
using ObneLin.CMS.Web;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Config;
using ObneLin.CMS.BLL;
using ObneLin.CMS.BLL.Page;
using System.Drawing;
namespace ObneLin.CMS.Web.sm.mycms
{
	public class myBuy : FrontPage
    {
        /// <summary>
        /// GetListPage fills this by ref with the number of matching rows across all pages. The
        /// pager needs that total to work out how many pages to offer.
        /// </summary>
        int RecordCount = 0;
        /// <summary>
        /// The same value sizes both the pager and the query. If they differ, the pager's page
        /// numbers would not line up with the rows fetched.
        /// </summary>
        int PageSize = 6;
        dbt_Order dbOrder = new dbt_Order();
        dbt_OrderGoods dbOrderGoods = new dbt_OrderGoods();
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.DropDownList ddlWhere;
        protected System.Web.UI.WebControls.Button btnQuery;
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        protected Wuqi.Webdiyer.AspNetPager AspNetPager1;
        protected System.Web.UI.WebControls.Label labmsg;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The pager is set up only on the first request. Postbacks skip this block, so
            // CurrentPageIndex is not forced back to 1 each time.
            if (!Page.IsPostBack)
            {
                AspNetPager1.PageSize = PageSize;
                AspNetPager1.GroupingText = "";
                AspNetPager1.PrevPageText = "上一页";
                AspNetPager1.NextPageText = "下一页";
                AspNetPager1.FirstPageText = "首页";
                AspNetPager1.LastPageText = "尾页";
                AspNetPager1.ShowInputBox=Wuqi.Webdiyer.ShowInputBox.Always;
                AspNetPager1.CurrentPageIndex = 1;
                AspNetPager1.AlwaysShow = true;
                BindData();
            }
        }

        private void BindData()
        {
            string whereStr = "";
            if ((base.UID != "") || (base.UID != null))
            {
                // Single quotes are doubled so the UID stays inside the SQL string literal, and a
                // null UID becomes an empty string. The customer filter comes first, so every
                // status clause below starts with "and".
                whereStr = " CustomerId ='" + (base.UID ?? "").Replace("'", "''") + "'";
            }
            // Value "1" excludes the 取消, 交易成功 and 已确认 states. Value "2" keeps only 取消. Value "3"
            // keeps 交易成功 or 已确认. Any other value adds no status filter. ToString("D") writes each
            // enum as its plain decimal integer.
            if (ddlWhere.SelectedValue == "1")
            {
                whereStr = whereStr + " and OrderStatus<>" + ((int)ObneLin.CMS.Config.Enum.EnumGoods.OrderStatus.取消).ToString("D")
                    + " and OrderStatus<>" + ((int)ObneLin.CMS.Config.Enum.EnumGoods.OrderStatus.交易成功).ToString("D")
                    + "  and OrderStatus<>" + ((int)ObneLin.CMS.Config.Enum.EnumGoods.OrderStatus.已确认).ToString("D");
            }
            if (ddlWhere.SelectedValue == "2")
            {
                whereStr = whereStr + " and OrderStatus=" + ((int)ObneLin.CMS.Config.Enum.EnumGoods.OrderStatus.取消).ToString("D");
            }
            if (ddlWhere.SelectedValue == "3")
            {
                whereStr = whereStr + " and (OrderStatus=" + ((int)ObneLin.CMS.Config.Enum.EnumGoods.OrderStatus.交易成功).ToString("D")
                    + " or OrderStatus=" + ((int)ObneLin.CMS.Config.Enum.EnumGoods.OrderStatus.已确认).ToString("D") + ")";
            }
            sCommon common = new sCommon();
            // Asks for all columns of T_Order keyed on OrderId for the pager's current page, which
            // is 1-based. It also receives the full match count into RecordCount.
            DataSet ds = common.GetListPage("T_Order", "OrderId", "*", true, whereStr, ref RecordCount, PageSize, AspNetPager1.CurrentPageIndex);
            DataGrid1.DataSource = ds;
            DataGrid1.DataBind();
            // This must come after the query, because RecordCount is only known once GetListPage
            // returns.
            AspNetPager1.RecordCount = RecordCount;
        }

        public string GetName(string a_strShipId)
        {
            return buGlobal.getShoppingName(a_strShipId);
        }

        /// <summary>
        /// Runs one query per order and appends "&lt;/br&gt;" after every goods name. For example,
        /// goods A and B give "A&lt;/br&gt;B&lt;/br&gt;". An order with no goods gives an empty
        /// string.
        /// </summary>
        public string GetGoods(string OrderId)
        {
            string strGoodsName = "";
            DataSet ds = new DataSet();
            ds = dbOrderGoods.GetList(" OrderId='" + (OrderId ?? "").Replace("'", "''") + "'");
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                strGoodsName += ds.Tables[0].Rows[i]["GoodsName"].ToString() + "</br>";
            }
            return strGoodsName;
        }

        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
            BindData();
        }

        protected void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // Only data rows carry a DataRowView; header and footer rows are skipped.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                DataRowView Drv;
                Drv = (DataRowView)e.Item.DataItem;//取得绑定的记录绑定格式

                if (Drv["PayStatus"].ToString() == ((int)ObneLin.CMS.Config.Enum.EnumGoods.PayStatus.已付款).ToString("D"))
                {
                    System.Web.UI.WebControls.Image img = (System.Web.UI.WebControls.Image)e.Item.FindControl("imgzhifu");
                    img.Visible = true;
                    e.Item.ForeColor = Color.Black;
                }
                // This check runs after the paid check, so it overrides it. A paid order that is
                // 交易成功 or 已确认 ends up with the payment image hidden.
                if (Drv["OrderStatus"].ToString() == ((int)ObneLin.CMS.Config.Enum.EnumGoods.OrderStatus.交易成功).ToString("D")
                    || Drv["OrderStatus"].ToString() == ((int)ObneLin.CMS.Config.Enum.EnumGoods.OrderStatus.已确认).ToString("D"))
                {
                    System.Web.UI.WebControls.Image img = (System.Web.UI.WebControls.Image)e.Item.FindControl("imgzhifu");
                    img.Visible = false;
                    e.Item.ForeColor = Color.Black;
                }
                // The confirm and return buttons are made visible only when the shipping status is
                // 已发货. Otherwise they keep the visibility set in the markup.
                if (Drv["ShippingStatus"].ToString() == ((int)ObneLin.CMS.Config.Enum.EnumGoods.ShipStatus.已发货).ToString("D"))
                {
                    Button btConfirm = (Button)e.Item.FindControl("btok");
                    btConfirm.Visible = true;
                    Button btreturn = (Button)e.Item.FindControl("btreturn");
                    btreturn.Visible = true;
                    e.Item.ForeColor = Color.Black;
                }

                // Every data row gets a client-side confirm on both buttons. If the dialog returns
                // false, the postback is cancelled.
                Button btCancel1 = (Button)e.Item.FindControl("btok");
                btCancel1.Attributes.Add("onclick", "return confirm('你要进行确认吗？')");
                Button btCancel2 = (Button)e.Item.FindControl("btreturn");
                btCancel2.Attributes.Add("onclick", "return confirm('你要发起退款流程吗？')");
            }

        }

        protected void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            // confirm
            if (e.CommandName == "btok")
            {
                // DataKeys is indexed by the row's position on the current page, which gives that
                // row's OrderId.
                string id = DataGrid1.DataKeys[e.Item.ItemIndex].ToString();	//得到资料库中的ID记录值
                but_order border = new but_order();
                string strOrderStatus = ((int)ObneLin.CMS.Config.Enum.EnumGoods.OrderStatus.交易成功).ToString("D");	//取得订单状态
                string strShipStatus = ((int)ObneLin.CMS.Config.Enum.EnumGoods.ShipStatus.已签收).ToString("D");	//取得物流状态
                // Payment status is read back from the row's label and passed through unchanged.
                // Only the order and shipping statuses change.
                string strPayStatus = ((Label)e.Item.FindControl("lblPayStatus")).Text;				//付款状态
                border.UpdateOrderStatus(strOrderStatus, strShipStatus, strPayStatus, id, base.UserName, string.Empty, string.Empty);
                // Rebinding after the update makes the grid show the new status right away.
                BindData();
            }
            // cancel an unconfirmed order
            if (e.CommandName == "btcancel")
            {
                string strOrderStatus = ((int)ObneLin.CMS.Config.Enum.EnumGoods.OrderStatus.取消).ToString("D");
                string strShipStatus = ((Label)e.Item.FindControl("lblShipStatus")).Text;
                string strPayStatus = ((Label)e.Item.FindControl("lblPayStatus")).Text;
                new but_order().UpdateOrderStatus(strOrderStatus, strShipStatus, strPayStatus, DataGrid1.DataKeys[e.Item.ItemIndex].ToString(), base.UserName, string.Empty, string.Empty);
                BindData();
            }
            // return
            if (e.CommandName == "btreturn")
            {
                // Nothing is written to the database here. The target status and the row's current
                // shipping and payment statuses go to myReturnGoods.aspx in the query string.
                string strOrderStatus = ((int)ObneLin.CMS.Config.Enum.EnumGoods.OrderStatus.退货申请中).ToString("D");				//取得订单状态
                string strShipStatus = ((Label)e.Item.FindControl("lblShipStatus")).Text;				//取得物流状态
                string strPayStatus = ((Label)e.Item.FindControl("lblPayStatus")).Text;				//付款状态
                Response.Redirect("myReturnGoods.aspx?order_id=" + DataGrid1.DataKeys[e.Item.ItemIndex].ToString()
                    + "&Order=" + strOrderStatus + "&Ship=" + strShipStatus + "&Pay=" + strPayStatus);
            }
        }
        /// <summary>
        /// Each argument must be a numeric string, since int.Parse throws otherwise. Enum.GetName
        /// returns null for a number with no matching member, and concatenation treats that null as
        /// empty. The result is three member names joined as "order,ship,pay".
        /// </summary>
        public string GetStatus(string OrderStatus, string ShipStatus, string PayStatus)
        {
            string str;
            str = System.Enum.GetName(typeof(ObneLin.CMS.Config.Enum.EnumGoods.OrderStatus), int.Parse(OrderStatus)) + "," +
                 System.Enum.GetName(typeof(ObneLin.CMS.Config.Enum.EnumGoods.ShipStatus), int.Parse(ShipStatus)) + "," +
                 System.Enum.GetName(typeof(ObneLin.CMS.Config.Enum.EnumGoods.PayStatus), int.Parse(PayStatus));//订单状态
            return str;
        }

        protected void btnQuery_Click(object sender, EventArgs e)
        {
            BindData();
        }
    }
}
