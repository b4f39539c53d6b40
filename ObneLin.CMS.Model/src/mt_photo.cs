/*
 * Holds one uploaded photo or file record: its text, author, class and category links, display
 * flags, file details and image file names. The properties are plain get/set wrappers over private
 * fields, except that PostDate starts from the creation time rather than DateTime.MinValue. Width
 * and height are kept as strings while filesize is an int, so numeric work on the dimensions
 * requires the caller to parse them. ImgFile, sImgFile and SiteID start as empty strings, the
 * other strings as null and the integers as 0.
 */
using System;

namespace ObneLin.CMS.Model
{
    /// <summary>
    /// 数据上传表,含照片,文件信息
    /// </summary>
    public class mt_photo	
    {
        /// <summary>
        /// Constructing an instance runs the field initializers, which is when _postdate takes its
        /// value. Reading PostDate later returns that stored moment, not the time of reading; for
        /// example, an object built at 10:00 and read at 10:05 still reports 10:00.
        /// </summary>
        public mt_photo()
		{}
		#region Model
        private int _id;
        private string _title;
        private string _content;
        private string _author;
        /// <summary>
        /// UserID is separate from the Author text, and nothing here keeps the two matching.
        /// </summary>
        private int _userid;
        /// <summary>
        /// _postdate is assigned by the setter and returned by the PostDate getter below;
        /// it starts as System.DateTime.Now when the record is created.
        /// </summary>
        private DateTime _postdate = System.DateTime.Now;
        private int _classid;
        private string _ipaddress;
        /// <summary>
        /// IsHide, IsComment and IsTop are ints with no enforced range, so the default 0 is
        /// whatever meaning callers give it.
        /// </summary>
        private int _ishide;
        private int _iscomment;
        /// <summary>
        /// Both a class id and a category id are kept. They are independent fields, and nothing
        /// here ties one to the other or to classname and catagoryname.
        /// </summary>
        private int _catagoryid;
        private int _totalviews;
        private int _istop;
        /// <summary>
        /// FileName, fname, filepath, ImgFile and sImgFile are independent strings, and setting one
        /// does not fill in any other.
        /// </summary>
        private string _filename;
        private int _commenthits;
        private int _type;
        private string _fname;
        private string _tagid;
        private string _tagname;
        private string _classname;
        private int _isbest;
        private int _ischeck;
        private string _filepath;
        private string _fileext;
        /// <summary>
        /// filesize is an int, so the largest value it can hold is int.MaxValue, 2,147,483,647.
        /// </summary>
        private int _filesize;
        /// <summary>
        /// photo_width and photo_height are strings, so any text is stored as given, with no check
        /// that it is numeric.
        /// </summary>
        private string _photo_width;
        private string _photo_height;
        private string _catagoryname;
        private int _albumsid;
        private int _flash;
        private int _commend;
        /// <summary>
        /// ImgFile and sImgFile start as "", so a record with no images returns empty names rather
        /// than null until a setter assigns otherwise.
        /// </summary>
        private string _imgfile = "";
        private string _simgfile = "";
        private string _siteid = "";
        /// <summary>
        /// 资料ID
        /// </summary>
        public int ID
        {
            set{ _id=value;}
            get{return _id;}
        }
        /// <summary>
        /// 相册组id
        /// </summary>
        public int AlbumsID
        {
            set{ _albumsid=value;}
            get{return _albumsid;}
        }
        /// <summary>
        /// 资料主题
        /// </summary>
        public string Title
        {
            set{ _title=value;}
            get{return _title;}
        }
        /// <summary>
        /// 资料内容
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
        public int UserID
        {
            set{ _userid=value;}
            get{return _userid;}
        }
        /// <summary>
        /// 发布日期
        /// </summary>
        public DateTime PostDate
        {
            // The setter replaces the creation-time default. Because the type is not nullable,
            // assigning default(DateTime) stores DateTime.MinValue, not null.
            set{ _postdate=value;}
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
        public int catagoryid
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
        public string FileName
        {
            set{ _filename=value;}
            get{return _filename;}
        }
        public int CommentHits
        {
            set{ _commenthits=value;}
            get{return _commenthits;}
        }
        /// <summary>
        /// type is a plain int with no named values here.
        /// </summary>
        public int type
        {
            set{ _type=value;}
            get{return _type;}
        }
        public string fname
        {
            set{ _fname=value;}
            get{return _fname;}
        }
        /// <summary>
        /// TagID and TagName are stored as separate strings, and nothing here keeps them in step.
        /// </summary>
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
        public string classname
        {
            set{ _classname=value;}
            get{return _classname;}
        }
        public int isbest
        {
            set{ _isbest=value;}
            get{return _isbest;}
        }
        public int ischeck
        {
            set{ _ischeck=value;}
            get{return _ischeck;}
        }
        /// <summary>
        /// 图片路径
        /// </summary>
        public string filepath
        {
            set{ _filepath=value;}
            get{return _filepath;}
        }
        /// <summary>
        /// 图片扩展名
        /// </summary>
        public string fileext
        {
            set{ _fileext=value;}
            get{return _fileext;}
        }
        /// <summary>
        /// 图片大小
        /// </summary>
        public int filesize
        {
            set{ _filesize=value;}
            get{return _filesize;}
        }
        /// <summary>
        /// 图片宽度
        /// </summary>
        public string photo_width
        {
            set{ _photo_width=value;}
            get{return _photo_width;}
        }
        /// <summary>
        /// 图片高度
        /// </summary>
        public string photo_height
        {
            set{ _photo_height=value;}
            get{return _photo_height;}
        }
        /// <summary>
        /// 栏目名称
        /// </summary>
        public string catagoryname
        {
            set{ _catagoryname=value;}
            get{return _catagoryname;}
        }
        /// <summary>
        /// 是否支持FLASH
        /// </summary>
        public int Flash
        {
            set{ _flash=value;}
            get{return _flash;}
        }
        /// <summary>
        /// 是否热点
        /// </summary>
        public int Commend
        {
            set{ _commend=value;}
            get{return _commend;}
        }
        /// <summary>
        /// 大图文件名
        /// </summary>
        public string ImgFile
        {
            set{ _imgfile=value;}
            get{return _imgfile;}
        }
        /// <summary>
        /// 小图文件名
        /// </summary>
        public string sImgFile
        {
            set{ _simgfile=value;}
            get{return _simgfile;}
        }
        public string SiteID
        {
            // SiteID accepts null through the setter, which replaces the empty-string default.
            set{ _siteid=value;}
            get{return _siteid;}
        }
		#endregion Model
    }
}
