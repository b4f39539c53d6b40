using System;

namespace ObneLin.CMS.Model
{
	/// <summary>
	/// 订单表
	/// </summary>
	public class mt_Order
	{
		/// <summary>
		/// Int fields default to 0, so a new order reads OrderStatus 0 (pre-order). ShippingStatus
		/// and PayStatus also read 0, which is outside their listed codes 1–3 and 1–4.
		/// </summary>
		public mt_Order()
		{}
		#region Model
		private int _id;
		private string _orderid;
		private string _customerid;
		/// <summary>
		/// The order status codes run 0 to 9. Code 8 (completed) continues onto the next summary
		/// line.
		/// </summary>
		private int _orderstatus;
		private int _shippingstatus;
		private int _paystatus;
		private string _consignee;
		/// <summary>
		/// Conty, City and District are the same int region codes used in mt_User.
		/// </summary>
		private int _conty;
		private int _city;
		private int _district;
		private string _address;
		private string _postcode;
		private string _tel;
		private string _mobile;
		private string _email;
		private int _shippingid;
		private string _shippingname;
		/// <summary>
		/// Money fields are decimal to avoid binary rounding. For example, 0.1m + 0.2m is exactly
		/// 0.3m.
		/// </summary>
		private decimal _shippingfee;
		private int _payid;
		private string _payname;
		/// <summary>
		/// PayType codes are 1, 2 and 3, so an unset 0 is none of them.
		/// </summary>
		private int _paytype;
		private decimal _orderprice;
		private string _orderps;
		/// <summary>
		/// CreateDate, ConfirmDate, PayDate, ShippingDate and SuccessDate stay at DateTime.MinValue
		/// until each step happens. A MinValue date means that step has not been recorded.
		/// </summary>
		private DateTime _createdate;
		private string _creater;
		private DateTime _confirmdate;
		private string _confirmer;
		private DateTime _paydate;
		private DateTime _shippingdate;
		private string _invoiceinfo;
		/// <summary>
		/// IsInvoice is 0 for no and 1 for yes, so an unset order asks for no invoice.
		/// </summary>
		private int _isinvoice;
		private decimal _invoicetax;
		private decimal _orderbalance;
		private int _balancetype;
		private decimal _balancevalue;
		/// <summary>
		/// OrderFrom codes are 1 to 3, so an unset 0 marks no source.
		/// </summary>
		private int _orderfrom;
		private int _integral;
		private decimal _handlingcharge;
		private string _booker;
		private string _bookermobile;
		private string _bookeraddress;
		/// <summary>
		/// ShipFeePayType, SwitchCity and Water have no stated codes in this class.
		/// </summary>
		private int _shipfeepaytype;
		private string _operremark;
		private string _shipordercode;
		private string _shopid;
		/// <summary>
		/// IsNeedCard and IsHaveCard are int flags that default to 0.
		/// </summary>
		private int _isneedcard;
		private int _ishavecard;
		private int _switchcity;
		private string _water;
		/// <summary>
		/// LogistShipFee is kept apart from ShippingFee. Both are decimal and start at 0.
		/// </summary>
		private decimal _logistshipfee;
		private DateTime _successdate;
		/// <summary>
		/// 编号
		/// </summary>
		public int ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 订单号
		/// </summary>
		public string OrderId
		{
			set{ _orderid=value;}
			get{return _orderid;}
		}
		/// <summary>
		/// 顾客Id
		/// </summary>
		public string CustomerId
		{
			set{ _customerid=value;}
			get{return _customerid;}
		}
		/// <summary>
		/// 订单状态，0：预下单 1：待处理 2：已提交 3：已确认（不同订单来源确认方式不同） 4：超低价 5：问题单 6：待询 7：已发货 8：
		///            已完成 9：已作废
		/// </summary>
		public int OrderStatus
		{
			set{ _orderstatus=value;}
			get{return _orderstatus;}
		}
		/// <summary>
		/// 配送状态 1：已发货 2：部分发货 3：未配送
		/// </summary>
		public int ShippingStatus
		{
			set{ _shippingstatus=value;}
			get{return _shippingstatus;}
		}
		/// <summary>
		/// 付款状态 1：已支付 2：部分支付 3：未支付 4：已退款
		/// </summary>
		public int PayStatus
		{
			set{ _paystatus=value;}
			get{return _paystatus;}
		}
		/// <summary>
		/// 收货人
		/// </summary>
		public string Consignee
		{
			set{ _consignee=value;}
			get{return _consignee;}
		}
		/// <summary>
		/// 所属县编码
		/// </summary>
		public int Conty
		{
			set{ _conty=value;}
			get{return _conty;}
		}
		/// <summary>
		/// 所属市编码
		/// </summary>
		public int City
		{
			set{ _city=value;}
			get{return _city;}
		}
		/// <summary>
		/// 所属区编码
		/// </summary>
		public int District
		{
			set{ _district=value;}
			get{return _district;}
		}
		/// <summary>
		/// 送货地址
		/// </summary>
		public string Address
		{
			set{ _address=value;}
			get{return _address;}
		}
		/// <summary>
		/// 邮编
		/// </summary>
		public string PostCode
		{
			set{ _postcode=value;}
			get{return _postcode;}
		}
		/// <summary>
		/// 电话
		/// </summary>
		public string Tel
		{
			set{ _tel=value;}
			get{return _tel;}
		}
		/// <summary>
		/// 手机
		/// </summary>
		public string Mobile
		{
			set{ _mobile=value;}
			get{return _mobile;}
		}
		/// <summary>
		/// 电子邮箱
		/// </summary>
		public string Email
		{
			set{ _email=value;}
			get{return _email;}
		}
		/// <summary>
		/// 物流方式编号
		/// </summary>
		public int ShippingId
		{
			set{ _shippingid=value;}
			get{return _shippingid;}
		}
		/// <summary>
		/// 物流方式名称
		/// </summary>
		public string ShippingName
		{
			set{ _shippingname=value;}
			get{return _shippingname;}
		}
		/// <summary>
		/// 物流费用
		/// </summary>
		public decimal ShippingFee
		{
			set{ _shippingfee=value;}
			get{return _shippingfee;}
		}
		/// <summary>
		/// 支付方式编号
		/// </summary>
		public int PayId
		{
			set{ _payid=value;}
			get{return _payid;}
		}
		/// <summary>
		/// 支付方式名称
		/// </summary>
		public string PayName
		{
			set{ _payname=value;}
			get{return _payname;}
		}
		/// <summary>
		/// 支付类型： 1：担保交易 2：在线支付 3：货到付款
		/// </summary>
		public int PayType
		{
			set{ _paytype=value;}
			get{return _paytype;}
		}
		/// <summary>
		/// 订单价格
		/// </summary>
		public decimal OrderPrice
		{
			set{ _orderprice=value;}
			get{return _orderprice;}
		}
		/// <summary>
		/// 订单备注
		/// </summary>
		public string OrderPS
		{
			set{ _orderps=value;}
			get{return _orderps;}
		}
		/// <summary>
		/// 下单时间
		/// </summary>
		public DateTime CreateDate
		{
			set{ _createdate=value;}
			get{return _createdate;}
		}
		/// <summary>
		/// 创建人
		/// </summary>
		public string Creater
		{
			set{ _creater=value;}
			get{return _creater;}
		}
		/// <summary>
		/// 订单确认时间
		/// </summary>
		public DateTime ConfirmDate
		{
			set{ _confirmdate=value;}
			get{return _confirmdate;}
		}
		/// <summary>
		/// 订单确认人
		/// </summary>
		public string Confirmer
		{
			set{ _confirmer=value;}
			get{return _confirmer;}
		}
		/// <summary>
		/// 支付时间
		/// </summary>
		public DateTime PayDate
		{
			set{ _paydate=value;}
			get{return _paydate;}
		}
		/// <summary>
		/// 发货时间
		/// </summary>
		public DateTime ShippingDate
		{
			set{ _shippingdate=value;}
			get{return _shippingdate;}
		}
		/// <summary>
		/// 发票信息
		/// </summary>
		public string InvoiceInfo
		{
			set{ _invoiceinfo=value;}
			get{return _invoiceinfo;}
		}
		/// <summary>
		/// 是否需要发票 0：不需要1：需要
		/// </summary>
		public int IsInvoice
		{
			set{ _isinvoice=value;}
			get{return _isinvoice;}
		}
		/// <summary>
		/// 发票税额
		/// </summary>
		public decimal InvoiceTax
		{
			set{ _invoicetax=value;}
			get{return _invoicetax;}
		}
		/// <summary>
		/// 订单余额
		/// </summary>
		public decimal OrderBalance
		{
			set{ _orderbalance=value;}
			get{return _orderbalance;}
		}
		/// <summary>
		/// 余额类型
		/// </summary>
		public int BalanceType
		{
			set{ _balancetype=value;}
			get{return _balancetype;}
		}
		/// <summary>
		/// 冻结余额
		/// </summary>
		public decimal BalanceValue
		{
			set{ _balancevalue=value;}
			get{return _balancevalue;}
		}
		/// <summary>
		/// 订单来源，1：手机下单 2：WEB下单 3：会员下单
		/// </summary>
		public int OrderFrom
		{
			set{ _orderfrom=value;}
			get{return _orderfrom;}
		}
		/// <summary>
		/// 订单积分
		/// </summary>
		public int Integral
		{
			set{ _integral=value;}
			get{return _integral;}
		}
		/// <summary>
		/// 支付手续费
		/// </summary>
		public decimal HandlingCharge
		{
			set{ _handlingcharge=value;}
			get{return _handlingcharge;}
		}
		/// <summary>
		/// 预订人
		/// </summary>
		public string Booker
		{
			set{ _booker=value;}
			get{return _booker;}
		}
		/// <summary>
		/// 预订人手机
		/// </summary>
		public string BookerMobile
		{
			set{ _bookermobile=value;}
			get{return _bookermobile;}
		}
		/// <summary>
		/// 备选地址
		/// </summary>
		public string BookerAddress
		{
			set{ _bookeraddress=value;}
			get{return _bookeraddress;}
		}
		public int ShipFeePayType
		{
			set{ _shipfeepaytype=value;}
			get{return _shipfeepaytype;}
		}
		public string OperRemark
		{
			set{ _operremark=value;}
			get{return _operremark;}
		}
		/// <summary>
		/// 物流订单号
		/// </summary>
		public string ShipOrderCode
		{
			set{ _shipordercode=value;}
			get{return _shipordercode;}
		}
		/// <summary>
		/// 订单所在门店
		/// </summary>
		public string ShopId
		{
			set{ _shopid=value;}
			get{return _shopid;}
		}
		/// <summary>
		/// 是否需要卡
		/// </summary>
		public int IsNeedCard
		{
			set{ _isneedcard=value;}
			get{return _isneedcard;}
		}
		/// <summary>
		/// 是否拥有卡
		/// </summary>
		public int IsHaveCard
		{
			set{ _ishavecard=value;}
			get{return _ishavecard;}
		}
		public int SwitchCity
		{
			set{ _switchcity=value;}
			get{return _switchcity;}
		}
		public string Water
		{
			set{ _water=value;}
			get{return _water;}
		}
		/// <summary>
		/// 2.1物流费用
		/// </summary>
		public decimal LogistShipFee
		{
			set{ _logistshipfee=value;}
			get{return _logistshipfee;}
		}
		/// <summary>
		/// 成交日期
		/// </summary>
		public DateTime SuccessDate
		{
			set{ _successdate=value;}
			get{return _successdate;}
		}
		#endregion

	}
}
