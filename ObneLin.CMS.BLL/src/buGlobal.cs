/*
 * Static helpers that turn IDs into display strings or amounts for pages: city, goods, company and
 * user names, addresses, order goods, prices, discounts and phone numbers. Each creates a
 * data-access object, fetches one model or list, and returns an empty string, "0" or 0 when the
 * lookup finds nothing. getAddressDetail composes several GetCityNameByID calls, and
 * GetBalanceByCart sums getGoodsBalance over cart rows.
 */
using System;
using System.Data;
using ObneLin.CMS.Config;
using ObneLin.CMS.Config.Enum;
using System.Security.Cryptography;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Model;

namespace ObneLin.CMS.BLL
{
    public class buGlobal
    {
        /// <summary>
        /// 根据城镇地区ID得到名称
        /// </summary>
        /// <param name="a_strCityID">城镇地区ID</param>
        /// <returns>城镇地区名称</returns>
        public static string GetCityNameByID(string a_strCityID)
        {
            dbt_City l_dbCity = new dbt_City();

            // int.Parse throws on null or non-numeric text; a null name from the lookup becomes an
            // empty string.
            string l_strCityName = l_dbCity.GetCityNameByID(int.Parse(a_strCityID));
            if (l_strCityName != null)
            {
                return l_strCityName;
            }
            return string.Empty;
        }

        /// <summary>
        /// 根据商品ID得到商品名称
        /// </summary>
        /// <param name="a_strGoodsID">商品ID</param>
        /// <returns>商品名称</returns>
        public static string GetGoodsName(string a_strGoodsID)
        {
            dbt_Goods1 l_dbGoods = new dbt_Goods1();
            mt_Goods1 l_ptGoods = new mt_Goods1();
            l_ptGoods = l_dbGoods.GetModel(a_strGoodsID);
            if (l_ptGoods != null)
            {
                return l_ptGoods.GoodsName;
            }
            return string.Empty;
        }

        /// <summary>
        /// 通过Shoppingid 获取公司
        /// </summary>
        /// <param name="shoppingid"></param>
        /// <returns></returns>
        public static string getShoppingName(string a_strShoppingID)
        {
            dbt_ShopperExt l_dbt_ShopperExt = new dbt_ShopperExt();
            mt_ShopperExt l_mt_ShopperExt = new mt_ShopperExt();

            // The company name comes from the shopper extension record found by shop ID.
            l_mt_ShopperExt = l_dbt_ShopperExt.GetModelByShopId(a_strShoppingID);
            if (l_mt_ShopperExt != null)
            {
                return l_mt_ShopperExt.CompanyName;
            }
            return string.Empty;
        }

        /// <summary>
        /// 通过id 获取联系人名称
        /// </summary>
        /// <param name="shoppingid"></param>
        /// <returns></returns>
        public static string getShopperName(int a_strShoppingID)
        {
            dbt_User l_dbt_User = new dbt_User();
            mt_User l_mt_User = new mt_User();

            // Takes an int ID and returns the contact's TrueName, or an empty string when no user
            // matches.
            l_mt_User = l_dbt_User.GetModelByShopId(a_strShoppingID);
            if (l_mt_User != null)
            {
                return l_mt_User.TrueName;
            }
            return string.Empty;
        }

        public static string getShoppetCity(string a_strShoppingID)
        {
            dbt_User l_dbt_User = new dbt_User();
            mt_User l_mt_User = new mt_User();

            // Returns the district ID as text when it is nonzero, else the city ID; for example
            // District 0 and City 110 give "110". A missing user gives "0".
            l_mt_User = l_dbt_User.GetModelById(int.Parse(a_strShoppingID));
            if (l_mt_User != null)
            {
                if (l_mt_User.District != 0)
                {
                    return l_mt_User.District.ToString();
                }
                else
                {
                    return l_mt_User.City.ToString();
                }
            }
            return "0";
        }

