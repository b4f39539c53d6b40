/*
 * Holds one cart line as plain get/set properties with no validation. BuyNumber is an int that
 * reads 0 until set, and ShopId, UserId, GoodsId and GoodsProperty are strings that read null.
 */
using System;

namespace ObneLin.CMS.Model
{
    /// <summary>
    /// 购买商品车
    /// </summary>
    public class mt_OrderCart
    {
        public mt_OrderCart()
		{}
		#region Model
		private int _id;
		private string _shopid;
		private string _userid;
		private string _goodsid;
		private string _goodsproperty;
		private int _buynumber;
		/// <summary>
		/// CreateDate is kept as a string, not a DateTime, so its text is stored without parsing
		/// and whatever format a caller passes is kept as given.
		/// </summary>
		private string _createdate;
		public int ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string ShopId
		{
			set{ _shopid=value;}
			get{return _shopid;}
		}
		public string UserId
		{
			set{ _userid=value;}
			get{return _userid;}
		}
		public string GoodsId
		{
			set{ _goodsid=value;}
			get{return _goodsid;}
		}
		public string GoodsProperty
		{
			set{ _goodsproperty=value;}
			get{return _goodsproperty;}
		}
		public int BuyNumber
		{
			set{ _buynumber=value;}
			get{return _buynumber;}
		}
        public String CreateDate
        {
            set { _createdate = value; }
            get { return _createdate; }
        }
		#endregion Model

	}
}
