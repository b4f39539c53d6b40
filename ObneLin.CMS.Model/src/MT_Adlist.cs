/*
 * Holds one advertisement record as a plain data carrier: each public property reads and writes
 * its own private backing field with no checks or conversion, so a value comes back exactly as it
 * was set. The nullable ints and the nullable start time let an unset column be held as null,
 * which is different from 0. By contrast, id and Type default to 0. SiteID starts as an empty
 * string rather than null. The Serializable attribute lets runtime serializers copy the private
 * fields.
 */
using System;

namespace ObneLin.CMS.Model
{
    /// <summary>
    /// 实体类MT_Adlist 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class MT_Adlist
    {
        /// <summary>
        /// The parameterless constructor leaves every field at its initializer: nullable members
        /// are null, id and Type are 0, and strings are null except SiteID.
        /// </summary>
        public MT_Adlist()
        { }
        #region Model
        private int _id;
        /// <summary>
        /// This field is nullable, so a missing board is held as null rather than 0, and readers of
        /// boardid must check HasValue before using Value.
        /// </summary>
        private int? _boardid;
        private string _title;
        private string _url;
        private string _picurl;
        private string _readme;
        private string _adcode;
        /// <summary>
        /// height, width and the two margins are all nullable, so a null means no size was given,
        /// which is not the same as 0.
        /// </summary>
        private int? _height;
        private int? _width;
        private int? _topmargin;
        private int? _sidemargin;
        /// <summary>
        /// This stays null until it is set; nothing here fills in the current time.
        /// </summary>
        private DateTime? _startime;
        /// <summary>
        /// Type is the only non-id integer here that is not nullable, so an unset Type reads as 0,
        /// not null.
        /// </summary>
        private int _type;
        /// <summary>
        /// isFlash and IsLock are int? rather than bool, so any integer passes through unchanged
        /// and callers decide what each value means.
        /// </summary>
        private int? _isflash;
        private int? _islock;
        /// <summary>
        /// The empty-string default means SiteID is not null on a new instance, but the setter
        /// still accepts null and stores it.
        /// </summary>
        private string _siteid="";
        /// <summary>
        /// id
        /// </summary>
        public int id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// boardid
        /// </summary>
        public int? boardid
        {
            set { _boardid = value; }
            get { return _boardid; }
        }
        /// <summary>
        /// title
        /// </summary>
        public string title
        {
            set { _title = value; }
            get { return _title; }
        }
        /// <summary>
        /// url
        /// </summary>
        public string url
        {
            set { _url = value; }
            get { return _url; }
        }
        /// <summary>
        /// picurl
        /// </summary>
        public string picurl
        {
            set { _picurl = value; }
            get { return _picurl; }
        }
        /// <summary>
        /// readme
        /// </summary>
        public string Readme
        {
            set { _readme = value; }
            get { return _readme; }
        }
        /// <summary>
        /// adcode
        /// </summary>
        public string AdCode
        {
            set { _adcode = value; }
            get { return _adcode; }
        }
        /// <summary>
        /// height
        /// </summary>
        public int? height
        {
            set { _height = value; }
            get { return _height; }
        }
        /// <summary>
        /// width
        /// </summary>
        public int? width
        {
            set { _width = value; }
            get { return _width; }
        }
        /// <summary>
        /// topmargin
        /// </summary>
        public int? topmargin
        {
            set { _topmargin = value; }
            get { return _topmargin; }
        }
        /// <summary>
        /// sidemargin
        /// </summary>
        public int? sidemargin
        {
            set { _sidemargin = value; }
            get { return _sidemargin; }
        }
        /// <summary>
        /// startime
        /// </summary>
        public DateTime? startime
        {
            set { _startime = value; }
            get { return _startime; }
        }
        /// <summary>
        /// type
        /// </summary>
        public int Type
        {
            set { _type = value; }
            get { return _type; }
        }
        /// <summary>
        /// isFlash
        /// </summary>
        public int? isFlash
        {
            set { _isflash = value; }
            get { return _isflash; }
        }
        /// <summary>
        /// IsLock
        /// </summary>
        public int? IsLock
        {
            set { _islock = value; }
            get { return _islock; }
        }
        /// <summary>
        /// 站点ID
        /// </summary>
        public string SiteID
        {
            set { _siteid = value; }
            get { return _siteid; }
        }
        #endregion Model
    }
}
