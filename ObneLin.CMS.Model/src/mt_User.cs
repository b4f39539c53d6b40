/*
 * Holds one user account record: login name and password, status and user type, security question
 * and answer, e-mail and real-name verification states, points, numbers and passwords for E and B
 * cards, contact details, region codes and login history. Every property stores and returns its
 * private field without validation or transformation, so a later read gives back exactly what a
 * caller wrote. On a new object, ints are zero and strings null. The three DateTime fields are
 * DateTime.MinValue.
 */
using System;

namespace ObneLin.CMS.Model
{
	/// <summary>
	/// 用户表
	/// </summary>
	public class mt_User
	{
		/// <summary>
		/// The empty constructor leaves every field at its type default; all values arrive through
		/// the setters.
		/// </summary>
		public mt_User()
		{}
		#region Model
		private int _uid;
		private string _username;
		private string _password;
		private int _status;
		private int _usertype;
		private string _question;
		private string _answer;
		private string _pym;
		/// <summary>
		/// _emailauthstate and _realnameauthstate are bare ints with no listed values in this
		/// class; both start at zero.
		/// </summary>
		private int _emailauthstate;
		private string _emailauthkey;
		private int _realnameauthstate;
		private int _points;
		private DateTime _createdatetime;
		/// <summary>
		/// _cardtype is a bare int, and no link to the E and B card fields below is enforced, so
		/// any mix of type, card codes and card passwords can be stored.
		/// </summary>
		private int _cardtype;
		private string _ecardcode;
		private string _bcardcode;
		private string _ecardpassword;
		private string _bcardpassword;
		private int _logintype;
		private string _truename;
		private string _phone;
		private string _email;
		private string _mobile;
		private string _fax;
		private string _qq;
		private string _address;
		private string _cardcode;
		/// <summary>
		/// District, Conty and City are int codes with the same names and types as in mt_Order, so
		/// they copy across directly; this class does not check that the three form a consistent
		/// region.
		/// </summary>
		private int _district;
		private int _conty;
		private int _city;
		private string _otheraddress;
		private DateTime _lastlogintime;
		/// <summary>
		/// _logintimes is not incremented here; callers update it alongside LastLoginTime, and
		/// plain int addition on it wraps past int.MaxValue unless done in a checked context.
		/// </summary>
		private int _logintimes;
		/// <summary>
		/// Backs IfNeedCard, an unchecked int that starts at zero like the other flags.
		/// </summary>
		private int _ifNeedCard;
        /// <summary>
        /// _cardApplyDate stays DateTime.MinValue until set, so a reader of CardApplyDate sees the
        /// same value for an unset date and an explicit MinValue.
        /// </summary>
        private DateTime _cardApplyDate;
		/// <summary>
		/// 用户ID
		/// </summary>
		public int UId
		{
			set{ _uid=value;}
			get{return _uid;}
		}
		/// <summary>
		/// 用户名
		/// </summary>
		public string UserName
		{
			set{ _username=value;}
			get{return _username;}
		}
		/// <summary>
		/// 密码
		/// </summary>
		public string PassWord
		{
			set{ _password=value;}
			get{return _password;}
		}
		/// <summary>
		/// 状态 0：正常1：冻结
		/// </summary>
		public int Status
		{
			set{ _status=value;}
			get{return _status;}
		}
		/// <summary>
		/// 0：普通会员1：VIP2：套装用户
		/// </summary>
		public int UserType
		{
			set{ _usertype=value;}
			get{return _usertype;}
		}
		/// <summary>
		/// 密码提示问题
		/// </summary>
		public string Question
		{
			set{ _question=value;}
			get{return _question;}
		}
		/// <summary>
		/// 密码答案
		/// </summary>
		public string Answer
		{
			set{ _answer=value;}
			get{return _answer;}
		}
		/// <summary>
		/// 汉字拼音首字母
		/// </summary>
		public string PYM
		{
			set{ _pym=value;}
			get{return _pym;}
		}
		public int EmailAuthState
		{
			set{ _emailauthstate=value;}
			get{return _emailauthstate;}
		}
		/// <summary>
		/// email验证码
		/// </summary>
		public string EmailAuthKey
		{
			set{ _emailauthkey=value;}
			get{return _emailauthkey;}
		}
		public int RealNameAuthState
		{
			set{ _realnameauthstate=value;}
			get{return _realnameauthstate;}
		}
		/// <summary>
		/// 用户积分
		/// </summary>
		public int Points
		{
			set{ _points=value;}
			get{return _points;}
		}
		/// <summary>
		/// 注册时间
		/// </summary>
		public DateTime CreateDateTime
		{
			set{ _createdatetime=value;}
			get{return _createdatetime;}
		}
		public int CardType
		{
			set{ _cardtype=value;}
			get{return _cardtype;}
		}
		/// <summary>
		/// E卡卡号
		/// </summary>
		public string ECardCode
		{
			set{ _ecardcode=value;}
			get{return _ecardcode;}
		}
		/// <summary>
		/// B卡卡号
		/// </summary>
		public string BCardCode
		{
			set{ _bcardcode=value;}
			get{return _bcardcode;}
		}
		/// <summary>
		/// E卡卡密码
		/// </summary>
		public string ECardPassWord
		{
			set{ _ecardpassword=value;}
			get{return _ecardpassword;}
		}
		/// <summary>
		/// B卡卡密码
		/// </summary>
		public string BCardPassWord
		{
			set{ _bcardpassword=value;}
			get{return _bcardpassword;}
		}
		public int LoginType
		{
			set{ _logintype=value;}
			get{return _logintype;}
		}
		/// <summary>
		/// 真实姓名
		/// </summary>
		public string TrueName
		{
			set{ _truename=value;}
			get{return _truename;}
		}
		/// <summary>
		/// 电话
		/// </summary>
		public string Phone
		{
			set{ _phone=value;}
			get{return _phone;}
		}
		/// <summary>
		/// 邮箱
		/// </summary>
		public string Email
		{
			set{ _email=value;}
			get{return _email;}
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
		/// 传真
		/// </summary>
		public string Fax
		{
			set{ _fax=value;}
			get{return _fax;}
		}
		/// <summary>
		/// qq号码
		/// </summary>
		public string QQ
		{
			set{ _qq=value;}
			get{return _qq;}
		}
		/// <summary>
		/// 联系地址
		/// </summary>
		public string Address
		{
			set{ _address=value;}
			get{return _address;}
		}
		/// <summary>
		/// 身份证号
		/// </summary>
		public string CardCode
		{
			set{ _cardcode=value;}
			get{return _cardcode;}
		}
		/// <summary>
		/// 区
		/// </summary>
		public int District
		{
			set{ _district=value;}
			get{return _district;}
		}
		/// <summary>
		/// 县
		/// </summary>
		public int Conty
		{
			set{ _conty=value;}
			get{return _conty;}
		}
		/// <summary>
		/// 市
		/// </summary>
		public int City
		{
			set{ _city=value;}
			get{return _city;}
		}
		/// <summary>
		/// OtherAddress is a second free-text address string beside Address; the class keeps the
		/// two separate and fills neither from the other.
		/// </summary>
		public string OtherAddress
		{
			set{ _otheraddress=value;}
			get{return _otheraddress;}
		}
		/// <summary>
		/// 上次登陆时间
		/// </summary>
		public DateTime LastLoginTime
		{
			set{ _lastlogintime=value;}
			get{return _lastlogintime;}
		}
		/// <summary>
		/// 登陆次数
		/// </summary>
		public int LoginTimes
		{
			set{ _logintimes=value;}
			get{return _logintimes;}
		}
		public int IfNeedCard
		{
			set{ _ifNeedCard=value;}
			get{return _ifNeedCard;}
		}
		public DateTime CardApplyDate
		{
			set{ _cardApplyDate=value;}
			get{return _cardApplyDate;}
		}
		#endregion Model

	}
}
