/*
 * Holds one record's values as plain get/set properties over private fields, with no validation or
 * logic, so any value, including null or a negative number, is stored as given. The class is
 * marked [Serializable], so the runtime's serialization formatters can copy its private fields.
 * Int fields read 0 until set and int? fields read null. Three string fields start as empty
 * strings and the other strings start as null.
 */
using System;
namespace ObneLin.CMS.Model
{
	/// <summary>
	/// 实体类mT_Special 。（属性说明自动提取数据库字段的描述信息）
	/// </summary>
	[Serializable]
    public class mT_Special
	{
		public mT_Special()
		{}
		#region Model
		private int _specialid;
		private int? _channelid;
		/// <summary>
		/// The explicit 0 matches the default an int field gets anyway. ClassID and SiteID are
		/// non-nullable here, so an unset value and a stored 0 cannot be told apart.
		/// </summary>
		private int _classid=0;
		private int _siteid=0;
		private string _specialname;
		private string _topicformat;
		private string _readme;
		private int _orders;
		private int? _reopen;
		private string _specialdir;
		private int? _changelink;
		/// <summary>
		/// These three strings start as "" rather than null, so reading SpecialTemplate, Note or
		/// PicUrl before setting them gives an empty string. Assigning null still overrides that
		/// start value.
		/// </summary>
		private string _specialtemplate="";
        private string _note = "";
        private string _specialurl;
		private string _picurl="";
		private int? _isupdate;
		public int SpecialID
		{
			set{ _specialid=value;}
			get{return _specialid;}
		}
		public int? ChannelID
		{
			set{ _channelid=value;}
			get{return _channelid;}
		}
		public int ClassID
		{
			set{ _classid=value;}
			get{return _classid;}
		}
		public int SiteID
		{
			set{ _siteid=value;}
			get{return _siteid;}
		}
		public string SpecialName
		{
			set{ _specialname=value;}
			get{return _specialname;}
		}
		public string Topicformat
		{
			set{ _topicformat=value;}
			get{return _topicformat;}
		}
		public string Readme
		{
			set{ _readme=value;}
			get{return _readme;}
		}
		public int orders
		{
			set{ _orders=value;}
			get{return _orders;}
		}
		public int? Reopen
		{
			set{ _reopen=value;}
			get{return _reopen;}
		}
		public string SpecialDir
		{
			set{ _specialdir=value;}
			get{return _specialdir;}
		}
		public int? ChangeLink
		{
			set{ _changelink=value;}
			get{return _changelink;}
		}
		public string SpecialTemplate
		{
			set{ _specialtemplate=value;}
			get{return _specialtemplate;}
		}
        public string Note
        {
            set { _note = value; }
            get { return _note; }
        }
		public string SpecialUrl
		{
			set{ _specialurl=value;}
			get{return _specialurl;}
		}
		public string PicUrl
		{
			set{ _picurl=value;}
			get{return _picurl;}
		}
		public int? isUpdate
		{
			set{ _isupdate=value;}
			get{return _isupdate;}
		}
		#endregion Model
	}
}
