/*
 * Holds one download record as get/set properties over private fields, with no validation or
 * logic, and is marked [Serializable]. Every numeric and date field except SoftID is nullable, so
 * a reader can tell a value never assigned (null) from a stored 0. Six of those nullable fields
 * start at 0 instead of null. Every string starts as null, including PicUrl, which starts as "" in
 * mT_Special. Counters such as AllHits and DownCount are only stored here; nothing in the class
 * increments or resets them.
 */
using System;
namespace ObneLin.CMS.Model
{
	/// <summary>
	/// 实体类mt_download 。（属性说明自动提取数据库字段的描述信息）
	/// </summary>
	[Serializable]
    public class mt_download
	{
		public mt_download()
		{}
		#region Model
		/// <summary>
		/// SoftID is the only non-nullable value-type field in this class, so it reads 0 until set.
		/// </summary>
		private int _softid;
		private int? _siteid;
		private string _softname;
		private string _softversion;
		private string _keywords;
		private string _softtype;
		private string _languages;
		private string _runsystem;
		private string _impower;
		/// <summary>
		/// Size is kept as a string rather than a number, so the class does no unit conversion or
		/// numeric check on it.
		/// </summary>
		private string _size;
		private string _star;
		private string _homepage;
		private string _contact;
        private string _author;
        private string _origin;
		/// <summary>
		/// SoftTime and ModifyDate are DateTime?, so an unset date reads null, whereas the plain
		/// DateTime fields in mt_Goods1 read DateTime.MinValue.
		/// </summary>
		private DateTime? _softtime;
		/// <summary>
		/// SoftPrice is a decimal? that reads null until set, which keeps it distinct from a stored
		/// price of 0.
		/// </summary>
		private decimal? _softprice;
        /// <summary>
        /// The four hit counters start at 0 rather than null, so a fresh instance reports 0 for
        /// each. Their setters still accept null, which replaces the 0.
        /// </summary>
        private int? _allhits = 0;
        private int? _dayhits = 0;
        private int? _monthhits = 0;
        private int? _weekhits = 0;
		/// <summary>
		/// DownCount has no initializer and reads null until set. The class does not keep it in
		/// step with AllHits, so a pair such as AllHits 10 and DownCount null is possible.
		/// </summary>
		private int? _downcount;
		private string _creater;
		/// <summary>
		/// Decode is stored as a plain string, with no masking or encoding applied in this class.
		/// </summary>
		private string _decode;
		private int? _good;
		private int? _bad;
		private int? _istop;
		private int? _commend;
		private int? _head;
		private int? _flash;
        /// <summary>
        /// State and Points also start at 0 instead of null, so a new instance reports State 0 and
        /// Points 0 until a caller assigns otherwise.
        /// </summary>
        private int? _state = 0;
	    /// <summary>
	    /// ClassID, ChannelID and SpecialID are nullable here, whereas mT_Special keeps ClassID as
	    /// a non-nullable int starting at 0. Copying between the two types needs a rule for null,
	    /// such as GetValueOrDefault() giving 0.
	    /// </summary>
	    private int? _classid;
		private int? _channelid;
        private int? _specialid;
        private int? _points = 0;
        /// <summary>
        /// DownUrls is one string, and the class does not split it or check any address inside it.
        /// </summary>
        private string _downurls;
		private string _introduction;
		private string _anti_virus;
        /// <summary>
        /// TemplateID and WapTemplateID are strings, so a numeric id is stored as text such as "5"
        /// and is not checked as a number.
        /// </summary>
        private string _templateid;
        private string _waptemplateid;
		/// <summary>
		/// Permissions is a raw string and GroupID is a separate nullable int, and nothing here
		/// ties the two together.
		/// </summary>
		private string _permissions;
		private int? _groupid;
		/// <summary>
		/// ChargeType and PitchTime are int? values with no unit or range checked. Null means no
		/// value was assigned.
		/// </summary>
		private int? _chargetype;
		private int? _pitchtime;
		/// <summary>
		/// CreaterID is an int? while Creater is a string, and the class does not keep them
		/// consistent, so either can be set without the other.
		/// </summary>
		private int? _createrid;
        private DateTime? _modifydate;
        private string _picurl;

