/*
 * Holds one goods record as get/set properties over private fields, with no validation or derived
 * values. Prices are decimal, flags and counts are plain int, and GoodsId is a string. No field is
 * nullable, so every int and decimal reads 0 and every DateTime reads DateTime.MinValue until
 * assigned, and a reader cannot tell an unset field from a real zero. Unlike mT_Special,
 * mt_Channel and mt_download, the class has no [Serializable] attribute.
 */
using System;

namespace ObneLin.CMS.Model
{
	/// <summary>
	/// mt_Goods:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    public class mt_Goods1
	{
		public mt_Goods1()
		{}
		#region Model
        /// <summary>
        /// GoodsId is a string here, while BrandId, ClassId and ShopId are ints. mt_OrderCart and
        /// mt_OrderGoods keep ShopId as a string, so copying it between these types needs a
        /// conversion such as 12 to "12".
        /// </summary>
        private string _goodsid;
        private string _goodsname;
        private string _goodssn;
        private string _pym;
        private int _goodstype;
        private int _brandid;
        private int _goodsnumber;
        /// <summary>
        /// NormalPrice, VipPrice, BalancePrice and SpecialPrice are independent decimals. The class
        /// neither orders nor compares them, so a VipPrice above NormalPrice is stored as given.
        /// </summary>
        private decimal _normalprice;
        private decimal _vipprice;
        private int _balancetype;
        private decimal _balanceprice;
        private int _goodsweight;
        private string _place;
        private string _format;
        private int _book;
        /// <summary>
        /// The Is* fields are ints rather than bools, so any integer can be stored. The class gives
        /// no meaning to values beyond what callers assign.
        /// </summary>
        private int _istop;
        private int _isbest;
        private int _isnew;
        private int _ishot;
        private string _goodsinfo;
        private string _otherinfo;
        private string _keywords;
        private string _creater;
        /// <summary>
        /// CreateDate, modifydate, SpecialBegin and SpecialEnd are non-nullable DateTime values, so
        /// an unset date reads as DateTime.MinValue (year 1) rather than null.
        /// </summary>
        private DateTime _createdate;
        private string _username;
        private int _ischeck;
        private int _isdel;
        private int _commentscount;
        private int _viewcount;
        private int _classid;
        private int _shopid;
        private int _assume;
        private int _sellcount;
        private DateTime _modifydate;
        private string _logurl;
        private string _logpicname;
        private int _special;
        /// <summary>
        /// Nothing checks that SpecialBegin comes before SpecialEnd, or that Special is set
        /// whenever the special dates and price are. The four fields are stored independently.
        /// </summary>
        private DateTime _specialbegin;
        private DateTime _specialend;
        private decimal _specialprice;
        private int _sort;

        /// <summary>
        /// Sort is declared after the other fields but behaves like them: a plain int that reads 0
        /// until set.
        /// </summary>
        public int Sort
        {
            get { return _sort; }
            set { _sort = value; }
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
		public string GoodsSn
		{
			set{ _goodssn=value;}
			get{return _goodssn;}
		}
		public string PYM
		{
			set{ _pym=value;}
			get{return _pym;}
		}
		public int GoodsType
		{
			set{ _goodstype=value;}
			get{return _goodstype;}
		}
		public int BrandId
		{
			set{ _brandid=value;}
			get{return _brandid;}
		}
		public int GoodsNumber
		{
			set{ _goodsnumber=value;}
			get{return _goodsnumber;}
		}
		public decimal NormalPrice
		{
			set{ _normalprice=value;}
			get{return _normalprice;}
		}
		public decimal VipPrice
		{
			set{ _vipprice=value;}
			get{return _vipprice;}
		}
		public int BalanceType
		{
			set{ _balancetype=value;}
			get{return _balancetype;}
		}
		public decimal BalancePrice
		{
			set{ _balanceprice=value;}
			get{return _balanceprice;}
		}
		public int GoodsWeight
		{
			set{ _goodsweight=value;}
			get{return _goodsweight;}
		}
		public string Place
		{
			set{ _place=value;}
			get{return _place;}
		}
		public string Format
		{
			set{ _format=value;}
			get{return _format;}
		}
        public int Book
		{
			set{ _book=value;}
			get{return _book;}
		}
		public int IsTop
		{
			set{ _istop=value;}
			get{return _istop;}
		}
		public int IsBest
		{
			set{ _isbest=value;}
			get{return _isbest;}
		}
		public int IsNew
		{
			set{ _isnew=value;}
			get{return _isnew;}
		}
		public int IsHot
		{
			set{ _ishot=value;}
			get{return _ishot;}
		}
		public string GoodsInfo
		{
			set{ _goodsinfo=value;}
			get{return _goodsinfo;}
		}
		public string OtherInfo
		{
			set{ _otherinfo=value;}
			get{return _otherinfo;}
		}
		public string Keywords
		{
			set{ _keywords=value;}
			get{return _keywords;}
		}
		public string Creater
		{
			set{ _creater=value;}
			get{return _creater;}
		}
		public DateTime CreateDate
		{
			set{ _createdate=value;}
			get{return _createdate;}
		}
		public string UserName
		{
			set{ _username=value;}
			get{return _username;}
		}
		public int IsCheck
		{
			set{ _ischeck=value;}
			get{return _ischeck;}
		}
		public int IsDel
		{
			set{ _isdel=value;}
			get{return _isdel;}
		}
		public int CommentsCount
		{
			set{ _commentscount=value;}
			get{return _commentscount;}
		}
		public int ViewCount
		{
			set{ _viewcount=value;}
			get{return _viewcount;}
		}
		public int ClassId
		{
			set{ _classid=value;}
			get{return _classid;}
		}
		public int ShopId
		{
			set{ _shopid=value;}
			get{return _shopid;}
		}
		public int Assume
		{
			set{ _assume=value;}
			get{return _assume;}
		}
		public int SellCount
		{
			set{ _sellcount=value;}
			get{return _sellcount;}
		}
		/// <summary>
		/// This property name is lowercase, unlike the others. Name-based lookups such as
		/// reflection are case-sensitive by default, so they must use this exact spelling.
		/// </summary>
		public DateTime modifydate
		{
			set{ _modifydate=value;}
			get{return _modifydate;}
		}
		public string LogUrl
		{
			set{ _logurl=value;}
			get{return _logurl;}
		}
		public string LogPicName
		{
			set{ _logpicname=value;}
			get{return _logpicname;}
		}
		public int Special
		{
			set{ _special=value;}
			get{return _special;}
		}
		public DateTime SpecialBegin
		{
			set{ _specialbegin=value;}
			get{return _specialbegin;}
		}
		public DateTime SpecialEnd
		{
			set{ _specialend=value;}
			get{return _specialend;}
		}
		public decimal SpecialPrice
		{
			set{ _specialprice=value;}
			get{return _specialprice;}
		}
		#endregion Model
	}
}
