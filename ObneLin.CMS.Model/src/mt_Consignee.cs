namespace ObneLin.CMS.Model
{
    /// <summary>
    /// 常用收货地址
    /// </summary>
    public class mt_Consignee
    {
        /// <summary>
        /// A saved delivery address for one customer, joined by CustID.
        /// </summary>
        public mt_Consignee()
		{}
		#region Model
		private int _id;
		/// <summary>
		/// Conty, City and District are int codes, not names; 0 is also the unset value.
		/// </summary>
		private int _conty;
		private int _city;
		private int _district;
		private string _address;
		private string _name;
		private string _email;
		/// <summary>
		/// PostCode, Tel and Mobile are strings, so leading zeros and symbols are kept as typed.
		/// </summary>
		private string _postcode;
		private string _tel;
		private string _mobile;
		private string _custid;
		/// <summary>
		/// Id
		/// </summary>
		public int ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 省
		/// </summary>
		public int Conty
		{
			set{ _conty=value;}
			get{return _conty;}
		}
		/// <summary>
		/// 城市
		/// </summary>
		public int City
		{
			set{ _city=value;}
			get{return _city;}
		}
		/// <summary>
		/// 区县
		/// </summary>
		public int District
		{
			set{ _district=value;}
			get{return _district;}
		}
		/// <summary>
		/// 收货地址
		/// </summary>
		public string Address
		{
			set{ _address=value;}
			get{return _address;}
		}
		/// <summary>
		/// 收货姓名
		/// </summary>
		public string Name
		{
			set{ _name=value;}
			get{return _name;}
		}
		/// <summary>
		/// 电子邮件
		/// </summary>
		public string Email
		{
			set{ _email=value;}
			get{return _email;}
		}
		/// <summary>
		/// 邮政编码
		/// </summary>
		public string PostCode
		{
			set{ _postcode=value;}
			get{return _postcode;}
		}
		/// <summary>
		/// 固定电话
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
		/// CustId
		/// </summary>
		public string CustID
		{
			set{ _custid=value;}
			get{return _custid;}
		}
		#endregion Model

	}
}