		public int SoftID
		{
			set{ _softid=value;}
			get{return _softid;}
        }


		/// <summary>
		/// 站点ID
		/// </summary>
		public int? SiteID
		{
			set{ _siteid=value;}
			get{return _siteid;}
		}

		/// <summary>
		/// 文件名称
		/// </summary>
		public string SoftName
		{
			set{ _softname=value;}
			get{return _softname;}
		}
		/// <summary>
		/// 版本号
		/// </summary>
        public string SoftVerSion
		{
			set{ _softversion=value;}
			get{return _softversion;}
		}
		/// <summary>
		/// 关键字
		/// </summary>
		public string KeyWords
		{
			set{ _keywords=value;}
			get{return _keywords;}
		}
		/// <summary>
		/// 软件类型
		/// </summary>
		public string SoftType
		{
			set{ _softtype=value;}
			get{return _softtype;}
		}

		/// <summary>
		/// 支持语言
		/// </summary>
		public string Languages
		{
			set{ _languages=value;}
			get{return _languages;}
		}

		/// <summary>
		/// 运行环境
		/// </summary>
		public string RunSystem
		{
			set{ _runsystem=value;}
			get{return _runsystem;}
		}
		/// <summary>
		/// 授权方式
		/// </summary>
		public string Impower
		{
			set{ _impower=value;}
			get{return _impower;}
		}
		/// <summary>
		/// 文件大小
		/// </summary>
		public string Size
		{
			set{ _size=value;}
			get{return _size;}
		}
        /// <summary>
        /// Star is a string, so a rating is stored as text and is not range-checked.
        /// </summary>
        public string Star
        {
            set { _star = value; }
            get { return _star; }
        }
		/// <summary>
		/// 官方网站 
		/// </summary>
		public string HomePage
		{
			set{ _homepage=value;}
			get{return _homepage;}
		}

		/// <summary>
		/// 联系方式 
		/// </summary>
		public string Contact
		{
			set{ _contact=value;}
			get{return _contact;}
		}
        /// <summary>
        /// 作者 
        /// </summary>
        public string Author
        {
            set { _author = value; }
            get { return _author; }
        }
        /// <summary>
        /// 来源 
        /// </summary>
        public string Origin
        {
            set { _origin = value; }
            get { return _origin; }
        }
		/// <summary>
		/// 更新时间
		/// </summary>
		public DateTime? SoftTime
		{
			set{ _softtime=value;}
			get{return _softtime;}
		}

		/// <summary>
		/// 软件售价
		/// </summary>
		public decimal? SoftPrice
		{
			set{ _softprice=value;}
			get{return _softprice;}
		}

        /// <summary>
        /// 总下载数
        /// </summary>
        public int? AllHits
        {
            set { _allhits = value; }
            get { return _allhits; }
        }

        /// <summary>
        /// 今日下载数
        /// </summary>
        public int? DayHits
        {
            set { _dayhits = value; }
            get { return _dayhits; }
        }

        /// <summary>
        /// 本月下载数
        /// </summary>
        public int? MonthHits
        {
            set { _monthhits = value; }
            get { return _monthhits; }
        }

        /// <summary>
        /// 本周下载数
        /// </summary>
        public int? WeekHits
        {
            set { _weekhits = value; }
            get { return _weekhits; }
        }

		/// <summary>
		/// 下载次数
		/// </summary>
		public int? DownCount
		{
			set{ _downcount=value;}
			get{return _downcount;}
		}

		/// <summary>
		/// 生成人
		/// </summary>
		public string Creater
		{
			set{ _creater=value;}
			get{return _creater;}
		}