        /// <summary>
        /// 得到具体的城镇地区字符
        /// </summary>
        /// <param name="strConty">国家</param>
        /// <param name="strCity">省市</param>
        /// <param name="strDistrict">地区</param>
        /// <param name="strAddress">详细地址</param>
        /// <returns>具体的城镇地区字符</returns>
        public static string getAddressDetail(string strConty, string strCity, string strDistrict, string strAddress)
        {
            // With a district the result has three bracketed names, otherwise two, followed by the
            // street text, e.g. "[A] [B][C]street"; each ID is converted by GetCityNameByID, so
            // each must be numeric.
            if (!string.IsNullOrEmpty(strDistrict))
            {
                return "[" + GetCityNameByID(strConty) + "] [" + GetCityNameByID(strCity) + "][" + GetCityNameByID(strDistrict) + "]" + strAddress;
            }
            else
            {
                return "[" + GetCityNameByID(strConty) + "] [" + GetCityNameByID(strCity) + "]" + strAddress;
            }
        }

        /// <summary>
        /// 得到订单的商品名称
        /// </summary>
        /// <param name="strOrderId"></param>
        /// <returns>订单的商品名称</returns>
        public static string GetGoods(string OrderId)
        {
            dbt_OrderGoods l_dbt_OrderGoods = new dbt_OrderGoods();
            string l_GoodsName="" ;
            DataSet l_dsShoppingCart = new DataSet();
            // Single quotes are doubled so the ID stays inside the quoted literal, e.g. ab'c
            // becomes 'ab''c'; a null ID is treated as empty.
            l_dsShoppingCart = l_dbt_OrderGoods.GetList(" OrderId='" + (OrderId ?? "").Replace("'", "''") + "'");
            for (int l_intCount = 0; l_intCount < l_dsShoppingCart.Tables[0].Rows.Count; l_intCount++)
            {
                // Every goods name is followed by the break marker, including the last; no rows
                // gives an empty string.
                l_GoodsName += l_dsShoppingCart.Tables[0].Rows[l_intCount]["GoodsName"].ToString() + "</br>";
            }
            return l_GoodsName;
        }

        /// <summary>
        /// 显示支付方式
        /// </summary>
        /// <param name="intstatustype"></param>
        /// <returns></returns>
        public static string showPayType(int intstatustype)
        {
            // The argument is not read; every value yields the same online-payment label.
            string rStr = "";
                rStr = "网上支付";
            return rStr;
        }

        /// <summary>
        /// 根据订单号得到订单价格
        /// </summary>
        /// <param name="OrderId">订单号</param>
        /// <returns>订单价格</returns>
        public static decimal GetOrderPrice(string OrderId)
        {
            decimal GoodsTotalPrice = 0;
            dbt_Order l_dbOrder = new dbt_Order();
            mt_Order l_ptOrder = new mt_Order();
            l_ptOrder = l_dbOrder.GetModel(OrderId);
            // Returns the order model's OrderPrice as stored.
            GoodsTotalPrice = l_ptOrder.OrderPrice;
            return GoodsTotalPrice;
        }

        /// <summary>
        /// 根据订单号得到运费
        /// </summary>
        /// <param name="OrderId">订单号</param>
        /// <returns>运费</returns>
        public static decimal GetOrderShipFee(string OrderId)
        {
            decimal GoodsTotalPrice = 0;
            dbt_Order l_dbOrder = new dbt_Order();
            mt_Order l_ptOrder = new mt_Order();
            l_ptOrder = l_dbOrder.GetModel(OrderId);
            // Despite the variable name, the value returned is the order's ShippingFee.
            GoodsTotalPrice = l_ptOrder.ShippingFee;
            return GoodsTotalPrice;
        }

        /// <summary>
        /// 根据商品ID得到打折折扣
        /// </summary>
        /// <param name="strGoodsId">商品ID</param>
        /// <returns>商品是否会员专享及专享价</returns>
        public static decimal getGoodsBalance(string strGoodsId)
        {
            mt_Goods1 l_ptGoods = new mt_Goods1();
            dbt_Goods1 l_dbGoods = new dbt_Goods1();

            l_ptGoods = l_dbGoods.GetModel(strGoodsId);
            decimal l_decResult = 0;
            if (l_ptGoods != null)
            {
                // BalanceType is matched against the enum's numeric text. The percentage type
                // multiplies VipPrice by BalancePrice, e.g. 200 × 0.8 = 160; the amount type
                // returns BalancePrice itself; any other type or missing goods returns 0.
                if (l_ptGoods.BalanceType.ToString() == EnumGoods.GoodBalanceType.百分比.ToString("D"))
                {
                    l_decResult = l_ptGoods.VipPrice * l_ptGoods.BalancePrice;
                }
                else if (l_ptGoods.BalanceType.ToString() == EnumGoods.GoodBalanceType.金额.ToString("D"))
                {
                    l_decResult = l_ptGoods.BalancePrice;
                }
                else
                {
                    l_decResult = 0;
                }
            }
            else
            {
                l_decResult = 0;
            }
            return l_decResult;
        }


