/*
 * Describes one film entry: title and body text, author, poster, post date, category and class,
 * integer settings, counters, tags, picture and link, file extension, size and readme, plus
 * director, starring and actor text. Apart from PostDate, whose getter falls back to the current
 * time, each property just reads or writes its private field.
 */
using System;

namespace ObneLin.CMS.Model
{
    //影视信息
    public class mt_movie
    {
        /// <summary>
        /// PostID, UserID, ClassID and CatagoryID are Int32 and read as 0 until assigned, so an
        /// unassigned id looks the same as an id of 0.
        /// </summary>
        private Int32 _postid;
        public Int32 PostID
        {
            get { return _postid; }
            set { _postid = value; }
        }

        private string _title;
        public string Title
        {
            get { return _title; }
            set { _title = value; }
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

        private Int32 _userid;
        public Int32 UserID
        {
            get { return _userid; }
            set { _userid = value; }
        }
        /// <summary>
        /// The getter returns the stored _postdate, or DateTime.Now.ToString() in the current
        /// culture when none was set.
        /// </summary>
        private string _postdate;
        public string PostDate
        {
            get { return _postdate ?? DateTime.Now.ToString(); }
            set { _postdate = value; }
        }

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
        /// IsHide and the other Is-prefixed Int32 fields default to 0 and accept any integer; no
        /// 0-or-1 check is made.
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

        private Int32 _catagoryid;
        public Int32 CatagoryID
        {
            get { return _catagoryid; }
            set { _catagoryid = value; }
        }
        /// <summary>
        /// TotalViews and CommentHits are plain Int32 values capped by the type at 2,147,483,647;
        /// nothing here increments them.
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

        /// <summary>
        /// Pic and Link are unchecked strings that read as null until set.
        /// </summary>
        private string _pic;
        public string Pic
        {
            get { return _pic; }
            set { _pic = value; }
        }

        private string _link;
        public string Link
        {
            get { return _link; }
            set { _link = value; }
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
        /// TagID and TagName are separate strings; setting one does not update the other.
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

        /// <summary>
        /// ClassName and CatagoryName are not derived from ClassID and CatagoryID, so a caller
        /// changing an id has to set the name too.
        /// </summary>
        private string _classname;
        public string ClassName
        {
            get { return _classname; }
            set { _classname = value; }
        }

        private string _catagoryname;
        public string CatagoryName
        {
            get { return _catagoryname; }
            set { _catagoryname = value; }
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

        private string _fileext;
        public string FileExt
        {
            get { return _fileext; }
            set { _fileext = value; }
        }

        /// <summary>
        /// FileSize is stored as text, so any numeric use requires parsing by the caller, which can
        /// fail on non-numeric values.
        /// </summary>
        private string _filesize;
        public string FileSize
        {
            get { return _filesize; }
            set { _filesize = value; }
        }

        private string _readme;
        public string ReadMe
        {
            get { return _readme; }
            set { _readme = value; }
        }

        /// <summary>
        /// Director, Starring and Actor are independent free-text strings with no list format or
        /// check applied here; each reads as null until set.
        /// </summary>
        private string _director;
        public string Director
        {
            get { return _director; }
            set { _director = value; }
        }
        private string _starring;
        public string Starring
        {
            get { return _starring; }
            set { _starring = value; }

        }
        private string _actor;
        public string Actor
        {
            get { return _actor; }
            set { _actor = value; }

        }

    }
}
