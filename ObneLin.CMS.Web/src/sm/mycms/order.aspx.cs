/*
 * Checkout page for a signed-in member. It decodes the cart id from the CartID value and shows the
 * cart lines with their total, the member's saved consignees, the shipping modes and a
 * province/city/district picker. It then turns the cart into orders. The radio and drop-down
 * handlers keep the chosen consignee city in ViewState["ConsigneeCity"] and rebind the shipping
 * repeater. The fee methods read that city together with UID and strCartId. btnCreateOrder_Click
 * checks the consignee and shipping choice, builds one order per shop row, saves them all with one
 * AddOrder call, deletes the cart and redirects to the member page.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Config.Enum;
using ObneLin.CMS.Model;
using ObneLin.CMS.BLL;
using ObneLin.FrameWork.Common;

namespace ObneLin.CMS.Web.sm.mycms
{
    public partial class order : ObneLin.CMS.BLL.Page.FrontPage
    {
        //引用
        dbt_Consignee dbConsignee = new dbt_Consignee();
        /// <summary>
        /// dbShipMode loads the chosen shipping mode model, buOrder computes every shipping fee
        /// figure, and dal reads the region table, where each row points to its parent through
        /// parentid.
        /// </summary>
        dbt_ShipMode dbShipMode = new dbt_ShipMode();
        but_order buOrder = new but_order();
        private ObneLin.CMS.SqlServerTask.dbt_City dal = new ObneLin.CMS.SqlServerTask.dbt_City();
        /// <summary>
        /// 当前购物车ID
        /// </summary>
        private string strCartId;


        //首次加载页面
        protected void Page_Load(object sender, EventArgs e)
        {            
            // A visitor who is not signed in goes to the member login with the current URL as
            // ReturnUrl. That login page passes it to GetRedirectUrl and returns here after
            // sign-in.
            bool state = HttpContext.Current.User.Identity.IsAuthenticated;
            if (!state)
            {
                Response.Redirect("../login.aspx?ReturnUrl=" + Server.UrlEncode(Request.RawUrl));
            }
            else
            {
                // strCartId is an instance field, so it is not kept between requests and is
                // decoded again on each request, postbacks included. The request must carry a
                // CartID value. Every cart query and fee lookup passes it with UID.
                strCartId = Tools.base64_decode(Request["CartID"].ToString());

                // The lists are bound only on the first request. On postbacks the controls are
                // rebuilt from view state, so the radio selections reach the click handlers.
                if (!Page.IsPostBack)
                {
                    CartRepeaterDataBind();                    
                    ConsigneeDataBind();
                    ShipDataBind();
                    BindCity();
                    ZDDataBind();
                }
                // The invoice and remark checkboxes call the client functions invoice() and
                // Remark() when clicked.
                this.cbinvoice.Attributes.Add("onclick", "javascript:invoice();");
                this.cbRemark.Attributes.Add("onclick", "javascript:Remark();");
            }
        }

        protected void ZDDataBind()
        {

        }

        // 购物清单数据绑定
        protected void CartRepeaterDataBind()
        {
            dbt_OrderCart _dbCart = new dbt_OrderCart();
            DataSet _ds = new DataSet();
            
            // The cart lines are limited to this member (UID) and this cart id.
            _ds = _dbCart.GetOrderCartByCartId(UID, strCartId);
            cartRepeater.DataSource = _ds;
            
            cartRepeater.DataBind();

            decimal _decCartTatol;
            if (_ds.Tables[0].Rows.Count > 0)
            {
                _decCartTatol = 0;

                foreach (DataRow dr in _ds.Tables[0].Rows)
                {
                    // The line total is quantity times unit price. For example, 3 × 12.50 adds
                    // 37.50.
                    _decCartTatol += int.Parse(dr["BuyNumber"].ToString()) * decimal.Parse(dr["GoodsPrice"].ToString());
                }
                // The argument is already a string, so {0:C} leaves it as plain decimal text such
                // as "37.50". RdoShipMode_CheckedChanged parses this label back with
                // decimal.Parse.
                lblCartTotal.Text = string.Format("{0:C}", _decCartTatol.ToString());
            }
            else
            {
                // An empty cart hides the list and shows "0", which still parses as a decimal
                // later.
                cartRepeater.Visible = false;
                lblCartTotal.Text = "0";
            }

            //发票DataBind
            this.txtinvoice.Text = "发票单位：XX城市XX单位   人：XXX\n";
            // Both boxes start with template text. btnCreateOrder_Click saves their trimmed text
            // only when the matching checkbox is ticked.
            this.txtinvoice.Text += "项目名称：干果费用\n";
            this.txtinvoice.Text += "以上信息根据实际进行修改";

            //订单说明DataBind
            this.txtRemark.Text = "预订人姓名:XXXX  ;\n";
            this.txtRemark.Text += "预订人电话:XXXXXX;\n";
            this.txtRemark.Text += "预订人详细地址:XXXXX;\n";
            this.txtRemark.Text += "其它特殊要求:XXXXXX";
        }

        // 收货地址数据绑定
        protected void ConsigneeDataBind()
        {
           // Saved consignees of this member. btnCreateOrder_Click and RdoUserOther_CheckedChanged
           // look for RdoUserOther in the repeater's last child control.
           DataSet _ds = dbConsignee.GetListByCustID(UID);
           Repeater1.DataSource = _ds;
           Repeater1.DataBind();
        }

        // 配送方式数据绑定
        protected void ShipDataBind()
        {
            dbt_ShipMode _dbShip = new dbt_ShipMode();
            DataSet _ds = new DataSet();

            // The list is bound only when modes exist, so with no rows the repeater keeps what it
            // showed before. Handlers call this again after changing ViewState["ConsigneeCity"],
            // so the item templates are evaluated again with the new city.
            _ds = _dbShip.getShipModeList(UID, 0);
            if (_ds.Tables[0].Rows.Count > 0)
            {
                Repeater2.DataSource = _ds;
                Repeater2.DataBind();
            }
        }

        #region cs直接绑定
        /// <summary>
        /// 获得店铺名称
        /// </summary>
        /// <param name="ShoppingID"></param>
        /// <returns></returns>
        public string getShoppingName(string ShoppingID)
        {
            // ShoppingID must parse as an int, or int.Parse throws.
            return buGlobal.getShopperName(int.Parse(ShoppingID));
        }

        /// <summary>
        /// 获得商品名称
        /// </summary>
        /// <param name="GoodsID"></param>
        /// <returns></returns>
        public string getGoodsName(string GoodsID)
        {
            return buGlobal.GetGoodsName(GoodsID);
        }

        /// <summary>
        /// 获得某一商品小计
        /// </summary>
        /// <param name="a_decProductPrice">商品价格</param>
        /// <param name="a_intBuyNumber">购买数量</param>
        /// <returns></returns>
        public decimal subtotal(decimal a_decProductPrice, int a_intBuyNumber)
        {
            // For example, price 12.50 with quantity 3 gives 37.50.
            return a_decProductPrice * a_intBuyNumber;
        }

        /// <summary>
        /// 生成订单
        /// </summary>
        protected void btnCreateOrder_Click(object sender, ImageClickEventArgs e)
        {           
            //生成订单过程
            dbt_Order dbOrder = new dbt_Order();   
            dbt_OrderCart dbOrderCart = new dbt_OrderCart();
            // ds2 holds every line of this cart. dsShopp holds rows with a ShopId column, and one
            // order is built for each row.
            DataSet ds2 = dbOrderCart.GetOrderCartByCartId(UID, strCartId);

            DataSet dsShopp = dbOrderCart.GetShopIdtByUserId(UID, strCartId);        
            List<mt_Order> listOrder = new List<mt_Order>();
            List<DataRow[]> listOrderCart = new List<DataRow[]>();

            // Holds the id of the selected saved consignee. Zero means none was chosen.
            int i = 0;
            //收货人信息
            dbt_Consignee dbCon = new dbt_Consignee();
            mt_Consignee modelCon = new mt_Consignee();            
            string city = string.Empty;

            // True when the member picked "use another address" instead of a saved consignee.
            bool state = ((RadioButton)Repeater1.Controls[Repeater1.Controls.Count - 1].FindControl("RdoUserOther")).Checked;

            // Each required field that is empty ends the click silently, with no message and
            // nothing saved. A province value of "0" is the placeholder that BindCity inserts.
            if (state)
            {
                if (string.IsNullOrEmpty(this.txtconsignee.Text.Trim()))
                {
                    return;
                }
                if (string.IsNullOrEmpty(this.txtemail.Text.Trim()))
                {
                    return;
                }
                if (string.IsNullOrEmpty(this.txtadress.Text.Trim()))
                {
                    return;
                }
                if (string.IsNullOrEmpty(this.zipcode.Text.Trim()))
                {
                    return;
                }
                if (string.IsNullOrEmpty(this.txttel.Text.Trim()))
                {
                    return;
                }
                if (this.ddlprovince.SelectedValue == "0")
                {
                    return;
                }
                //存储另一个收货人地址起来
                modelCon.Address = this.txtadress.Text.Trim();
                // City needs a selection, because Convert.ToInt32 of an empty value throws. An
                // empty district becomes 0.
                modelCon.City = Convert.ToInt32(this.ddlcity.SelectedValue);
                modelCon.Conty = Convert.ToInt32(this.ddlprovince.SelectedValue);
                modelCon.CustID = this.UID;
                modelCon.District = string.IsNullOrEmpty(this.ddlqu.SelectedValue) ? 0 : Convert.ToInt32(this.ddlqu.SelectedValue);
                modelCon.Email = this.txtemail.Text.Trim();
                modelCon.Mobile = this.txtmobile.Text.Trim();
                modelCon.Name = this.txtconsignee.Text.Trim();
                modelCon.PostCode = this.zipcode.Text.Trim();
                modelCon.Tel = this.txttel.Text.Trim();
                // The new address is stored as a saved consignee before any shipping or price
                // check, so it stays saved even if a later check returns.
                dbCon.Add(modelCon);

            }
            else
            {
                //判断是否有选择收货人地址
                foreach (RepeaterItem ri in Repeater1.Items)
                {
                    bool isConsigneeSelected = ((RadioButton)ri.FindControl("RdoUser")).Checked;
                    if (isConsigneeSelected)
                    {
                        // If more than one item reports checked, the last one wins.
                        i = int.Parse(((Label)ri.FindControl("lblConsigneeId")).Text);
                    }
                }

                //验证不能为空
                if (i == 0)
                    return;

                modelCon = dbCon.GetModel(i);
                // The fee lookup uses the most specific region. For example, District 0 with City
                // 12 gives "12", and District 31 gives "31".
                if (modelCon.District != 0)
                {
                    city = modelCon.District.ToString();
                }
                else
                {
                    city = modelCon.City.ToString();
                }
            }

            

            int intShipMode = 0;//记录配送方式的id
            //判断是否有选择配送方式
            foreach (RepeaterItem ri in Repeater2.Items)
            {
                bool isShipModeSelected = ((RadioButton)ri.FindControl("RdoShip")).Checked;
                string strShipFeeDesc = ((Label)ri.FindControl("lblShipFeeDesc")).Text;
                // An item whose fee label says the address is missing or delivery is impossible is
                // skipped even if selected. intShipMode then stays 0 and the click returns.
                if (strShipFeeDesc == "请选择收货人地址" || strShipFeeDesc == "配送不能到达")
                { continue; }
                else
                {
                    if (isShipModeSelected)
                    {
                        intShipMode = int.Parse(((Label)ri.FindControl("lblShipMode")).Text);
                    }
                }
            }

            //验证不能为空
            if (intShipMode == 0)
            {
                return;
            }

            mt_ShipMode shipMode = new mt_ShipMode();
            // Only the mode's Name is used below, as ShippingName.
            shipMode = dbShipMode.GetModel(intShipMode);

            //声明并且处理计算物流费
            int mOrderPrice = 0;
            // strOrderPrice stays "0" unless a Repeater3 item is selected. Its label text is then
            // used as a whole-number threshold and deduction for each shop.
            string strOrderPrice = "0";
            string Cnum = "";

            foreach (RepeaterItem ri in Repeater3.Items)
            {
                bool isShipModeSelected = ((RadioButton)ri.FindControl("RdoShip")).Checked;
                if (isShipModeSelected)
                {
                    mOrderPrice = int.Parse(((Label)ri.FindControl("lblShipMode")).Text);
                    strOrderPrice = ((Label)ri.FindControl("lblShipFeeDesc")).Text;
                    Cnum = ((Label)ri.FindControl("labzdname")).Text;
                }
            }


            //生成每一个商家的订单
            try
            {
                string s = string.Empty;
                for (int j = 0; j < dsShopp.Tables[0].Rows.Count; j++)
                {
                    string strShopCartID = dsShopp.Tables[0].Rows[j]["ShopId"].ToString();
                    // This picks this shop's cart lines, and they become the order's lines in
                    // listOrderCart.
                    DataRow[] drShoppCart = ds2.Tables[0].Select(" Shopid='" + strShopCartID + "'", "");
                    //插入订单信息
                    mt_Order modelOrder = new mt_Order();

                    //计算订单额=商品总价-配送费。
                    decimal OrderPrice = 0;
                    for (int k = 0; k < drShoppCart.Length; k++)
                    {
                        OrderPrice += decimal.Parse(drShoppCart[k]["GoodsPrice"].ToString()) * int.Parse(drShoppCart[k]["BuyNumber"].ToString());
                    }
                    // If any shop's goods total is below the threshold, the whole click returns.
                    // Nothing is saved, because AddOrder runs only after the loop. For example, a
                    // goods total of 120 with a threshold of 20 leaves 100, and a total of 15
                    // returns.
                    if (OrderPrice < System.Convert.ToInt32(strOrderPrice))
                    {
                        //配送方式配送金额不足  
                        return;
                    }
                    else
                    {
                        OrderPrice = OrderPrice - System.Convert.ToInt32(strOrderPrice);
                    }

                    modelOrder.Booker = buGlobal.getUserName(UID);
                    modelOrder.BookerMobile = buGlobal.getUserMobile(UID);

                    //根据收货人选择处理是否重新输入的收货人地址。如果选择的是默认的，那么就是取数据库得来的，如果选择的不是默认的那么接收用户页面输入
                    if (state)
                    {
                        modelOrder.Consignee = this.txtconsignee.Text;
                        modelOrder.Address = this.txtadress.Text;
                        modelOrder.Conty = Convert.ToInt32(this.ddlprovince.SelectedValue);
                        modelOrder.City = Convert.ToInt32(this.ddlcity.SelectedValue);
                        modelOrder.District = string.IsNullOrEmpty(this.ddlqu.SelectedValue) ? 0 : Convert.ToInt32(this.ddlqu.SelectedValue);
                        modelOrder.Mobile = this.txtmobile.Text;
                        modelOrder.Email = this.txtemail.Text;
                        modelOrder.PostCode = this.zipcode.Text;
                        modelOrder.Tel = this.txttel.Text;

                        city = this.ddlcity.SelectedValue;
                    }
                    else
                    {
                        modelOrder.Consignee = modelCon.Name;
                        modelOrder.Address = modelCon.Address;
                        modelOrder.Conty = modelCon.Conty;
                        modelOrder.City = modelCon.City;
                        modelOrder.District = modelCon.District;
                        modelOrder.Mobile = modelCon.Mobile;
                        modelOrder.Email = modelCon.Email;
                        modelOrder.PostCode = modelCon.PostCode;
                        modelOrder.Tel = modelCon.Tel;
                    }


                    string[] strarr = new string[4];
                    // The returned array is read as: [0] logistics fee, [1] shipping fee, [2] and
                    // [3] joined into OperRemark. The array created on the line above is replaced
                    // by the returned one.
                    strarr = this.getShipFeeByShopID(strShopCartID, intShipMode.ToString(), city);

                    modelOrder.HandlingCharge = 0;//手续费暂时为0
                    // DateTime.MaxValue fills the date columns for shipping, confirming, paying
                    // and completion.
                    modelOrder.ShippingDate = DateTime.MaxValue;//发货日期
                    modelOrder.ShippingFee = Convert.ToDecimal(strarr[1]);
                    modelOrder.LogistShipFee = Convert.ToDecimal(strarr[0]);
                    modelOrder.ShippingId = intShipMode;
                    modelOrder.ShippingName = shipMode.Name;
                    // ToString("D") gives the enum's underlying number as text, which int.Parse
                    // turns back into the stored status code. The same pattern sets the other
                    // status fields.
                    modelOrder.ShippingStatus = int.Parse(EnumGoods.ShipStatus.未发货.ToString("D"));
                    modelOrder.BalanceType = 0;
                    modelOrder.BalanceValue = 0;

                    //订单确认人和时间-暂时不写入。
                    modelOrder.ConfirmDate = DateTime.MaxValue;
                    modelOrder.Confirmer = string.Empty;
                    modelOrder.CreateDate = DateTime.Now;
                    modelOrder.Creater = UID;
                    modelOrder.CustomerId = UID;
                    modelOrder.Integral = 0;
                    if (cbinvoice.Checked)
                    {
                        modelOrder.InvoiceInfo = this.txtinvoice.Text.Trim();
                        modelOrder.IsInvoice = 1;
                    }
                    else
                    {
                        modelOrder.IsInvoice = 0;
                    }
                    modelOrder.OrderBalance = 0;

                    //订单来源
                    modelOrder.OrderFrom = int.Parse(EnumGoods.OrderFrom.网上预订.ToString("D"));

                    //订单金额=商品总价
                    modelOrder.OrderPrice = OrderPrice;

                    //订单备注;
                    if (cbRemark.Checked)
                    {
                        modelOrder.OrderPS = this.txtRemark.Text.Trim();
                    }
                    else
                    {
                        modelOrder.OrderPS = string.Empty;
                    }

                    modelOrder.OrderStatus = int.Parse(EnumGoods.OrderStatus.未确认.ToString("D"));
                    modelOrder.PayDate = DateTime.MaxValue;
                    modelOrder.PayId = 0;
                    modelOrder.PayName = "";
                    modelOrder.PayStatus = int.Parse(EnumGoods.PayStatus.未付款.ToString("D"));
                    modelOrder.ShipFeePayType = 0;
                    modelOrder.ShopId = strShopCartID;
                    modelOrder.PayType = int.Parse(EnumGoods.PayType.网上支付.ToString("D"));
                    // This replaces the empty PayName set above with the enum member's name.
                    modelOrder.PayName = ((EnumGoods.PayType)System.Convert.ToInt32(EnumGoods.PayType.网上支付)).ToString();
                    // This replaces the zero BalanceValue set above with the value computed from
                    // this shop's cart lines.
                    modelOrder.BalanceValue = buGlobal.GetBalanceByCart(drShoppCart);

                    //订单操作备注
                    modelOrder.OperRemark = strarr[2] + "," + strarr[3];
                    modelOrder.SuccessDate = DateTime.MaxValue;

                    // listOrder and listOrderCart are parallel: index n of each belongs to the
                    // same shop.
                    listOrder.Add(modelOrder);
                    listOrderCart.Add(drShoppCart);
                }

                // All shop orders go to one AddOrder call. The cart is deleted only after it
                // returns, and then the member is sent to my.aspx.
                s = dbOrder.AddOrder(listOrder, listOrderCart);
                                
                //删除购物车
                dbOrderCart.DeleteByUserId(UID, strCartId);

                //订单生成成功后跳转页面
                Response.Redirect(ObneLin.CMS.Config.SysConfig.BasePath + "/sm/mycms/my.aspx");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 公用数据, RadioButton, repeater 公用方法
        /// <summary>
        /// 订单收货人 RadioButton 选中时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void RdoUser_CheckedChanged(object sender, EventArgs e)
        {            
            // Selecting a saved consignee hides Panel1. It stores that consignee's city and id in
            // ViewState, where the fee methods read the city, then rebinds the shipping modes.
            foreach (RepeaterItem ri in Repeater1.Items)
            {
                bool isSelected = ((RadioButton)ri.FindControl("RdoUser")).Checked;
                if (isSelected)
                {
                    this.Panel1.Visible = false;
                    //保存
                    int _intConsigneeId = int.Parse(((Label)ri.FindControl("lblConsigneeId")).Text);
                    int _intConsigneeCity = dbConsignee.GetConsigneeCity(_intConsigneeId);
                    this.ViewState["ConsigneeCity"] = _intConsigneeCity;
                    this.ViewState["ConsigneeID"] = _intConsigneeId;

                    //绑定配送方式                   
                    ShipDataBind();
                }
            }

        }

        /// <summary>
        /// 订单收货人 使用另一个送货地址 RadioButton 选中时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void RdoUserOther_CheckedChanged(object sender, EventArgs e)
        {
            // Panel1 is shown when the member chooses to enter another address.
            this.Panel1.Visible = true;          
           

            bool state = ((RadioButton)Repeater1.Controls[Repeater1.Controls.Count - 1].FindControl("RdoUserOther")).Checked;

        }

        /// <summary>
        /// 配送方式 RadioButton 选中时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void RdoShipMode_CheckedChanged(object sender, EventArgs e)
        {
            string strShipFee = string.Empty;
            string strConsigneeCity = string.Empty;
            int intShipModeID = 0;
            string strReduceShipFee = string.Empty;
            // For the selected mode, this fetches the fee and the free-shipping reduction for the
            // current city and writes them into the order message.
            foreach (RepeaterItem rdShip in Repeater2.Items)
            {
                bool isSelected = ((RadioButton)rdShip.FindControl("RdoShip")).Checked;
                if (isSelected)
                {
                    intShipModeID = int.Parse(((Label)rdShip.FindControl("lblShipMode")).Text);
                    strShipFee = getShipFeeToCount(intShipModeID.ToString());
                    strReduceShipFee = getReduceShipFeeToCount(intShipModeID.ToString());

                    lblOrderMsg.Text = "该次交易的商品购物金额为 ￥" + lblCartTotal.Text + "，" + "运费合计为：￥" + strShipFee;
                    // A reduction of "0" adds no free-shipping note.
                    if (strReduceShipFee != "0")
                    {
                        lblOrderMsg.Text= lblOrderMsg.Text += ", " +"该次交易免运费额度为 ￥" + strReduceShipFee; 
                    }


                    // When the fee is one of the two message texts, the total is just the cart
                    // total. Otherwise the total is the cart total plus the fee minus the
                    // reduction. For example, 100 + 10 − 5 gives 105.
                    if (strShipFee != "配送不能到达" && strShipFee != "请选择收货人地址")
                    {
                        //计算总金额
                        decimal CountPrice = decimal.Parse(lblCartTotal.Text) + decimal.Parse(strShipFee)-decimal.Parse(strReduceShipFee);
                        this.lblOrderTatol.Text = CountPrice.ToString();
                    }
                    else
                    {
                        decimal CountPrice = decimal.Parse(lblCartTotal.Text);
                        this.lblOrderTatol.Text = CountPrice.ToString();
                    }
                }
            }

        }

        protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
        {

        }

        /// <summary>
        /// 获得配送到相应地区的配送费
        /// </summary>
        /// <returns></returns>
        public string getShipFee(string strShipModeID)
        {
            // This makes sure the key exists, so ToString does not meet null, and passes an empty
            // city before any consignee or city is chosen. getShipFeeToCount and
            // getReduceShipFeeToCount do the same.
            if (this.ViewState["ConsigneeCity"] == null)
            {
                this.ViewState["ConsigneeCity"] = string.Empty;
            }

             return buOrder.getShipFee(strShipModeID, this.ViewState["ConsigneeCity"].ToString(), UID, strCartId);

        }
        /// <summary>
        /// 获得配送到相应地区的配送费
        /// </summary>
        /// <returns></returns>
        public string getShipFeeToCount(string strShipModeID)
        {
            if (this.ViewState["ConsigneeCity"] == null)
            {
                this.ViewState["ConsigneeCity"] = string.Empty;
            }

            return buOrder.getShipFeeToCount(strShipModeID, this.ViewState["ConsigneeCity"].ToString(), UID, strCartId);

        }
        public string getReduceShipFeeToCount(string strShipModeID)
        {
            if (this.ViewState["ConsigneeCity"] == null)
            {
                this.ViewState["ConsigneeCity"] = string.Empty;
            }

            return buOrder.getReduceShipFeeToCount(strShipModeID, this.ViewState["ConsigneeCity"].ToString(), UID, strCartId);

        }

        /// <summary>
        /// The fee for one shop is computed from the given city and mode, together with this member
        /// and cart.
        /// </summary>
        public string[] getShipFeeByShopID(string strShopID, string strShipModeID,string strCognCity)
        {
          return buOrder.getShipFeeByShopID(strShopID, strShipModeID, strCognCity, UID, strCartId);
        }
        #endregion


        #region 绑定省市区
        private void BindCity()
        {
            // Rows with parentid 0 are the top level of the region table, which fills the province
            // list. The "0" placeholder is inserted after binding, so it stays first.
            DataSet ds = dal.GetList("parentid=0");
            ddlprovince.DataSource = ds;
            ddlprovince.DataTextField = "cityname";
            ddlprovince.DataValueField = "cityid";
            ddlprovince.DataBind();
            ddlprovince.Items.Insert(0, new ListItem("请选择...", "0"));
        }
        protected void ddlprovince_SelectedIndexChanged(object sender, EventArgs e)
        {

            // After the city list is bound, ddlcity.SelectedValue is its first item, so the
            // district list follows that first city.
            BindcitychangeData(ddlprovince.SelectedValue, 0);
            BindcitychangeData(ddlcity.SelectedValue, 1);
        }

        protected void ddlcity_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindcitychangeData(ddlcity.SelectedValue, 1);
        }
        /// <summary>
        /// 绑定当改变以后市，区数据
        /// </summary>
        /// <param name="s">父ID</param>
        private void BindcitychangeData(string s, int a)
        {
            DataSet ds;
            // The parent id goes through Convert.ToInt32 before it is put in the filter. a = 0
            // fills the city list, and any other value fills the district list.
            int parentId = Convert.ToInt32(s);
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
            // The city, not the district, is stored as the fee city, and the shipping modes are
            // rebound for it.
            this.ViewState["ConsigneeCity"] = ddlcity.SelectedValue;
            ShipDataBind();
        }
        #endregion

    }
}
