/*
 * Holds one order line as plain get/set properties with no checks or derived values. MarketPrice,
 * GoodsPrice and Weight are decimals that read 0 until set. OrderId, ShopId and GoodsId are
 * strings that read null.
 */
namespace ObneLin.CMS.Model
{
    /// <summary>
    /// 订单产品表
    /// </summary>
    public class mt_OrderGoods
    {
        public mt_OrderGoods()
		{}
		#region Model
		private int _id;
		private string _orderid;
		private string _shopid;
		private string _goodsid;
		private string _goodsname;
		private string _goodsn;
		/// <summary>
		/// GoodsNumber and BuyNumber are both ints with no relation enforced between them, so a
		/// BuyNumber larger than GoodsNumber is stored without complaint.
		/// </summary>
		private int _goodsnumber;
		/// <summary>
		/// MarketPrice and GoodsPrice are separate decimals, and no line total is computed here. A
		/// caller who needs one must multiply, e.g. GoodsPrice 9.50 times BuyNumber 3 gives 28.50.
		/// </summary>
		private decimal _marketprice;
		private decimal _goodsprice;
		private string _goodsproperty;
		private int _buynumber;
		/// <summary>
		/// Weight is a decimal here, while mt_ShipMode's Weight and mt_Goods1's GoodsWeight are
		/// ints. Moving a weight into those fields may need rounding, since 1.5 cannot be kept in
		/// an int.
		/// </summary>
		private decimal _weight;
		private int _actid;
		private string _actdesc;
		public int ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		public string OrderId
		{
			set{ _orderid=value;}
			get{return _orderid;}
		}
		public string ShopId
		{
			set{ _shopid=value;}
			get{return _shopid;}
		}
		public string GoodsId
		{
			set{ _goodsid=value;}
			get{return _goodsid;}
		}
		public string GoodsName
		{
			set{ _goodsname=value;}
			get{return _goodsname;}
		}
		/// <summary>
		/// GoodSn differs by one letter from mt_Goods1's GoodsSn, so code that copies fields by
		/// name between the two types must pair these by hand.
		/// </summary>
		public string GoodSn
		{
			set{ _goodsn=value;}
			get{return _goodsn;}
		}
		public int GoodsNumber
		{
			set{ _goodsnumber=value;}
			get{return _goodsnumber;}
		}
		public decimal MarketPrice
		{
			set{ _marketprice=value;}
			get{return _marketprice;}
		}
		public decimal GoodsPrice
		{
			set{ _goodsprice=value;}
			get{return _goodsprice;}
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
		public decimal Weight
		{
			set{ _weight=value;}
			get{return _weight;}
		}
		public int ActId
		{
			set{ _actid=value;}
			get{return _actid;}
		}
		public string ActDesc
		{
			set{ _actdesc=value;}
			get{return _actdesc;}
		}
		#endregion Model

	}
}
