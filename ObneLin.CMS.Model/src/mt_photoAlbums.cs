/*
 * Holds one photo-album record as a plain data object: each public property reads and writes its
 * own private field, with no checks, no conversions and no links between fields. Values come back
 * exactly as they were set, null and out-of-range numbers included. Flags and counters are ints,
 * image width and height are strings and the file size is an int, so callers convert wherever they
 * need arithmetic or tests. Only PostDate and the fields from SpecialID on are given starting
 * values; the rest keep the language defaults.
 */
using System;

namespace ObneLin.CMS.Model
{
    /// <summary>
    /// 相册类
    /// </summary>
    public class mt_photoAlbums
    {
        /// <summary>
        /// Int fields start at 0, and every string field above SpecialID starts as null.
        /// </summary>
        private int _id;
        /// <summary>
        /// ID and AlbumsID are two independent ints; nothing here derives one from the other, so
        /// setting one leaves the other at whatever it held.
        /// </summary>
        public int ID
        {
            set
            {
                _id = value;
            }
            get
            {
                return _id;
            }
        }
        private int _albumsid;
        public int AlbumsID
        {
            set
            {
                _albumsid = value;
            }
            get
            {
                return _albumsid;
            }
        }
        private string _title;
        public string Title
        {
            set
            {
                _title = value;
            }
            get
            {
                return _title;
            }
        }
        private string _content;
        public string Content
        {
            set
            {
                _content = value;
            }
            get
            {
                return _content;
            }
        }
        /// <summary>
        /// Author is free text and UserID a separate number; setting either never updates the
        /// other, so a record can name one author and carry a different user's ID.
        /// </summary>
        private string _author;
        public string Author
        {
            set
            {
                _author = value;
            }
            get
            {
                return _author;
            }
        }
        private int _userid;
        public int UserID
        {
            set
            {
                _userid = value;
            }
            get
            {
                return _userid;
            }
        }
        /// <summary>
        /// The initializer runs for each new instance, so a record whose PostDate is never set
        /// reports the local time at which the object was built, not the time it is saved; an
        /// object built and then kept for five minutes still reports the earlier moment.
        /// </summary>
        private DateTime _postdate = DateTime.Now;
        public DateTime PostDate
        {
            set
            {
                _postdate = value;
            }
            get
            {
                return _postdate;
            }
        }
        private int _classid;
        public int ClassID
        {
            set
            {
                _classid = value;
            }
            get
            {
                return _classid;
            }
        }
        /// <summary>
        /// Stored as given; no address format is checked, so any string, or null, can end up here.
        /// </summary>
        private string _ipaddress;
        public string IpAddress
        {
            set
            {
                _ipaddress = value;
            }
            get
            {
                return _ipaddress;
            }
        }
        /// <summary>
        /// IsHide, IsComment, Commend, IsTop, isbest and IsCheck are int flags, not bool, so code
        /// must test the number itself.
        /// </summary>
        private int _ishide;
        public int IsHide
        {
            set
            {
                _ishide = value;
            }
            get
            {
                return _ishide;
            }
        }
        private int _iscomment;
        public int IsComment
        {
            set
            {
                _iscomment = value;
            }
            get
            {
                return _iscomment;
            }
        }
        /// <summary>
        /// Flash is an int flag as well, and its setter takes any int, so a value such as 2 is
        /// stored unchanged and readers must decide how to treat it.
        /// </summary>
        private int _flash;
        /// <summary>
        /// 1有 0无
        /// </summary>
        public int Flash
        {
            set
            {
                _flash = value;
            }
            get
            {
                return _flash;
            }
        }
        private int _commend;
        /// <summary>
        /// 是否推荐
        /// </summary>
        public int Commend
        {
            set
            {
                _commend = value;
            }
            get
            {
                return _commend;
            }
        }
        /// <summary>
        /// catagoryid and ClassID are separate fields, and each must be set on its own.
        /// </summary>
        private int _catagoryid;
        public int catagoryid
        {
            set
            {
                _catagoryid = value;
            }
            get
            {
                return _catagoryid;
            }
        }
        /// <summary>
        /// TotalViews and CommentHits are plain counters with no guard: adding to one at
        /// int.MaxValue wraps to int.MinValue in an unchecked context, and negative values can be
        /// set directly.
        /// </summary>
        private int _totalviews;
        public int TotalViews
        {
            set
            {
                _totalviews = value;
            }
            get
            {
                return _totalviews;
            }
        }
        private string _keyword;
        /// <summary>
        /// 关键字
        /// </summary>
        public string KeyWord
        {
            set
            {
                _keyword = value;
            }
            get
            {
                return _keyword;
            }
        }
        private int _istop;
        public int IsTop
        {
            set
            {
                _istop = value;
            }
            get
            {
                return _istop;
            }
        }
        /// <summary>
        /// FileName, fname and filepath are three separate strings; setting one fills neither of
        /// the others, so code that needs a path must read the field it actually wrote.
        /// </summary>
        private string _filename;
        public string FileName
        {
            set
            {
                _filename = value;
            }
            get
            {
                return _filename;
            }
        }
        private int _commenthits;
        public int CommentHits
        {
            set
            {
                _commenthits = value;
            }
            get
            {
                return _commenthits;
            }
        }
        private int _type;
        public int type
        {
            set
            {
                _type = value;
            }
            get
            {
                return _type;
            }
        }
        private string _fname;
        public string fname
        {
            set
            {
                _fname = value;
            }
            get
            {
                return _fname;
            }
        }
        /// <summary>
        /// TagID is a string, while TagId in mt_usertag is an int, so it has to be parsed before
        /// comparing them.
        /// </summary>
        private string _tagid;
        public string TagID
        {
            set
            {
                _tagid = value;
            }
            get
            {
                return _tagid;
            }
        }
        /// <summary>
        /// TagName and TagID are set separately, so a record can hold a name that does not match
        /// its ID.
        /// </summary>
        private string _tagname;
        public string TagName
        {
            set
            {
                _tagname = value;
            }
            get
            {
                return _tagname;
            }
        }
        /// <summary>
        /// classname and catagoryname are text kept apart from the ClassID and catagoryid numbers;
        /// none of the four setters updates another, so names and numbers can drift apart unless
        /// the caller sets them together.
        /// </summary>
        private string _classname;
        public string classname
        {
            set
            {
                _classname = value;
            }
            get
            {
                return _classname;
            }
        }
        private int _isbest;
        public int isbest
        {
            set
            {
                _isbest = value;
            }
            get
            {
                return _isbest;
            }
        }
        private int _ischeck;
        public int IsCheck
        {
            set
            {
                _ischeck = value;
            }
            get
            {
                return _ischeck;
            }
        }
        private string _filepath;
        /// <summary>
        /// 文件路径
        /// </summary>
        public string filepath
        {
            set
            {
                _filepath = value;
            }
            get
            {
                return _filepath;
            }
        }
        /// <summary>
        /// Stored exactly as set; the class neither adds nor strips a leading dot nor changes case,
        /// so comparisons on it depend on how writers filled it.
        /// </summary>
        private string _fileext;
        /// <summary>
        /// 文件类型
        /// </summary>
        public string fileext
        {
            set
            {
                _fileext = value;
            }
            get
            {
                return _fileext;
            }
        }
        /// <summary>
        /// filesize is an int, so its upper limit is int.MaxValue (2147483647).
        /// </summary>
        private int _filesize;
        /// <summary>
        /// 文件大小
        /// </summary>
        public int filesize
        {
            // The setter accepts any int, negative values included.
            set
            {
                _filesize = value;
            }
            get
            {
                return _filesize;
            }
        }
        /// <summary>
        /// Width and height are held as strings, so parse them before any size arithmetic.
        /// </summary>
        private string _photo_width;
        /// <summary>
        /// 图片宽度
        /// </summary>
        public string photo_width
        {
            // No numeric check happens here, so int.Parse of "800" later gives 800, while "wide"
            // or "" throws FormatException and null throws ArgumentNullException.
            set
            {
                _photo_width = value;
            }
            get
            {
                return _photo_width;
            }
        }
        private string _photo_height;
        /// <summary>
        /// 图片高度
        /// </summary>
        public string photo_height
        {
            set
            {
                _photo_height = value;
            }
            get
            {
                return _photo_height;
            }
        }
        private string _catagoryname;
        /// <summary>
        /// 分类名称
        /// </summary>
        public string catagoryname
        {
            set
            {
                _catagoryname = value;
            }
            get
            {
                return _catagoryname;
            }
        }

