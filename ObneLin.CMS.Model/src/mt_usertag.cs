/*
 * Links a tag to a user with counters and state: tag ID and name, user ID and name, tag class,
 * popularity count, target type, voting state and last update time. Each property only reads or
 * writes its field, so no range is enforced on the coded ints.
 */
using System;

namespace ObneLin.CMS.Model
{
    /// <summary>
    /// 标签用户表
    /// </summary>
    public class mt_usertag
    {
        private int _tagid;
        /// <summary>
        /// 标签entitle
        /// </summary>
        public int TagId
        {
            set { _tagid = value; }
            get { return _tagid; }
        }
        private string _tagname;
        public string TagName
        {
            get { return _tagname; }
            set { _tagname = value; }
        }
        /// <summary>
        /// _userid is a long while mt_User.UId is an int; int converts to long implicitly, but
        /// casting back loses high bits for values above int.MaxValue.
        /// </summary>
        private long _userid;
        public long UserID
        {
            get { return _userid; }
            set { _userid = value; }
        }
        private string _username;
        public string UserName
        {
            get { return _username; }
            set { _username = value; }
        }
        private int _iclass;
        /// <summary>
        /// 标签类型1，人气标签；2，兴趣标签
        /// </summary>
        public int iClass
        {
            get { return _iclass; }
            set { _iclass = value; }
        }
        /// <summary>
        /// _inum is a plain int count; any increments happen outside this class and wrap past
        /// int.MaxValue in an unchecked context.
        /// </summary>
        private int _inum;
        /// <summary>
        /// 人气
        /// </summary>
        public int iNum
        {
            get { return _inum; }
            set { _inum = value; }
        }
        private int _itype;
        /// <summary>
        /// 投票用户标签的类型0、商品标签 1、专题标签
        /// </summary>
        public int iType
        {
            get { return _itype; }
            set { _itype = value; }
        }
        private int _istate;
        /// <summary>
        /// 用户标签状态(0,未投票过1,投过票)
        /// </summary>
        public int iState
        {
            get { return _istate; }
            set { _istate = value; }
        }
        /// <summary>
        /// _lastupdate begins at DateTime.MinValue and is not refreshed when the other properties
        /// change.
        /// </summary>
        private DateTime _lastupdate;
        public DateTime LastUpdate
        {
            set { _lastupdate = value; }
            get { return _lastupdate; }
        }
    }
}
