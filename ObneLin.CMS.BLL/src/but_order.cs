/*
 * Handles the order side of a shop. It changes an order's order, shipping and payment statuses,
 * writing one order-log row per update, and adds bought quantities to goods sell counts when an
 * order arrives with the completed status. It also works out shipping fees from cart or order
 * weights. Status values arrive as strings holding enum integers and are matched against each enum
 * member's "D" formatting. Every fee method takes the shop's city from buGlobal.getShoppetCity as
 * origin and the consignee city as destination, then reads AllPrice from the first row that
 * dbt_ShipMode.getShip returns. The mOrder field is overwritten by each update or fee call, so
 * concurrent calls on one instance would share it.
 */
using System;
using System.Data;
using System.Collections;
using ObneLin.CMS.Config;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Model;

namespace ObneLin.CMS.BLL
{
    public class but_order
    {
        #region 变量

        /// <summary>
        /// The data-access objects are created once per instance and reused by every method call on
        /// it.
        /// </summary>
        private dbt_Order dbOrder = new dbt_Order();
        private dbt_OrderLog dbOrderLog = new dbt_OrderLog();
        private dbt_OrderGoods dbOrderGoods = new dbt_OrderGoods();

        /// <summary>
        /// GetModel replaces this object in UpdateOrderStatus1, UpdateOrderStatus and
        /// UpdateShipFee, so it always holds the order loaded most recently.
        /// </summary>
        private mt_Order mOrder = new mt_Order();
        private mt_OrderGoods mOrderGoods = new mt_OrderGoods();
        /// <summary>
        /// This field is shared by getShipFee, getReduceShipFeeToCount, getShipFeeToCount and
        /// getShipFeeByShopID. UpdateShipFee declares its own local instance instead.
        /// </summary>
        dbt_ShipMode dbShipMode = new dbt_ShipMode();


        #endregion

        public but_order()
        { }

        /// <summary>
        /// 获取当前价格
        /// </summary>
        /// <param name="a_decHandingCharge">处理费用</param>
        /// <param name="a_decGoodsPrice">商品价格</param>
        /// <param name="a_decShipPrice">配送费用</param>
        /// <returns></returns>
        public decimal GetOrderPrice(decimal a_decGoodsPrice, decimal a_decShipPrice, decimal a_decHandingCharge)
        {
            // This is a plain sum with no rounding; for example goods 100, shipping 12 and
            // handling 5 give 117. Note that the parameters come in the order goods, shipping,
            // handling.
            return a_decGoodsPrice + a_decHandingCharge + a_decShipPrice;
        }