        /// <summary>
        /// 根据购物车得到商品打折折扣
        /// </summary>
        /// <param name="strGoodsId">商品ID</param>
        /// <returns>商品是否会员专享及专享价</returns>
        public static decimal GetBalanceByCart(DataRow[] a_drCart)
        {
            decimal l_decResult = 0;
            // Sums per-unit value times quantity, each row doing its own goods lookup; e.g. rows
            // (160, 2) and (50, 1) give 370. An empty array returns 0.
            for (int i = 0; i < a_drCart.Length; i++)
            {
                string l_strGoodsID = a_drCart[i]["GoodsId"].ToString();
                int l_intbuyNum = Convert.ToInt32(a_drCart[i]["BuyNumber"].ToString());
                l_decResult += getGoodsBalance(l_strGoodsID) * l_intbuyNum;
            }
            return l_decResult;
        }

        /// <summary>
        /// 根据用户ID得到用户姓名
        /// </summary>
        /// <param name="strGoodsId">用户ID</param>
        /// <returns>用户姓名</returns>
        public static string getUserName(string a_strUserId)
        {
            dbt_User l_dbt_User = new dbt_User();
            mt_User l_mt_User = new mt_User();

            // Convert.ToInt32 turns null into 0 and throws on non-numeric text. TrueName is
            // preferred, falling back to UserName when it is empty or null.
            l_mt_User = l_dbt_User.GetModelById(Convert.ToInt32(a_strUserId));
            if(l_mt_User!=null)
            {
                if(l_mt_User.TrueName!="" && l_mt_User.TrueName!=null)
                {
                    return l_mt_User.TrueName;
                }
                else
                {
                    return l_mt_User.UserName;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 根据用户ID得到手机号码
        /// </summary>
        /// <param name="strGoodsId">用户ID</param>
        /// <returns>手机号码</returns>
        public static string getUserMobile(string a_strUserId)
        {
            dbt_User l_dbt_User = new dbt_User();
            mt_User l_mt_User = new mt_User();
            string l_strShopMobile = string.Empty;
            l_mt_User = l_dbt_User.GetModelById(Convert.ToInt32(a_strUserId));
            if (l_mt_User != null)
            {
                // Mobile is followed by "|" and then Phone is appended: both give "M|P", mobile
                // alone "M|", phone alone "P", neither an empty string.
                if (l_mt_User.Mobile != "" && l_mt_User.Mobile != null)
                {
                    l_strShopMobile = l_mt_User.Mobile + "|";
                }
                if (l_mt_User.Phone != "" && l_mt_User.Phone != null)
                {
                    l_strShopMobile += l_mt_User.Phone;
                }
            }
            return l_strShopMobile;
        }

        /// <summary>
        /// 根据商家ID得到手机号码
        /// </summary>
        /// <param name="strGoodsId">商家ID</param>
        /// <returns>手机号码</returns>
        public static string getShopMobile(string a_strShopId)
        {
            dbt_User l_dbt_User = new dbt_User();
            mt_User l_mt_User = new mt_User();
            string l_strShopMobile = string.Empty;
            // Looks up the user record by ID; only the mobile is used, cut to its first 11
            // characters when longer.
            l_mt_User = l_dbt_User.GetModelById(Convert.ToInt32(a_strShopId));
            if (l_mt_User != null)
            {
                if (l_mt_User.Mobile != "" && l_mt_User.Mobile != null)
                {
                    l_strShopMobile = l_mt_User.Mobile.Length > 11 ? l_mt_User.Mobile.Substring(0, 11) : l_mt_User.Mobile;
                }
            }
            return l_strShopMobile;
        }

    }
}