		/// <summary>
		/// 解压密码
		/// </summary>
		public string Decode
		{
			set{ _decode=value;}
			get{return _decode;}
		}

		/// <summary>
		/// 顶
		/// </summary>
		public int? Good
		{
			set{ _good=value;}
			get{return _good;}
		}

		/// <summary>
		/// 踩
		/// </summary>
		public int? bad
		{
			set{ _bad=value;}
			get{return _bad;}
		}

		/// <summary>
		/// 首页置顶
		/// </summary>
		public int? IsTop
		{
			set{ _istop=value;}
			get{return _istop;}
		}

		/// <summary>
		/// 编辑推荐
		/// </summary>
		public int? Commend
		{
			set{ _commend=value;}
			get{return _commend;}
		}

		/// <summary>
		/// 滚动
		/// </summary>
		public int? Head
		{
			set{ _head=value;}
			get{return _head;}
		}

		/// <summary>
		/// 幻灯片
		/// </summary>
		public int? Flash
		{
			set{ _flash=value;}
			get{return _flash;}
		}

        /// <summary>
        /// 状态
        /// </summary>
        public int? State
        {
            set { _state = value; }
            get { return _state; }
        }

		/// <summary>
		/// 栏目ID
		/// </summary>
		public int? ClassID
		{
			set{ _classid=value;}
			get{return _classid;}
		}

		/// <summary>
		/// 模块ID
		/// </summary>
		public int? ChannelID
		{
			set{ _channelid=value;}
			get{return _channelid;}
		}
	    /// <summary>
		/// 专题ID
		/// </summary>
		public int? SpecialID
		{
			set{ _specialid=value;}
			get{return _specialid;}
		}

        /// <summary>
        /// 点数
        /// </summary>
        public int? Points
        {
            set { _points = value; }
            get { return _points; }
        }

        /// <summary>
        /// 下载地址
        /// </summary>
        public string DownUrls
        {
            set { _downurls = value; }
            get { return _downurls; }
        }

		/// <summary>
		/// 软件简介
		/// </summary>
		public string Introduction
		{
			set{ _introduction=value;}
			get{return _introduction;}
		}

		/// <summary>
		/// 杀毒报告
		/// </summary>
		public string Anti_virus
		{
			set{ _anti_virus=value;}
			get{return _anti_virus;}
		}
        /// <summary>
        /// 应用模板
        /// </summary>
        public string TemplateID
        {
            set { _templateid = value; }
            get { return _templateid; }
        }
        /// <summary>
        /// 应用手机模板
        /// </summary>
        public string WapTemplateID
        {
            set { _waptemplateid = value; }
            get { return _waptemplateid; }
        }


		/// <summary>
		/// 浏览权限
		/// </summary>
		public string Permissions
		{
			set{ _permissions=value;}
			get{return _permissions;}
		}

		/// <summary>
		/// 可访问的用户组
		/// </summary>
		public int? GroupID
		{
			set{ _groupid=value;}
			get{return _groupid;}
		}

		/// <summary>
		/// 收费类型
		/// </summary>
		public int? ChargeType
		{
			set{ _chargetype=value;}
			get{return _chargetype;}
		}

		/// <summary>
		/// 试用时间
		/// </summary>
		public int? PitchTime
		{
			set{ _pitchtime=value;}
			get{return _pitchtime;}
		}

		/// <summary>
		/// 生成人ID
		/// </summary>
		public int? CreaterID
		{
			set{ _createrid=value;}
			get{return _createrid;}
		}

		/// <summary>
		/// 修改时间
		/// </summary>
        public DateTime? ModifyDate
        {
            set { _modifydate = value; }
            get { return _modifydate; }
        }

        /// <summary>
        /// 截图路径
        /// </summary>
        public string PicUrl
        {
            set { _picurl = value; }
            get { return _picurl; }
        }

		#endregion Model

	}
}