        /// <summary>
        /// Takes the same steps as UpdateOrderStatus, and can also change the payment type and
        /// name. An empty PayType keeps the stored type and name; a non-numeric PayType makes
        /// Convert.ToInt32 throw before anything is saved.
        /// </summary>
        public void UpdateOrderStatus1(string PayType, string PayName, string OrderStatus, string ShipStatus, 
        string PayStatus, string OrderId, string Operid, string strLog, string strShipCode)
        {
            mOrder = dbOrder.GetModel(OrderId);

            string strMsg = "";
            if (PayType != "")
            {
                mOrder.PayType = Convert.ToInt32(PayType);
                mOrder.PayName = PayName;
            }
            mt_OrderLog log = new mt_OrderLog();
            // Each status is compared with the stored one. A changed status is written to the
            // order and the log, and a message is appended. An unchanged status copies the stored
            // value into the log, so every log row carries all three statuses. A non-numeric
            // argument makes int.Parse throw before anything is saved.
            if (mOrder.OrderStatus != int.Parse(OrderStatus))
            {
                mOrder.OrderStatus = int.Parse(OrderStatus);
                log.OrderStatus = OrderStatus;
                // The match is against the enum member's decimal text, so the incoming string must
                // be written exactly that way. For a member whose value is 2, "2" matches, but
                // "02" does not, even though int.Parse("02") returns 2.
                if (OrderStatus == ((int)ObneLin.CMS.Config.Enum.EnumGoods.OrderStatus.已确认).ToString("D"))
                {
                    mOrder.ConfirmDate = DateTime.Now;
                }

                if (OrderStatus == ((int)ObneLin.CMS.Config.Enum.EnumGoods.OrderStatus.交易成功).ToString("D"))
                {
                    mOrder.SuccessDate = DateTime.Now;
                }

                // Enum.GetName returns null for a number that is no defined member. The message
                // then keeps only its prefix.
                strMsg = " 订单状态变更为：" + System.Enum.GetName(typeof(ObneLin.CMS.Config.Enum.EnumGoods.OrderStatus), int.Parse(OrderStatus));
            }
            else
            {
                log.OrderStatus = mOrder.OrderStatus.ToString();
            }

            // Shipping status follows the same pattern, and the shipping date is stamped only when
            // the new value is the shipped member.
            if (mOrder.ShippingStatus != int.Parse(ShipStatus))
            {
                mOrder.ShippingStatus = int.Parse(ShipStatus);
                log.ShippingStatus = ShipStatus;
                if (ShipStatus == ((int)ObneLin.CMS.Config.Enum.EnumGoods.ShipStatus.已发货).ToString("D"))
                {
                    mOrder.ShippingDate = DateTime.Now;
                }
                strMsg = strMsg + " 配送状态变更为：" + System.Enum.GetName(typeof(ObneLin.CMS.Config.Enum.EnumGoods.ShipStatus), int.Parse(ShipStatus));
            }
            else
            {
                log.ShippingStatus = mOrder.ShippingStatus.ToString();
            }

            // Payment status follows the same pattern, and the pay date is stamped only when the
            // new value is the paid member.
            if (mOrder.PayStatus != int.Parse(PayStatus))
            {
                mOrder.PayStatus = int.Parse(PayStatus);
                log.PayStatus = PayStatus;
                string _smsMsg = string.Empty;
                if (PayStatus == ((int)ObneLin.CMS.Config.Enum.EnumGoods.PayStatus.已付款).ToString("D"))
                {
                    mOrder.PayDate = DateTime.Now;
                    string shopId = mOrder.ShopId.ToString();
                }
                strMsg = strMsg + " 付款状态变更为：" + System.Enum.GetName(typeof(ObneLin.CMS.Config.Enum.EnumGoods.PayStatus), int.Parse(PayStatus)) + ", " + _smsMsg;
             }
            else
            {
                log.PayStatus = mOrder.PayStatus.ToString();
            }

            // A non-empty code replaces the stored shipment tracking code; an empty string keeps
            // the old one.
            if (strShipCode != string.Empty)
            {
                mOrder.ShipOrderCode = strShipCode;
            }
            log.LogUser = Operid;
            log.LogDate = DateTime.Now;
            log.OrderId = OrderId;
            // The log text is the status-change messages followed by the caller's note, so if no
            // status changed it is just strLog.
            log.LogContent = strMsg + strLog;
            // The enum member's integer is turned into decimal text and parsed back, which gives
            // the same integer.
            log.RecordType = int.Parse(((int)ObneLin.CMS.Config.Enum.EnumGoods.LogRecordType.普通日志).ToString("D"));

            // The order is saved before the log row is added, and no transaction is opened here.
            // If Add fails, the order change stays saved without its log.
            dbOrder.Update(mOrder);
            dbOrderLog.Add(log);
            // The check uses the incoming value, not whether the status changed. Each call that
            // carries the completed status therefore runs UpdateGoodsByOrderId again.
            if (OrderStatus == ((int)ObneLin.CMS.Config.Enum.EnumGoods.OrderStatus.交易成功).ToString("D"))
            {
                UpdateGoodsByOrderId(OrderId);
            }
        }

