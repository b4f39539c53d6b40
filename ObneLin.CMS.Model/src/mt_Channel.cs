/*
 * Holds a set of values as get/set properties over private fields, with no checks, computation or
 * links to other types, so whatever a caller assigns is returned unchanged. The class is marked
 * [Serializable]. Every numeric setting except ChannelID is int?, so each reads null until
 * assigned, which lets a caller tell "never set" from 0. Every string starts as null except
 * SiteID, whose backing field starts as "".
 */
using System;
namespace ObneLin.CMS.Model
{
	[Serializable]
    public class mt_Channel
	{
		public mt_Channel()
		{}
		#region Model
		/// <summary>
		/// In mT_Special, SiteID is an int that starts at 0, but here it is a string that starts as
		/// "". Code that moves a value between the two types must convert it, e.g. the int 3
		/// becomes "3".
		/// </summary>
		private string _siteid="";
		/// <summary>
		/// ChannelID is the one non-nullable int in this class and reads 0 until set.
		/// </summary>
		private int _channelid;
		private int? _orders;
		private int? _colormodes;
		private int? _fontmodes;
		private string _channelname;
		private string _caption;
		private string _channeldir;
		/// <summary>
		/// These flag-like settings are int?, not bool. The class puts no range on them, so a value
		/// such as 2 or -1 is kept as given, and its meaning rests with the code that reads it.
		/// </summary>
		private int? _stopchannel;
		private int? _ishidden;
		private int? _linktarget;
		private int? _channeltype;
		private string _channelurl;
		private int? _modules;
		private string _modulename;
		private int? _binddomain;
		private string _domainname;
		private int? _channelskin;
		private int? _iscreatehtml;
		private string _htmlextname;
		private int? _stopupload;
		/// <summary>
		/// MaxFileSize is an int? with no unit or limit enforced here. Null means no value was
		/// assigned.
		/// </summary>
		private int? _maxfilesize;
		private string _upfiletype;
		private int? _isauditing;
		private int? _appeargrade;
		private int? _postgrade;
		/// <summary>
		/// LeastString and MaxString are separate nullable ints. Nothing here requires LeastString
		/// to be at most MaxString, so a pair like 500 and 100 is stored without complaint.
		/// </summary>
		private int? _leaststring;
		private int? _maxstring;
		private int? _paginalnum;
		private int? _leasthothist;
		/// <summary>
		/// Channel_Setting and the page-name fields are each stored as a single raw string. This
		/// class does not parse or check what is inside them.
		/// </summary>
		private string _channel_setting;
        private string _listpagenames;
        private string _contentpagenames;
        private string _specialpagenames;
        private string _seteditor;
        private string _domainpath;

		public int ChannelID
		{
			set{ _channelid=value;}
			get{return _channelid;}
		}
		public int? orders
		{
			set{ _orders=value;}
			get{return _orders;}
		}
		public int? ColorModes
		{
			set{ _colormodes=value;}
			get{return _colormodes;}
		}
		public int? FontModes
		{
			set{ _fontmodes=value;}
			get{return _fontmodes;}
		}
		public string ChannelName
		{
			set{ _channelname=value;}
			get{return _channelname;}
		}
		public string Caption
		{
			set{ _caption=value;}
			get{return _caption;}
		}
		public string ChannelDir
		{
			set{ _channeldir=value;}
			get{return _channeldir;}
		}
		public int? StopChannel
		{
			set{ _stopchannel=value;}
			get{return _stopchannel;}
		}
		public int? IsHidden
		{
			set{ _ishidden=value;}
			get{return _ishidden;}
		}
		public int? LinkTarget
		{
			set{ _linktarget=value;}
			get{return _linktarget;}
		}
		public int? ChannelType
		{
			set{ _channeltype=value;}
			get{return _channeltype;}
		}
		public string ChannelUrl
		{
			set{ _channelurl=value;}
			get{return _channelurl;}
		}
		public int? modules
		{
			set{ _modules=value;}
			get{return _modules;}
		}
		public string ModuleName
		{
			set{ _modulename=value;}
			get{return _modulename;}
		}
		public int? BindDomain
		{
			set{ _binddomain=value;}
			get{return _binddomain;}
		}
		public string DomainName
		{
			set{ _domainname=value;}
			get{return _domainname;}
		}
        /// <summary>
        /// DomainPath is a plain string with no link to DomainName or BindDomain, so setting one
        /// leaves the others unchanged.
        /// </summary>
        public string DomainPath
        {
            set { _domainpath = value; }
            get { return _domainpath; }
        }
		public int? ChannelSkin
		{
			set{ _channelskin=value;}
			get{return _channelskin;}
		}
		public int? IsCreateHtml
		{
			set{ _iscreatehtml=value;}
			get{return _iscreatehtml;}
		}
		public string HtmlExtName
		{
			set{ _htmlextname=value;}
			get{return _htmlextname;}
		}
		public int? StopUpload
		{
			set{ _stopupload=value;}
			get{return _stopupload;}
		}
		public int? MaxFileSize
		{
			set{ _maxfilesize=value;}
			get{return _maxfilesize;}
		}
		public string UpFileType
		{
			set{ _upfiletype=value;}
			get{return _upfiletype;}
		}
		public int? IsAuditing
		{
			set{ _isauditing=value;}
			get{return _isauditing;}
		}
		public int? AppearGrade
		{
			set{ _appeargrade=value;}
			get{return _appeargrade;}
		}
		public int? PostGrade
		{
			set{ _postgrade=value;}
			get{return _postgrade;}
		}
		public int? LeastString
		{
			set{ _leaststring=value;}
			get{return _leaststring;}
		}
		public int? MaxString
		{
			set{ _maxstring=value;}
			get{return _maxstring;}
		}
		public int? PaginalNum
		{
			set{ _paginalnum=value;}
			get{return _paginalnum;}
		}
		public int? LeastHotHist
		{
			set{ _leasthothist=value;}
			get{return _leasthothist;}
		}
		public string Channel_Setting
		{
			set{ _channel_setting=value;}
			get{return _channel_setting;}
		}
        public string ListPageNames
        {
            set { _listpagenames = value; }
            get { return _listpagenames; }
        }
        public string ContentPageNames
        {
            set { _contentpagenames = value; }
            get { return _contentpagenames; }
        }
        public string SpecialPageNames
        {
            set { _specialpagenames = value; }
            get { return _specialpagenames; }
        }
        public string setEditor
        {
            set { _seteditor = value; }
            get { return _seteditor; }
        }
        /// <summary>
        /// The setter accepts null, which replaces the "" start value, so callers cannot assume
        /// SiteID is non-null after it has been assigned.
        /// </summary>
        public string SiteID
        {
            set { _siteid = value; }
            get { return _siteid; }
        }
		#endregion Model

	}
}
