/*
 * Holds one posted item as plain get/set properties over private fields, with no checks or derived
 * values. Numeric fields are non-nullable ints that read 0 until set, and strings, including
 * PostDate, read null. The class has no [Serializable] attribute, unlike mT_Special, mt_Channel
 * and mt_download.
 */
using System;
namespace ObneLin.CMS.Model
{
	/// <summary>
	/// 数据实体类mt_music
	/// </summary>
    public class mt_music
	{
		public mt_music()
		{}
		#region Model
		private int _postid;
		private string _title;
		private string _content;
		private string _author;
		private int _userid;
		/// <summary>
		/// PostDate is a string rather than a DateTime, so its text is kept unparsed, and ordering
		/// by it compares characters rather than points in time.
		/// </summary>
		private string _postdate;
		private int _classid;
		private string _ipaddress;
		/// <summary>
		/// IsHide, IsComment, IsTop, IsBest and IsCheck are ints, not bools. Any integer is
		/// accepted, and an unset flag reads 0.
		/// </summary>
		private int _ishide;
		private int _iscomment;
		/// <summary>
		/// CatagoryID and ClassID are stored apart from CatagoryName and ClassName, and the class
		/// does not keep each id in step with its name.
		/// </summary>
		private int _catagoryid;
		/// <summary>
		/// TotalViews and CommentHits are stored counters, and nothing in the class increments
		/// them.
		/// </summary>
		private int _totalviews;
		private int _istop;
		private string _pic;
		private string _link;
		private int _commenthits;
		private int _type;
		/// <summary>
		/// TagID is a string while the other ids are ints, so it is stored as text and not checked
		/// as a number; TagName is likewise not kept in step with it.
		/// </summary>
		private string _tagid;
		private string _tagname;
		private string _classname;
		private string _catagoryname;
		private int _isbest;
		private int _ischeck;
		private string _fileext;
		/// <summary>
		/// FileSize is a string, so no arithmetic or unit conversion is done on it here.
		/// </summary>
		private string _filesize;
		private string _readme;
		public int PostID
		{
			set{ _postid=value;}
			get{return _postid;}
		}
		public string Title
		{
			set{ _title=value;}
			get{return _title;}
		}
		public string Content
		{
			set{ _content=value;}
			get{return _content;}
		}
		public string Author
		{
			set{ _author=value;}
			get{return _author;}
		}
		public int UserID
		{
			set{ _userid=value;}
			get{return _userid;}
		}
		public string PostDate
		{
			set{ _postdate=value;}
			// The getter returns the stored _postdate, so a value set earlier can be read back.
			get{return _postdate;}
		}
		public int ClassID
		{
			set{ _classid=value;}
			get{return _classid;}
		}
		public string IpAddress
		{
			set{ _ipaddress=value;}
			get{return _ipaddress;}
		}
		public int IsHide
		{
			set{ _ishide=value;}
			get{return _ishide;}
		}
		public int IsComment
		{
			set{ _iscomment=value;}
			get{return _iscomment;}
		}
		public int CatagoryID
		{
			set{ _catagoryid=value;}
			get{return _catagoryid;}
		}
		public int TotalViews
		{
			set{ _totalviews=value;}
			get{return _totalviews;}
		}
		public int IsTop
		{
			set{ _istop=value;}
			get{return _istop;}
		}
		public string Pic
		{
			set{ _pic=value;}
			get{return _pic;}
		}
		public string Link
		{
			set{ _link=value;}
			get{return _link;}
		}
        public int Type
        {
            set { _type = value; }
            get { return _type; }
        }
		public int CommentHits
		{
			set{ _commenthits=value;}
			get{return _commenthits;}
		}
		public string TagID
		{
			set{ _tagid=value;}
			get{return _tagid;}
		}
		public string TagName
		{
			set{ _tagname=value;}
			get{return _tagname;}
		}
		public string ClassName
		{
			set{ _classname=value;}
			get{return _classname;}
		}
		public string CatagoryName
		{
			set{ _catagoryname=value;}
			get{return _catagoryname;}
		}
		public int IsBest
		{
			set{ _isbest=value;}
			get{return _isbest;}
		}
		public int IsCheck
		{
			set{ _ischeck=value;}
			get{return _ischeck;}
		}
		public string FileExt
		{
			set{ _fileext=value;}
			get{return _fileext;}
		}
		public string FileSize
		{
			set{ _filesize=value;}
			get{return _filesize;}
		}
		public string ReadMe
		{
			set{ _readme=value;}
			get{return _readme;}
		}
		#endregion Model

	}
}
