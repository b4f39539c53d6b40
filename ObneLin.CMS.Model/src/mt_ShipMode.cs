/*
 * Holds one shipping-mode record as plain get/set properties over private fields, with no
 * validation and no fee calculation; the class only stores values. Ints and decimals read 0 until
 * set, and strings read null.
 */
using System;

namespace ObneLin.CMS.Model
{
    /// <summary>
    /// 送货方式
    /// </summary>
    public class mt_ShipMode
    {
        public mt_ShipMode()
		{}
		#region Model
		private int _modeid;
		private string _name;
		/// <summary>
		/// Weight and AddWeight are ints, while Price and AddPrice are decimals. This class
		/// computes no charge from any of them.
		/// </summary>
		private int _weight;
		private int _addweight;
		private decimal _price;
		private decimal _addprice;
		/// <summary>
		/// Disabled, Protect, Status, ShipType and IsSystem are ints used as flags or codes. No
		/// range is enforced, so any integer is stored.
		/// </summary>
		private int _disabled;
		private int _gateway;
		private decimal _rate;
		private int _type;
		private int _protect;
		/// <summary>
		/// Protect_Rate and Rate are decimals with no scale enforced, so both 0.05 and 5 are
		/// accepted.
		/// </summary>
		private decimal _protect_rate;
		/// <summary>
		/// MinPrice and MaxPrice are not checked against each other, so MinPrice 20 with MaxPrice 5
		/// is stored as given.
		/// </summary>
		private decimal _minprice;
		private decimal _maxprice;
		private int _searchlevel;
		private string _corpid;
		private int _status;
		private string _userid;
		private string _description;
        private int _shiptype;
        private int _issystem;
		public int ModeID
		{
			set{ _modeid=value;}
			get{return _modeid;}
		}
		public string Name
		{
			set{ _name=value;}
			get{return _name;}
		}
		public int Weight
		{
			set{ _weight=value;}
			get{return _weight;}
		}
		public int AddWeight
		{
			set{ _addweight=value;}
			get{return _addweight;}
		}
		public decimal Price
		{
			set{ _price=value;}
			get{return _price;}
		}
		public decimal AddPrice
		{
			set{ _addprice=value;}
			get{return _addprice;}
		}
		public int Disabled
		{
			set{ _disabled=value;}
			get{return _disabled;}
		}
		public int Gateway
		{
			set{ _gateway=value;}
			get{return _gateway;}
		}
		public decimal Rate
		{
			set{ _rate=value;}
			get{return _rate;}
		}
		public int Type
		{
			set{ _type=value;}
			get{return _type;}
		}
		public int Protect
		{
			set{ _protect=value;}
			get{return _protect;}
		}
		public decimal Protect_Rate
		{
			set{ _protect_rate=value;}
			get{return _protect_rate;}
		}
		public decimal MinPrice
		{
			set{ _minprice=value;}
			get{return _minprice;}
		}
		public decimal MaxPrice
		{
			set{ _maxprice=value;}
			get{return _maxprice;}
		}
		public int SearchLevel
		{
			set{ _searchlevel=value;}
			get{return _searchlevel;}
		}
		public string CorpID
		{
			set{ _corpid=value;}
			get{return _corpid;}
		}
		public int Status
		{
			set{ _status=value;}
			get{return _status;}
		}
		public string UserID
		{
			set{ _userid=value;}
			get{return _userid;}
		}
		public string Description
		{
			set{ _description=value;}
			get{return _description;}
		}
        public int ShipType
		{
            set{ _shiptype=value;}
            get { return _shiptype; }
		}
		public int IsSystem
		{
			set{ _issystem=value;}
			get{return _issystem;}
		}
		#endregion Model

	}
}