        /// <summary>
        /// Takes the same status, shipping-code and log steps as UpdateOrderStatus1, but never
        /// changes the payment type or name.
        /// </summary>
        public void UpdateOrderStatus(string OrderStatus, string ShipStatus, string PayStatus, string OrderId, string Operid, string strLog, string strShipCode)
        {
            mOrder = dbOrder.GetModel(OrderId);

            string strMsg = "";
            mt_OrderLog log = new mt_OrderLog();
            if (mOrder.OrderStatus != int.Parse(OrderStatus))
            {
                mOrder.OrderStatus = int.Parse(OrderStatus);
                log.OrderStatus = OrderStatus;
                if (OrderStatus == ((int)ObneLin.CMS.Config.Enum.EnumGoods.OrderStatus.已确认).ToString("D"))
                {
                    mOrder.ConfirmDate = DateTime.Now;
                }

                if (OrderStatus == ((int)ObneLin.CMS.Config.Enum.EnumGoods.OrderStatus.交易成功).ToString("D"))
                {
                    mOrder.SuccessDate = DateTime.Now;
                }

                strMsg = " 订单状态变更为：" + System.Enum.GetName(typeof(ObneLin.CMS.Config.Enum.EnumGoods.OrderStatus), int.Parse(OrderStatus));
            }
            else
            {
                log.OrderStatus = mOrder.OrderStatus.ToString();
            }

            if (mOrder.ShippingStatus != int.Parse(ShipStatus))
            {
                mOrder.ShippingStatus = int.Parse(ShipStatus);
                log.ShippingStatus = ShipStatus;
                if (ShipStatus == ((int)ObneLin.CMS.Config.Enum.EnumGoods.ShipStatus.已发货).ToString("D"))
                {
                    mOrder.ShippingDate = DateTime.Now;
                }
                strMsg = strMsg + " 配送状态变更为：" + System.Enum.GetName(typeof(ObneLin.CMS.Config.Enum.EnumGoods.ShipStatus), int.Parse(ShipStatus));
            }
            else
            {
                log.ShippingStatus = mOrder.ShippingStatus.ToString();
            }

            if (mOrder.PayStatus != int.Parse(PayStatus))
            {
                mOrder.PayStatus = int.Parse(PayStatus);
                log.PayStatus = PayStatus;
                string _smsMsg = string.Empty;
                if (PayStatus == ((int)ObneLin.CMS.Config.Enum.EnumGoods.PayStatus.已付款).ToString("D"))
                {
                    mOrder.PayDate = DateTime.Now;
                    string shopId = mOrder.ShopId.ToString();
                }
                strMsg = strMsg + " 付款状态变更为：" + System.Enum.GetName(typeof(ObneLin.CMS.Config.Enum.EnumGoods.PayStatus), int.Parse(PayStatus)) + ", " + _smsMsg;
            }
            else
            {
                log.PayStatus = mOrder.PayStatus.ToString();
            }

            if (strShipCode != string.Empty)
            {
                mOrder.ShipOrderCode = strShipCode;
            }
            log.LogUser = Operid;
            log.LogDate = DateTime.Now;
            log.OrderId = OrderId;
            log.LogContent = strMsg + strLog;
            log.RecordType = int.Parse(((int)ObneLin.CMS.Config.Enum.EnumGoods.LogRecordType.普通日志).ToString("D"));

            dbOrder.Update(mOrder);
            dbOrderLog.Add(log);
            if (OrderStatus == ((int)ObneLin.CMS.Config.Enum.EnumGoods.OrderStatus.交易成功).ToString("D"))
            {
                UpdateGoodsByOrderId(OrderId);
            }
        }

