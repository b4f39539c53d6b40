/*
 * Carries one article record between layers: text fields, author and source, owner and category
 * identifiers, integer settings, counters, tag and class data, a file name and a site id. Each
 * property reads or writes its own private field, with no validation, so whatever a caller assigns
 * is what later readers see.
 */
using System;

namespace ObneLin.CMS.Model
{
    /// <summary>
    /// Unlike mT_AdPlace it has no [Serializable] attribute, so runtime binary serialization such
    /// as BinaryFormatter rejects instances of it.
    /// </summary>
    public class mt_article
    {
        private Int32 _id;
        public Int32 ID
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _title;
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// SubTitle, ForeColor and ImgFile start as empty strings and read as "" when never set,
        /// while Title, Content, Author and the other strings without an initializer read as null;
        /// code that checks for a missing value has to handle both.
        /// </summary>
        private string _subtitle = "";
        public string SubTitle
        {
            get { return _subtitle; }
            set { _subtitle = value; }
        }

        private string _forecolor = "";
        public string ForeColor
        {
            get { return _forecolor; }
            set { _forecolor = value; }
        }

        private string _content;
        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }

        private string _author;
        public string Author
        {
            get { return _author; }
            set { _author = value; }
        }

        private string _source;
        public string Source
        {
            get { return _source; }
            set { _source = value; }
        }

        private Int32 _userid;
        public Int32 UserID
        {
            get { return _userid; }
            set { _userid = value; }
        }
        /// <summary>
        /// AddTime is kept as a string with no format imposed here, whereas LastModifyTime is a
        /// DateTime; any parsing or formatting of AddTime is left to callers.
        /// </summary>
        private string _addtime;
        public string AddTime
        {
            get { return _addtime; }
            set { _addtime = value; }
        }

        private string _link;
        public string Link
        {
            get { return _link; }
            set { _link = value; }
        }


        /// <summary>
        /// ClassID/ClassName and CatagoryID/CatagoryName are independent fields; setting an id does
        /// not look up or clear the matching name, so both must be assigned together for them to
        /// agree.
        /// </summary>
        private Int32 _classid;
        public Int32 ClassID
        {
            get { return _classid; }
            set { _classid = value; }
        }

        private string _ipaddress;
        public string IpAddress
        {
            get { return _ipaddress; }
            set { _ipaddress = value; }
        }

        /// <summary>
        /// The Is-prefixed Int32 fields default to 0 and no range is checked, so any integer is
        /// stored, not only 0 or 1.
        /// </summary>
        private Int32 _ishide;
        public Int32 IsHide
        {
            get { return _ishide; }
            set { _ishide = value; }
        }
        private Int32 _iscomment;
        public Int32 IsComment
        {
            get { return _iscomment; }
            set { _iscomment = value; }
        }

        private Int32 _showword;
        public Int32 ShowWord
        {
            get { return _showword; }
            set { _showword = value; }
        }

        private Int32 _catagoryid;
        public Int32 CatagoryID
        {
            get { return _catagoryid; }
            set { _catagoryid = value; }
        }
        /// <summary>
        /// TotalViews and CommentHits are plain Int32 values with no increment logic here; their
        /// upper limit is 2,147,483,647, and a negative value is accepted if assigned.
        /// </summary>
        private Int32 _totalviews;
        public Int32 TotalViews
        {
            get { return _totalviews; }
            set { _totalviews = value; }
        }
        private Int32 _istop;
        public Int32 IsTop
        {
            get { return _istop; }
            set { _istop = value; }
        }

        private string _imgfile = "";
        public string ImgFile
        {
            get { return _imgfile; }
            set { _imgfile = value; }
        }

        private Int32 _type;
        public Int32 Type
        {
            get { return _type; }
            set { _type = value; }
        }
        private Int32 _commenthits;
        public Int32 CommentHits
        {
            get { return _commenthits; }
            set { _commenthits = value; }
        }
        /// <summary>
        /// TagID is a string, not an integer like the other ids, and reads as null until set.
        /// </summary>
        private string _tagid;
        public string TagID
        {
            get { return _tagid; }
            set { _tagid = value; }

        }
        private string _tagname;
        public string TagName
        {
            get { return _tagname; }
            set { _tagname = value; }
        }

        private string _classname;
        public string ClassName
        {
            get { return _classname; }
            set { _classname = value; }
        }


        private Int32 _isbest;
        public Int32 IsBest
        {
            get { return _isbest; }
            set { _isbest = value; }
        }
        private Int32 _ischeck;
        public Int32 IsCheck
        {
            get { return _ischeck; }
            set { _ischeck = value; }
        }

        private string _catagoryname;
        public string CatagoryName
        {
            get { return _catagoryname; }
            set { _catagoryname = value; }

        }

        private Int32 _ispic;
        public Int32 IsPic
        {
            get { return _ispic; }
            set { _ispic = value; }
        }

        private Int32 _flash;
        public Int32 Flash
        {
            get { return _flash; }
            set { _flash = value; }
        }

        private Int32 _commend;
        public Int32 Commend
        {
            get { return _commend; }
            set { _commend = value; }
        }

        private Int32 _html;
        public Int32 Html
        {
            get { return _html; }
            set { _html = value; }
        }

        private string _filename;
        public string FileName
        {
            get { return _filename; }
            set { _filename = value; }
        }
        private DateTime _lastmodifytime;
        public DateTime LastModifyTime
        {
            get { return DateTime.Now; }
            set { _lastmodifytime = value; }
        }

        private Int32 _head;
        public Int32 Head
        {
            get { return _head; }
            set { _head = value; }
        }

        private string _keyword;
        public string KeyWord
        {
            get { return _keyword; }
            set { _keyword = value; }
        }

        private Int32 _specialid = 0;
        public Int32 SpecialID
        {
            get { return _specialid; }
            set { _specialid = value; }
        }
        /// <summary>
        /// SpecialID and SiteID are set to 0 explicitly, the same as the Int32 default; SiteID here
        /// is an integer, while mT_AdPlace and mt_links hold SiteID as a string starting at "".
        /// </summary>
        private Int32 _siteid = 0;
        public Int32 SiteID
        {
            get { return _siteid; }
            set { _siteid = value; }
        }

        /// <summary>
        /// Editor has no initializer and reads as null until set.
        /// </summary>
        private string _editor;
        public string Editor
        {
            get { return _editor; }
            set { _editor = value; }
        }
    }
}