        /// <summary>
        /// Only this field and the four after it have initializers. Source, ImgFile, sImgFile and
        /// SiteID start as empty strings, but the earlier strings start as null. Readers must
        /// handle both.
        /// </summary>
        private int _specialid = 0;


        /// <summary>
        /// 专题ID
        /// </summary>
        public int SpecialID
        {
            // The initializer of 0 equals the int default, so SpecialID reads 0 until set, like
            // every other int here.
            set { _specialid = value; }
            get { return _specialid; }
        }

        /// <summary>
        /// These setters still take null, so a field that starts as "" can read null after an
        /// assignment; only a fresh object is certain to hold "".
        /// </summary>
        private string _source = "";

        /// <summary>
        /// 文章来源
        /// </summary>
        public string Source
        {
            set { _source = value; }
            get { return _source; }
        }

        /// <summary>
        /// ImgFile and sImgFile are independent paths; nothing checks that both are set or that
        /// they belong together.
        /// </summary>
        private string _imgfile = "";

        /// <summary>
        /// 大图路径
        /// </summary>
        public string ImgFile
        {
            set { _imgfile = value; }
            get { return _imgfile; }
        }

        private string _simgfile = "";

        /// <summary>
        /// 小图路径
        /// </summary>
        public string sImgFile
        {
            set { _simgfile = value; }
            get { return _simgfile; }
        }

        /// <summary>
        /// SiteID is text, not a number, so site comparisons are string comparisons: "1" and "01"
        /// differ.
        /// </summary>
        private string _siteid = "";

        /// <summary>
        /// 站点Id
        /// </summary>
        public string SiteID
        {
            set { _siteid = value; }
            get { return _siteid; }
        }
    }
}
