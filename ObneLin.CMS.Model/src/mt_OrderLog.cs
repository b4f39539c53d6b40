/*
 * Records one order log entry: order ID, order, shipping and pay status as text, log message,
 * user, time and a record type, each behind an unchecked get/set property.
 */
using System;

namespace ObneLin.CMS.Model
{
	/// <summary>
	/// 订单日志表:订单日志表
	/// </summary>
	public class mt_OrderLog
	{
		public mt_OrderLog()
		{}
		#region Model
		private int _id;
		private string _orderid;
		/// <summary>
		/// These status fields are strings, whereas mt_Order stores OrderStatus, ShippingStatus and
		/// PayStatus as ints, so copying an order's state into a log entry needs formatting, and
		/// reading it back needs parsing.
		/// </summary>
		private string _orderstatus;
		private string _shippingstatus;
		private string _paystatus;
		private string _logcontent;
		private string _loguser;
		private DateTime _logdate;
		private int _recordtype;
		/// <summary>
		/// 编号
		/// </summary>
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
		public string OrderStatus
		{
			set{ _orderstatus=value;}
			get{return _orderstatus;}
		}
		public string ShippingStatus
		{
			set{ _shippingstatus=value;}
			get{return _shippingstatus;}
		}
		public string PayStatus
		{
			set{ _paystatus=value;}
			get{return _paystatus;}
		}
		public string LogContent
		{
			set{ _logcontent=value;}
			get{return _logcontent;}
		}
		public string LogUser
		{
			set{ _loguser=value;}
			get{return _loguser;}
		}
		public DateTime LogDate
		{
			set{ _logdate=value;}
			get{return _logdate;}
		}
		public int RecordType
		{
			set{ _recordtype=value;}
			get{return _recordtype;}
		}
		#endregion
	}
}
