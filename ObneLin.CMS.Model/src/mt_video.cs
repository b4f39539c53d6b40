/*
 * Holds one video post record: its text, author, class and category links, flags, thumbnail and
 * play links, file details and a summary. Every property except PostDate stores and returns its
 * field unchanged. PostDate is kept as a string, and its getter substitutes the current local
 * time, formatted by DateTime.ToString under the current culture, whenever no value has been set.
 * FileSize is also a string here, unlike the integer filesize on mt_photo.
 */
using System;
namespace ObneLin.CMS.Model
{
    /// <summary>
    /// Video_qm:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class mt_video	
    {
        /// <summary>
        /// No field has an initializer, so a new instance has all ints at 0 and all strings null,
        /// and PostDate is the only property that returns non-null.
        /// </summary>
        public mt_video()
		{}
		#region Model
        /// <summary>
        /// PostID is the identifier here, whereas mt_photo uses ID.
        /// </summary>
        private int _postid;
        private string _title;
        private string _content;
        private string _author;
        private int _userid;
        /// <summary>
        /// _postdate stays null until assigned. No default is stored; the fallback happens on read.
        /// </summary>
        private string _postdate;
        private int _classid;
        private string _ipaddress;
        /// <summary>
        /// IsHide, IsComment, IsTop, IsBest and IsCheck are ints, so any integer is stored and
        /// returned unchanged.
        /// </summary>
        private int _ishide;
        private int _iscomment;
        /// <summary>
        /// CatagoryID and ClassID are independent fields, and nothing here links either one to its
        /// name string.
        /// </summary>
        private int _catagoryid;
        private int _totalviews;
        private int _istop;
        private string _pic;
        private string _link;
        private int _commenthits;
        /// <summary>
        /// Type is a plain int, so values other than the two described below are also accepted
        /// unchanged.
        /// </summary>
        private int _type;
        private string _tagid;
        private string _tagname;
        private string _classname;
        private string _catagoryname;
        private int _isbest;
        private int _ischeck;
        private string _fileext;
        /// <summary>
        /// FileSize is a string, so no size arithmetic is possible without the caller parsing it
        /// first.
        /// </summary>
        private string _filesize;
        private string _readme;
        /// <summary>
        /// 视频ID
        /// </summary>
        public int PostID
        {
            set{ _postid=value;}
            get{return _postid;}
        }
        /// <summary>
        /// 视频主题
        /// </summary>
        public string Title
        {
            set{ _title=value;}
            get{return _title;}
        }
        /// <summary>
        /// 视频内容
        /// </summary>
        public string Content
        {
            set{ _content=value;}
            get{return _content;}
        }
        /// <summary>
        /// 作者
        /// </summary>
        public string Author
        {
            set{ _author=value;}
            get{return _author;}
        }
        /// <summary>
        /// 作者ID
        /// </summary>
        public int UserID
        {
            set{ _userid=value;}
            get{return _userid;}
        }
        /// <summary>
        /// 发布日期
        /// </summary>
        public string PostDate
        {
            set{ _postdate=value;}
            // When _postdate is null, each read builds a new string from the clock, so two reads a
            // second apart return different text, and the result is never saved back. An empty
            // string is not null, so assigning "" makes the getter return "" rather than the
            // current time.
            get{return _postdate ?? System.DateTime.Now.ToString();}
        }
        /// <summary>
        /// 频道ID
        /// </summary>
        public int ClassID
        {
            set{ _classid=value;}
            get{return _classid;}
        }
        /// <summary>
        /// 发布的IP
        /// </summary>
        public string IpAddress
        {
            set{ _ipaddress=value;}
            get{return _ipaddress;}
        }
        /// <summary>
        /// 是否隐藏
        /// </summary>
        public int IsHide
        {
            set{ _ishide=value;}
            get{return _ishide;}
        }
        /// <summary>
        /// 是否允许评论
        /// </summary>
        public int IsComment
        {
            set{ _iscomment=value;}
            get{return _iscomment;}
        }
        /// <summary>
        /// 栏目ID
        /// </summary>
        public int CatagoryID
        {
            set{ _catagoryid=value;}
            get{return _catagoryid;}
        }
        /// <summary>
        /// 总浏览数
        /// </summary>
        public int TotalViews
        {
            set{ _totalviews=value;}
            get{return _totalviews;}
        }
        /// <summary>
        /// 是否热门
        /// </summary>
        public int IsTop
        {
            set{ _istop=value;}
            get{return _istop;}
        }
        /// <summary>
        /// 图片地址
        /// </summary>
        public string Pic
        {
            set{ _pic=value;}
            // Pic and Link are stored as given, with no check that either is a well-formed
            // address.
            get{return _pic;}
        }
        /// <summary>
        /// 播放地址
        /// </summary>
        public string Link
        {
            set{ _link=value;}
            get{return _link;}
        }
        /// <summary>
        /// 1本地视频,2链接地址
        /// </summary>
        public int Type
        {
            set{ _type=value;}
            get{return _type;}
        }
        /// <summary>
        /// 评论数
        /// </summary>
        public int CommentHits
        {
            set{ _commenthits=value;}
            get{return _commenthits;}
        }
        /// <summary>
        /// 自定义标签ID
        /// </summary>
        public string TagID
        {
            set{ _tagid=value;}
            get{return _tagid;}
        }
        /// <summary>
        /// 自定义标签名称
        /// </summary>
        public string TagName
        {
            set{ _tagname=value;}
            get{return _tagname;}
        }
        /// <summary>
        /// 频道名称
        /// </summary>
        public string ClassName
        {
            set{ _classname=value;}
            get{return _classname;}
        }
        /// <summary>
        /// 栏目名称
        /// </summary>
        public string CatagoryName
        {
            set{ _catagoryname=value;}
            get{return _catagoryname;}
        }
        /// <summary>
        /// 是否推荐
        /// </summary>
        public int IsBest
        {
            set{ _isbest=value;}
            get{return _isbest;}
        }
        /// <summary>
        /// 是否审核
        /// </summary>
        public int IsCheck
        {
            set{ _ischeck=value;}
            get{return _ischeck;}
        }
        /// <summary>
        /// 类型
        /// </summary>
        public string FileExt
        {
            set{ _fileext=value;}
            get{return _fileext;}
        }
        /// <summary>
        /// 大小
        /// </summary>
        public string FileSize
        {
            set{ _filesize=value;}
            get{return _filesize;}
        }
        /// <summary>
        /// 视频简介
        /// </summary>
        public string ReadMe
        {
            set{ _readme=value;}
            get{return _readme;}
        }
		#endregion Model

	}
}
