/*
 * Checkout page that turns a signed-in user's selected cart into orders, one per shop. Page_Load
 * sets the user id and the base64-decoded cart id on every request, so each handler reads them.
 * The first load binds the cart with its total, the shipping modes and the province list. Choosing
 * a province or city rebinds the lower list, stores the city in view state and rebinds the
 * shipping modes. Choosing a mode shows the freight and grand total, and the fee methods read that
 * stored city. On submit, the cart is reloaded, orders are built per shop and saved together, the
 * cart items are deleted, and the browser is redirected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ObneLin.CMS.BLL;
using ObneLin.CMS.BLL.Page;
using ObneLin.CMS.Config;
using ObneLin.CMS.Config.Enum;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Model;

namespace ObneLin.CMS.Web.Admin.goods.order
{
    /// <summary>
    /// 商品提交订单
    /// </summary>
    public partial class order : ObneLin.CMS.BLL.Page.FrontPage
    {
        /// <summary>
        /// 送货方式操作类
        /// </summary>
        private dbt_ShipMode dbShipMode = new dbt_ShipMode();

        /// <summary>
        /// 省市区操作类
        /// </summary>
        dbt_City dal = new dbt_City();
        #region 页面创建

        /// <summary>
        /// All freight figures come from this object, given the shipping mode, consignee city, user
        /// id and cart id.
        /// </summary>
        private but_order buOrder = new but_order();
        /// <summary>
        /// Fields are not kept between requests, so this is set again in every Page_Load, which
        /// runs before the event handlers.
        /// </summary>
        private string StrUserId;//用户id

        /// <summary>
        /// 页面初始化事件
        /// </summary>
        /// <param name="sender">对像</param>
        /// <param name="e">参数</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Anonymous users are sent to login with the current URL so they can return.
            // Response.Redirect ends the request here.
            if (System.Web.HttpContext.Current.User.Identity.Name == "" || System.Web.HttpContext.Current.User.Identity.Name==null)
            {
                Response.Redirect("../../login.aspx?ReturnUrl=" + Server.UrlEncode(Request.RawUrl));
                return;
            }
            // UID comes from the FrontPage base.
            StrUserId = UID;  //校验用户,若没有身份,转入登入页面
            // The CartID parameter is required, because a missing one makes ToString throw. It is
            // decoded on postbacks too, since strCartId does not persist.
            strCartId = ObneLin.FrameWork.Common.Tools.base64_decode(Request["CartID"].ToString()); //购物车Id
            if (!Page.IsPostBack)
            {
                // Runs only on the first load. Later rebinding comes from the list and radio
                // handlers.
                this.BindCity();
                //初次加载页面，绑定购物车及送货方式信息

                this.CartRepeaterDataBind();
                this.ShipDataBind();

            }
            // The attribute is not kept in view state, so it is added on every request.
            this.cbinvoice.Attributes.Add("onclick", "javascript:invoice();");


           
        }

        #endregion

        #region 数据绑定

        /// <summary>
        /// 购物车列表数据源绑定
        /// </summary>
        protected void CartRepeaterDataBind()
        {
            //购物车操作类
            dbt_OrderCart dbOrderCart = new dbt_OrderCart();
            //用户Id
            string StrUserId = UID;
            // The local StrUserId hides the field but holds the same UID value.
            DataSet OrderCartds = new DataSet();
            //绑定数据
            OrderCartds = dbOrderCart.GetOrderCartByCartId(StrUserId,strCartId);
            cartRepeater.DataSource = OrderCartds;
            cartRepeater.DataBind();
            if (OrderCartds.Tables[0].Rows.Count > 0)
            {
                decimal decMoneySum = new decimal(0);//订单总金额

                //统计总金额
                foreach (DataRow dr in OrderCartds.Tables[0].Rows)
                {
                    // Order total is the sum of quantity × price. For example, 2 × 12.50 plus 1 ×
                    // 30 gives 55.00.
                    decMoneySum = decMoneySum + (int.Parse(dr["BuyNumber"].ToString()) * decimal.Parse(dr["GoodsPrice"].ToString()));
                }
                //显示总金额
                lblCartTotal.Text = string.Format("{0:C}", decMoneySum.ToString());
            }
            else
            {
                //隐藏购物车明细
                cartRepeater.Visible = false; 
                // A plain "0" also keeps that later decimal.Parse working on an empty cart.
                lblCartTotal.Text="0";
            }

            // Default invoice text, written only on the first load so the user's edits survive
            // postbacks.
            txtinvoice.Text = "发票单位："+"XX城市XX单位   人：XXX" +"\n";

            txtinvoice.Text += "项目名称：干果费用" + "\n";

            txtinvoice.Text += "以上信息根据实际进行修改" ;
        }

        /// <summary>
        /// 绑定送货方式数据
        /// </summary>
        protected void ShipDataBind()
        {
            dbt_ShipMode dbt_shipping = new dbt_ShipMode();
            DataSet ShippingSet = new DataSet();
            // When no modes come back, the repeater keeps whatever it was bound to before.
            ShippingSet = dbt_shipping.getShipModeList(StrUserId, 0);
            if (ShippingSet.Tables[0].Rows.Count > 0)
            {
                //绑定送货方式
                this.Repeater2.DataSource = ShippingSet;
                this.Repeater2.DataBind();
            }
        }

        /// <summary>
        /// 获取店铺名称
        /// </summary>
        /// <param name="ShoppingID">店铺ID</param>
        /// <returns>店铺名称</returns>
        public string getShoppingName(string ShoppingID)
        {
            // Passes through to buGlobal.
            return buGlobal.getShoppingName(ShoppingID);
			
        }

        /// <summary>
        /// 获取商品名称
        /// </summary>
        /// <param name="GoodsID">商品ID</param>
        /// <returns>商品名称</returns>
        public string getGoodsName(string GoodsID)
        {
            return buGlobal.GetGoodsName(GoodsID);

        }

        /// <summary>
        ///小记函数
        /// </summary>
        /// <param name="a_decProductPrice">商品价格</param>
        /// <param name="a_intBuyNumber">购买数量</param>
        /// <returns>单个商品小计价格</returns>
        public decimal subtotal(decimal a_decProductPrice, int a_intBuyNumber)
        {
            // The quantity is cast to decimal so the product keeps the price's decimal places.
            return a_decProductPrice * (decimal)a_intBuyNumber;
        }

        #endregion

        #region 创建订单

        /// <summary>
        /// 提交订单 判断订单类型 付款方式 送货方式
        /// </summary>
        /// <param name="sender">对像</param>
        /// <param name="e">参数</param>
        protected void btnCreateOrder_Click(object sender, ImageClickEventArgs e)
        {
            dbt_Order dbOrder = new dbt_Order();//订单操作类

            dbt_OrderCart dbOrderCart = new dbt_OrderCart();//购物车操作类
            //绑定数据到订单操作类
            DataSet OrderCartds = dbOrderCart.GetOrderCartByCartId(StrUserId,strCartId);
            // Each row here yields one order, and its ShopId selects that shop's cart rows.
            DataSet Shopids = dbOrderCart.GetShopIdtByUserId(StrUserId, strCartId);
            List<mt_Order> orders = new List<mt_Order>();
            List<DataRow[]> OrderCarts = new List<DataRow[]>();

            int intShipModeId = 0;//送货主键

            // If several radios report checked, the last one in repeater order wins.
            foreach (RepeaterItem item in Repeater2.Items)
            {
                if (((RadioButton)item.FindControl("RdoShip")).Checked)
                {
                    intShipModeId = int.Parse(((Label)item.FindControl("lblShipMode")).Text);
                }
            }
            // With no mode chosen, the click does nothing and shows no message.
            if (intShipModeId == 0)//检查送货方式
            {
                return;
            }

            //送货方式类
            mt_ShipMode ShipModeInfo= new mt_ShipMode();
            ShipModeInfo = dbShipMode.GetModel(intShipModeId);
            string strAddOrderResult = string.Empty;//添加订单操作结果描述
            try
            {
                //依据店铺Id,分别生成订单
                for (int i = 0; i < Shopids.Tables[0].Rows.Count; i++)
                {

                    string ShopId = Shopids.Tables[0].Rows[i]["ShopId"].ToString();
                    // Cart rows belonging to this shop only. The same rows are stored next to the
                    // order so AddOrder can pair them.
                    DataRow[] ShopOrderCarts = OrderCartds.Tables[0].Select(" Shopid='" + ShopId + "'", "");//依据主键ID获取一个购物车训项集合用于生成此次订单
                    mt_Order NowOrder = new mt_Order(); //当前订单
                    decimal decMoneySum = new decimal(0);//订单总金额
                    //返回订单总金额
                    for (int j = 0; j < ShopOrderCarts.Length; j++)
                    {
                        // Same quantity × price sum as the cart total, limited to this shop.
                        decMoneySum = decMoneySum + (decimal.Parse(ShopOrderCarts[j]["GoodsPrice"].ToString()) * int.Parse(ShopOrderCarts[j]["BuyNumber"].ToString()));
                    }
                    //绑定相关数据入订单类
                    NowOrder.Booker = this.txtyname.Text;
                    NowOrder.BookerMobile = this.txtymobile.Text;

                    NowOrder.BookerAddress =txtyaddress.Text.Trim();

                    NowOrder.Consignee = txtconsignee.Text;
                    NowOrder.Address = txtadress.Text;
                    // The province placeholder has value "0", so no selection gives 0. An empty
                    // city or district gives 0 as well.
                    NowOrder.Conty = System.Convert.ToInt32(ddlprovince.SelectedValue);
                    NowOrder.City = string.IsNullOrEmpty(ddlcity.SelectedValue) ? 0 : System.Convert.ToInt32(ddlcity.SelectedValue);
                    NowOrder.District = string.IsNullOrEmpty(ddlqu.SelectedValue) ? 0 : System.Convert.ToInt32(ddlqu.SelectedValue);

                    NowOrder.Mobile = txtmobile.Text;
                    NowOrder.Email = txtemail.Text;
                    NowOrder.PostCode = zipcode.Text;
                    NowOrder.Tel = txttel.Text;
                    //获取运费
                    string[] strShopidShipFee = new string[2];
                    // The shop's freight for the chosen mode and city. Index 0 becomes
                    // LogistShipFee and index 1 becomes ShippingFee.
                    strShopidShipFee = getShipFeeByShopID(ShopId, intShipModeId.ToString(), ddlcity.SelectedValue);
                    NowOrder.ShippingFee = System.Convert.ToDecimal(strShopidShipFee[1]);
                    NowOrder.LogistShipFee = System.Convert.ToDecimal(strShopidShipFee[0]);
                    NowOrder.HandlingCharge = new decimal(0);
                    // DateTime.MaxValue is used here and below for dates that have not happened
                    // yet: shipping, confirmation, payment and success.
                    NowOrder.ShippingDate = DateTime.MaxValue;
                    NowOrder.ShippingId = intShipModeId;
                    NowOrder.ShippingName = ShipModeInfo.Name;
                    // ToString("D") gives the enum's numeric value as text, which int.Parse turns
                    // back into the stored int.
                    NowOrder.ShippingStatus = int.Parse(EnumGoods.ShipStatus.未发货.ToString("D"));
                    NowOrder.BalanceType = 0;
                    NowOrder.BalanceValue = new decimal(0);
                    NowOrder.ConfirmDate = DateTime.MaxValue;
                    NowOrder.Confirmer = string.Empty;
                    NowOrder.CreateDate = DateTime.Now;
                    NowOrder.Creater = StrUserId;
                    NowOrder.CustomerId = StrUserId;
                    NowOrder.Integral = 0;
                    if (cbinvoice.Checked)
                    {
                        NowOrder.InvoiceInfo = txtinvoice.Text.Trim();
                        NowOrder.IsInvoice = 1;
                    }
                    else
                    {
                        NowOrder.IsInvoice = 0;
                    }

                    NowOrder.OrderBalance = new decimal(0);
                    NowOrder.OrderFrom = int.Parse(EnumGoods.OrderFrom.网上预订.ToString("D"));
                    NowOrder.OrderPrice = decMoneySum;
                    NowOrder.OrderPS =  txtRemark.Text.Trim();
                    NowOrder.OrderStatus = int.Parse(EnumGoods.OrderStatus.未确认.ToString("D"));
                    NowOrder.PayDate = DateTime.MaxValue;
                    NowOrder.PayId = 0;
                    NowOrder.PayName = "";
                    NowOrder.PayStatus = int.Parse(EnumGoods.PayStatus.未付款.ToString("D"));
                    NowOrder.ShipFeePayType = 0;
                    NowOrder.ShopId = ShopId;
                    NowOrder.PayType = int.Parse(EnumGoods.PayType.线下支付.ToString("D"));
                    // This overwrites the empty PayName set above, so the saved name is the enum
                    // member's name.
                    NowOrder.PayName = EnumGoods.PayType.线下支付.ToString();
                    // This replaces the zero BalanceValue set earlier with a value computed from
                    // this shop's cart rows.
                    NowOrder.BalanceValue = buGlobal.GetBalanceByCart(ShopOrderCarts);
                    NowOrder.SuccessDate = DateTime.MaxValue;
                    orders.Add(NowOrder);
                    OrderCarts.Add(ShopOrderCarts);
                }
                //执行添加订单操作
                strAddOrderResult = dbOrder.AddOrder(orders, OrderCarts);

                //订单生成后删除此客户购物车中选中的购物项

                dbOrderCart.DeleteByUserId(StrUserId, strCartId);
                //转入订单完成页面
                string strOrderId = strAddOrderResult;
                // Passing false lets the response finish instead of aborting the thread inside
                // this try.
                Response.Redirect("../../../sm/mycms/my.aspx?OrderId=" + strOrderId, false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region 获取价格

        /// <summary>
        /// 获取扣减运费的金钱
        /// </summary>
        /// <param name="strShipModeID"></param>
        /// <returns></returns>
        public string getReduceShipFeeToCount(string strShipModeID)
        {
            // Before any city is chosen, the fee is asked for with an empty city.
            if (ViewState["ConsigneeCity"] == null)
            {
                ViewState["ConsigneeCity"] = string.Empty;
            }
            return buOrder.getReduceShipFeeToCount(strShipModeID, ViewState["ConsigneeCity"].ToString(),StrUserId,strCartId); 
        }
        /// <summary>
        /// 判断是否选中配送方式，邮政还是顺丰
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void RdoShipMode_CheckedChanged(object sender, EventArgs e)
        {
            string strShipFee = string.Empty;
            string strShipFeeCount = string.Empty;
            int intShipModeId = 0;
            string message = string.Empty;
            //计算送货运费，及购物总金额
            foreach (RepeaterItem item in Repeater2.Items)
            {
                RadioButton shippingRd = (RadioButton)item.FindControl("RdoShip");

                if (shippingRd.Checked)
                {
                    intShipModeId = int.Parse(((Label)item.FindControl("lblShipMode")).Text);
                    // The result is either a numeric amount or one of two literal messages, which
                    // are checked below.
                    strShipFee = getShipFeeToCount(intShipModeId.ToString());
                    lblOrderMsg.Text = "该次交易的商品购物金额为 ￥" + lblCartTotal.Text +"，运费合计为：￥" + strShipFee;
                    strShipFeeCount = getReduceShipFeeToCount(intShipModeId.ToString());
                    // "0" means there is no free-shipping allowance to report.
                    if (strShipFeeCount != "0")
                    {
                        lblOrderMsg.Text += ", 该次交易免运费额度为 ￥" + strShipFeeCount;
                    }
                    // Only a numeric fee is added. For example, a cart of 55.00 with a fee of 10
                    // gives 65.00. Either message leaves the cart total alone.
                    if (strShipFee != "配送不能到达" && strShipFee != "请选择收货人地址")
                    {
                        //显示总计金额
                        decimal _decMoney = decimal.Parse(lblCartTotal.Text) + decimal.Parse(strShipFee);
                        lblOrderTatol.Text = _decMoney.ToString();
                    }
                    else
                    {
                        //显示总计金额
                        decimal _decMoney = decimal.Parse(lblCartTotal.Text);
                        lblOrderTatol.Text = _decMoney.ToString();
                    }
                }
            }
            
        }
        protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
        }
        #endregion

        #region 计算送货
        /// <summary>
        /// 获得用户送货邮寄费用,原本计算规则为全部包邮.通过此方法获取邮费,把此邮费单独流向供邮信息中
        /// </summary>
        /// <param name="strShipModeID">送货方式主键</param>
        /// <returns>邮费</returns>
        public string getShipFee(string strShipModeID)
        {
            if (ViewState["ConsigneeCity"]==null)
            {
                ViewState["ConsigneeCity"] = string.Empty;
            }
            // Same empty-city default as the other fee methods.
            string strBackFee= buOrder.getShipFee(strShipModeID, ViewState["ConsigneeCity"].ToString() ,StrUserId,strCartId);
            return strBackFee;
        }
        /// <summary>
        /// 获得用户送货邮寄费用,合计费用
        /// </summary>
        /// <param name="strShipModeID">送货方式主键</param>
        /// <returns>邮费</returns>
        public string getShipFeeToCount(string strShipModeID)
        {

            if (ViewState["ConsigneeCity"] == null)
            {
                ViewState["ConsigneeCity"] = string.Empty;
            }
            return buOrder.getShipFeeToCount(strShipModeID, ViewState["ConsigneeCity"].ToString(),StrUserId, strCartId);
            
        }

        /// <summary>
        /// 计算用户送货邮寄费用,按照店铺分类返回费用
        /// </summary>
        /// <param name="strShopID">店铺id</param>
        /// <param name="strShipModeID">送货方式主键</param>
        /// <param name="strCognCity">收货人地址</param>
        /// <returns>邮费</returns>
        public string[] getShipFeeByShopID(string strShopID, string strShipModeID,string strCognCity)
        {
            return buOrder.getShipFeeByShopID(strShopID, strShipModeID,strCognCity, StrUserId, strCartId);

        }

        #endregion

        #region 绑定省市信息
        private void BindCity()
        {
            // Provinces are the rows whose parent is 0.
            DataSet ds = dal.GetList("parentid=0");
            ddlprovince.DataSource = ds;
            ddlprovince.DataTextField = "cityname";
            ddlprovince.DataValueField = "cityid";
            ddlprovince.DataBind();
            // The placeholder's value "0" is what the order's Conty field receives when no
            // province is chosen.
            ddlprovince.Items.Insert(0, new ListItem("请选择...", "0"));

        }
        protected void ddlprovince_SelectedIndexChanged(object sender, EventArgs e)
        {
            // After rebinding, ddlcity reports its first item as selected, so the district list
            // follows that city.
            BindcitychangeData(ddlprovince.SelectedValue, 0);
            BindcitychangeData(ddlcity.SelectedValue, 1);

        }

        protected void ddlcity_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindcitychangeData(ddlcity.SelectedValue, 1);
        }
        private void BindcitychangeData(string s, int a)
        {
            DataSet ds; ;
            int parentId;
            // A non-numeric value becomes -1, which keeps the filter numeric.
            if (!int.TryParse(s, out parentId))
            {
                parentId = -1;
            }
            if (a == 0)
            {
                ds = dal.GetList("parentid=" + parentId);
                ddlcity.DataSource = ds;
                ddlcity.DataTextField = "cityname";
                ddlcity.DataValueField = "cityid";
                ddlcity.DataBind();
            }
            else
            {
                ds = dal.GetList("parentid=" + parentId);
                ddlqu.DataSource = ds;
                ddlqu.DataTextField = "cityname";
                ddlqu.DataValueField = "cityid";
                ddlqu.DataBind();
            }
            // Only the city is stored, even when a district changes. The fee methods read it from
            // view state on later postbacks.
            ViewState["ConsigneeCity"] = ddlcity.SelectedValue;
                        // Shipping modes are bound again after every province or city change.
                        this.ShipDataBind();//获得选中省市区确定区域对应的送货方式
        }
        #endregion
        /// <summary>
        /// Decoded from the CartID parameter in each Page_Load.
        /// </summary>
        string strCartId;

    }
}