        /// <summary>
        /// For each goods row of the order, reads the quantity bought, loads that goods record,
        /// adds the quantity to its SellCount and writes the total back with UpdateSellCount.
        /// </summary>
        public void UpdateGoodsByOrderId(string strOrderId)
        {
            // A null id becomes empty, and single quotes are doubled so the id stays inside the
            // SQL literal: O'1 becomes 'O''1'.
            DataSet ds = dbOrderGoods.GetList(" OrderId='" + (strOrderId ?? string.Empty).Replace("'", "''") + "'");
            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    string goodsId = ds.Tables[0].Rows[i]["GoodsId"].ToString();
                    // BuyNumber must hold integer text. If it does not, Convert.ToInt32 throws and
                    // the loop stops, and the rows already processed keep their new counts.
                    int _BuyNumber = Convert.ToInt32(ds.Tables[0].Rows[i]["BuyNumber"].ToString());

                    ObneLin.CMS.SqlServerTask.dbt_Goods1 goodsService = new dbt_Goods1();
                    ObneLin.CMS.Model.mt_Goods1 goodsModel = new mt_Goods1();
                    goodsModel = goodsService.GetModel(goodsId);
                    // A goods id that no longer loads is skipped, and the loop goes on to the next
                    // row.
                    if (goodsModel != null)
                    {
                        if (goodsModel.SellCount.ToString() != "" || goodsModel.SellCount.ToString() != null)
                        {
                            goodsModel.SellCount += _BuyNumber;
                        }
                        else
                        {
                            goodsModel.SellCount = _BuyNumber;
                        }
                        // Only the new total is written back, so a SellCount of 10 plus a
                        // BuyNumber of 3 stores 13.
                        goodsService.UpdateSellCount(goodsModel.SellCount, goodsId);
                    }
                }
            }
        }

        /// <summary>
        /// 返回更改后的状态名
        /// </summary>
        /// <param name="OrderStatus"></param>
        /// <param name="ShipStatus"></param>
        /// <param name="PayStatus"></param>
        /// <returns></returns>
        public string GetStatus(string OrderStatus, string ShipStatus, string PayStatus)
        {
            string strMsg = "";
            strMsg = System.Enum.GetName(typeof(ObneLin.CMS.Config.Enum.EnumGoods.OrderStatus), int.Parse(OrderStatus)) + ","
              + System.Enum.GetName(typeof(ObneLin.CMS.Config.Enum.EnumGoods.ShipStatus), int.Parse(ShipStatus)) + ","
              + System.Enum.GetName(typeof(ObneLin.CMS.Config.Enum.EnumGoods.PayStatus), int.Parse(PayStatus));
            return strMsg;

        }

        /// <summary>
        /// 更新该订单运费
        /// </summary>
        /// <param name="a_strOrderId"></param>
        /// <param name="a_strCityCode"></param>
        /// <returns></returns>
        public decimal UpdateShipFee(string a_strOrderId, string a_strCityCode)
        {
            dbt_ShipMode dbShipMode = new dbt_ShipMode();
            DataSet dataSet = dbOrderGoods.GetWeighttByUserId(a_strOrderId);
            mOrder = dbOrder.GetModel(a_strOrderId);
            DataSet dsShip = new DataSet();
            decimal _decReturn = 0;

            // The origin is the shop's city. The weight comes from the first row of the
            // order-goods weight query, so an order with no rows there throws.
            int cityId =int.Parse(buGlobal.getShoppetCity(mOrder.ShopId));
            int weight = int.Parse(dataSet.Tables[0].Rows[0]["Weight"].ToString());
            int _int = mOrder.City;
            // The cities are compared as text. A stored city 7 and an argument "07" count as
            // different and cause a lookup.
            if (_int.ToString() != a_strCityCode)
            {
                // The arguments are the order's ship mode, origin city, destination city and total
                // weight.
                dsShip = dbShipMode.getShip(mOrder.ShippingId, cityId.ToString(), a_strCityCode, weight);

                if( dsShip != null )
                {
                    if (dsShip.Tables[0].Rows.Count > 0)
                    {
                        _decReturn = decimal.Parse(dsShip.Tables[0].Rows[0]["AllPrice"].ToString());
                    }
                    else
                    {
                        _decReturn = -1;
                    }
                }
                else
                {
                    _decReturn = -1;
                }
              
            }

            return _decReturn;
        }
        /// <summary>
        /// 获取运费
        /// </summary>
        /// <param name="strShipModeID">配送方式ID</param>
        /// <param name="a_strConsigneeCity">配送城市</param>
        /// <param name="a_strUID">用户ID</param>
        /// <param name="a_strCartId">购物车ID</param>
        /// <returns></returns>
        public string getShipFee(string strShipModeID, string a_strConsigneeCity, string a_strUID, string a_strCartId)
        {
            if (a_strConsigneeCity != string.Empty)
            {
                string _strConsigneeCity = a_strConsigneeCity;
                ObneLin.CMS.SqlServerTask.dbt_OrderCart dbOrderCart = new dbt_OrderCart();
                DataSet dataSet = dbOrderCart.GetWeighttByPayShipFee(a_strUID, a_strCartId);
                DataSet dsShip = new DataSet();
                decimal _decimal = new decimal(0);
                //记录每个配送方式运费
                System.Collections.ArrayList _Arrs = new ArrayList();
                string _Str = string.Empty;

                for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                {
                    string shopId = dataSet.Tables[0].Rows[i]["ShopId"].ToString();
                    int weight = int.Parse(dataSet.Tables[0].Rows[i]["Weight"].ToString());
                    // Each shop's weight is priced from that shop's own city, so one cart can be
                    // charged by several origins.
                    int shopCodeId = int.Parse(buGlobal.getShoppetCity(shopId));
                    dsShip = dbShipMode.getShip(int.Parse(strShipModeID), shopCodeId.ToString(), _strConsigneeCity, weight);

                    bool _boolIsReduce = false;
                    DataSet dsReduce = dbOrderCart.GetOrderCartByCartId(a_strUID, a_strCartId, shopId);
                    decimal _decAllPrice = Convert.ToDecimal(dbOrderCart.GetOrderCartPriceByCartId(a_strUID, a_strCartId, shopId).Tables[0].Rows[0]["Price"].ToString());
                    for (int j = 0; j < dsReduce.Tables[0].Rows.Count; j++)
                    {
                        string _strGoodsId = dsReduce.Tables[0].Rows[j]["GoodsId"].ToString();
                    }
                    if (dsShip != null)
                    {
                        // A shop whose lookup returns an empty table adds nothing to the list or
                        // the total.
                        if (dsShip.Tables[0].Rows.Count > 0)
                        {
                            if (_boolIsReduce)
                            {
                                _Arrs.Add(dsShip.Tables[0].Rows[0]["AllPrice"].ToString() + "-" + dsShip.Tables[0].Rows[0]["AllPrice"].ToString());
                                _decimal = _decimal;
                            }
                            else
                            {
                                _Arrs.Add(dsShip.Tables[0].Rows[0]["AllPrice"].ToString());
                                _decimal += decimal.Parse(dsShip.Tables[0].Rows[0]["AllPrice"].ToString());
                            }
                        }
                    }
                    else
                    {
                        // A null result for any shop ends the method at once with the
                        // unreachable-delivery message, and shops not yet processed are not
                        // priced.
                        return "配送不能到达";
                    }
                }
                if (_decimal == -1)
                {
                    return "配送不能到达";
                }
                else if (_Arrs.Count > 0)
                {
                    // Every entry but the last is followed by "+", so the entries are joined
                    // without a trailing plus.
                    for (int i = 0; i < _Arrs.Count; i++)
                    {
                        if (_Arrs.Count > i + 1)
                        {
                            _Str = _Str + _Arrs[i].ToString() + "+";
                        }
                        else
                        {
                            _Str += _Arrs[i].ToString();
                        }
                    }
                    return _Str + "=" + _decimal.ToString();
                }
                else
                {
                    return "0.00";
                }
            }
            else
            {
                return "请选择收货人地址";
            }
        }

        /// <summary>
        /// 获取运费
        /// </summary>
        /// <param name="strShipModeID">配送方式ID</param>
        /// <param name="a_strConsigneeCity">配送城市</param>
        /// <param name="a_strUID">用户ID</param>
        /// <param name="a_strCartId">购物车ID</param>
        /// <returns></returns>
        public string getReduceShipFeeToCount(string strShipModeID, string a_strConsigneeCity, string a_strUID, string a_strCartId)
        {
            decimal _decimalReduce = new decimal(0);
            if (a_strConsigneeCity != string.Empty)
            {
                string _strConsigneeCity = a_strConsigneeCity;
                ObneLin.CMS.SqlServerTask.dbt_OrderCart dbOrderCart = new dbt_OrderCart();
                DataSet dataSet = dbOrderCart.GetWeighttByPayShipFee(a_strUID, a_strCartId);
                DataSet dsShip = new DataSet();
                decimal _decimal = new decimal(0);
                //记录每个配送方式运费
                ArrayList _Arrs = new ArrayList();
                string _Reduce = string.Empty;

                for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                {
                    string shopId = dataSet.Tables[0].Rows[i]["ShopId"].ToString();
                    int weight = int.Parse(dataSet.Tables[0].Rows[i]["Weight"].ToString());
                    int shopCodeId = int.Parse(buGlobal.getShoppetCity(shopId));
                    bool _boolIsReduce = false;
                    DataSet dsReduce = dbOrderCart.GetOrderCartByCartId(a_strUID, a_strCartId, shopId);
                    decimal _decAllPrice = Convert.ToDecimal(dbOrderCart.GetOrderCartPriceByCartId(a_strUID, a_strCartId, shopId).Tables[0].Rows[0]["Price"].ToString());
                    for (int j = 0; j < dsReduce.Tables[0].Rows.Count; j++)
                    {
                        string _strGoodsId = dsReduce.Tables[0].Rows[j]["GoodsId"].ToString();
                    }
                    dsShip = dbShipMode.getShip(int.Parse(strShipModeID), shopCodeId.ToString(), _strConsigneeCity, weight);
                    if (dsShip != null)
                    {
                        if (dsShip.Tables[0].Rows.Count > 0)
                        {
                            if (_boolIsReduce)
                            {
                                _Arrs.Add(dsShip.Tables[0].Rows[0]["AllPrice"].ToString() + "-" + dsShip.Tables[0].Rows[0]["AllPrice"].ToString());
                                _decimal += decimal.Parse(dsShip.Tables[0].Rows[0]["AllPrice"].ToString()) - decimal.Parse(dsShip.Tables[0].Rows[0]["AllPrice"].ToString());
                                _decimalReduce += decimal.Parse(dsShip.Tables[0].Rows[0]["AllPrice"].ToString());
                            }
                        }
                    }
                }
            }
            return _decimalReduce.ToString();
        }

        /// <summary>
        /// 获取运费
        /// </summary>
        /// <param name="strShipModeID">配送方式ID</param>
        /// <param name="a_strConsigneeCity">配送城市</param>
        /// <param name="a_strUID">用户ID</param>
        /// <param name="a_strCartId">购物车ID</param>
        /// <returns></returns>
        public string getShipFeeToCount(string strShipModeID, string a_strConsigneeCity, string a_strUID, string a_strCartId)
        {
            if (a_strConsigneeCity != string.Empty)
            {
                string _strConsigneeCity = a_strConsigneeCity;
                ObneLin.CMS.SqlServerTask.dbt_OrderCart dbOrderCart = new dbt_OrderCart();
                DataSet dataSet = dbOrderCart.GetWeighttByPayShipFee(a_strUID, a_strCartId);
                DataSet dsShip = new DataSet();
                decimal _decimal = new decimal(0);
                //记录每个配送方式运费
                System.Collections.ArrayList _Arrs = new ArrayList();
                string _Str = string.Empty;

                for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                {
                    string shopId = dataSet.Tables[0].Rows[i]["ShopId"].ToString();
                    int weight = int.Parse(dataSet.Tables[0].Rows[i]["Weight"].ToString());
                    int shopCodeId = int.Parse(buGlobal.getShoppetCity(shopId));
                    dsShip = dbShipMode.getShip(int.Parse(strShipModeID), shopCodeId.ToString(), _strConsigneeCity, weight);
                    if (dsShip != null)
                    {
                        // A shop whose lookup returns an empty table adds 0 to the total.
                        if (dsShip.Tables[0].Rows.Count > 0)
                        {
                            _Arrs.Add(dsShip.Tables[0].Rows[0]["AllPrice"].ToString());
                            _decimal += decimal.Parse(dsShip.Tables[0].Rows[0]["AllPrice"].ToString());
                        }
                    }
                    else
                    {
                        // -1 marks an unreachable shop. The break skips the remaining shops, and
                        // the check below turns the marker into the unreachable-delivery message.
                        _decimal = -1;
                        break;
                    }
                }

                if (_decimal == -1)
                {
                    return "配送不能到达";
                }
                else
                {
                    return _decimal.ToString();
                }
            }
            else
            {
                return "请选择收货人地址";
            }
        }

        /// <summary>
        /// 根据店铺ID，计算该店铺的运费和减免运费
        /// </summary>
        /// <param name="strShopID">店铺ID</param>
        /// <param name="strShipModeId">配送方式ID</param>
        /// <param name="strCognCity">配送地区</param>
        /// <param name="a_strUID">用户ID</param>
        /// <param name="a_strCardId">CardID</param>
        /// <returns></returns>
        public string[] getShipFeeByShopID(string strShopID, string strShipModeID, string strCognCity, string a_strUID, string a_strCardId)
        {
            dbt_OrderCart dbOrderCart = new dbt_OrderCart();
            DataSet dataSet = dbOrderCart.GetWeighttByUserId(a_strUID, a_strCardId);
            DataRow[] drShop = dataSet.Tables[0].Select(" ShopId='" + strShopID + "'", "");
            bool _boolIsReduce = false;
            DataSet dsReduce = dbOrderCart.GetOrderCartByCartId(a_strUID, a_strCardId, strShopID);
            decimal _decAllPrice = Convert.ToDecimal(dbOrderCart.GetOrderCartPriceByCartId(a_strUID, a_strCardId, strShopID).Tables[0].Rows[0]["Price"].ToString());

            string[] _arrReturn = new string[4];
            _arrReturn[0] = "0";
            _arrReturn[1] = "0";
            _arrReturn[2] = "0";
            _arrReturn[3] = "0";

            DataSet dsShip = new DataSet();
            DataSet dsReduceShip = new DataSet();

            int shopCodeId = int.Parse(buGlobal.getShoppetCity(strShopID));
            // The first row for the shop is used. If the shop has no row in GetWeighttByUserId,
            // drShop is empty and this throws IndexOutOfRangeException.
            int weight = int.Parse(drShop[0]["Weight"].ToString());
            int reduceWeight = 0;

            // A second weight comes from the payable-shipping query. If this shop has no row
            // there, reduceWeight stays 0 and slot 1 stays "0".
            DataSet dsOverNumGoodsid = dbOrderCart.GetWeighttByPayShipFee(a_strUID, a_strCardId);
            if (dsOverNumGoodsid.Tables[0].Rows.Count > 0)
            {
                DataRow[] drOverNumGoodsid = dsOverNumGoodsid.Tables[0].Select(" ShopId='" + strShopID + "'", "");
                if (drOverNumGoodsid.Length > 0)
                {
                    reduceWeight = int.Parse(drOverNumGoodsid[0]["Weight"].ToString());

                    if (reduceWeight > 0)
                    {
                        for (int j = 0; j < dsReduce.Tables[0].Rows.Count; j++)
                        {
                            string _strGoodsId = dsReduce.Tables[0].Rows[j]["GoodsId"].ToString();
                        }

                    }
                }
            }

            // A weight of zero skips the lookup. A null result or an empty table also leaves slot
            // 0 at "0".
            if (weight > 0)
            {
                dsShip = dbShipMode.getShip(int.Parse(strShipModeID), shopCodeId.ToString(), strCognCity, weight);

                if(dsShip != null)
                {
                    if (dsShip.Tables[0].Rows.Count > 0)
                    {
                        _arrReturn[0] = decimal.Parse(dsShip.Tables[0].Rows[0]["AllPrice"].ToString()).ToString();
                    }
                }
            }

            // The weight from the second query is priced with the same mode, origin and
            // destination as the full weight, and the result goes into slot 1.
            if (reduceWeight > 0)
            {
                dsReduceShip = dbShipMode.getShip(int.Parse(strShipModeID), shopCodeId.ToString(), strCognCity, reduceWeight);

                if(dsReduceShip != null)
                {
                    if (dsReduceShip.Tables[0].Rows.Count > 0)
                    {
                        if (_boolIsReduce)
                        {
                            _arrReturn[1] = "0";
                            _arrReturn[3] = " 运费减免" + dsReduceShip.Tables[0].Rows[0]["AllPrice"].ToString();
                        }
                        else
                        {
                            _arrReturn[1] = decimal.Parse(dsReduceShip.Tables[0].Rows[0]["AllPrice"].ToString()).ToString();
                        }
                    }
                }
            }

            return _arrReturn;
        }

        #region 短信通知


        public void SmsLog(int LogType, string smsInfo, string mobile, string Creater, int SendType, string ReturnCode, string ReturnDesc, string Orderid, string ReciverName)
        {
        }


        /// <summary>
        /// 发送信息到买方手机
        /// </summary>
        /// <param name="SendType">发送方式</param>
        /// <param name="strOrderId">订单ID</param>
        /// <param name="smsType">买方短信类型</param>
        /// <param name="Creater">创建者</param>
        /// <returns></returns>
        public string SendMessageToBuy(int SendType, string strOrderId, int smsType, string Creater)
        {
            return string.Empty;
        }
        /// <summary>
        /// 发送信息到商家手机
        /// </summary>
        /// <param name="SendType"></param>
        /// <param name="a_strShopId"></param>
        /// <param name="a_strOrderId"></param>
        /// <param name="smsType"></param>
        /// <param name="Creater"></param>
        /// <returns></returns>
        public string SendMessageToShopper(string a_strShopId, string a_strOrderId, int smsType, string Creater, int SendType)
        {
            return string.Empty;
        }
        #endregion


    }
}
