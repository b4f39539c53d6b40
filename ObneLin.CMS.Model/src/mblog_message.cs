/*
 * Carries one internal message as a plain mutable object: ID, two user names (username and
 * tousername), title, body, add time, IP string, an attachment string and two integer flags. Every
 * property reads and writes its backing field directly with no checks. Unset strings stay null,
 * unset ints stay zero and addtime stays DateTime.MinValue until a caller fills them.
 */
using System;

namespace ObneLin.CMS.Model
{
    /// <summary>
    /// 站内短信
    /// </summary>
    public class mblog_message
    {
        /// <summary>
        /// messageid stays zero on a new object, because nothing in this class assigns an identity.
        /// </summary>
        private int _messageid;
        public int messageid
        {
            set
            {
                _messageid = value;
            }
            get
            {
                return _messageid;
            }
        }
        private string _username;
        public string username
        {
            set
            {
                _username = value;
            }
            get
            {
                return _username;
            }
        }
        private string _title;
        public string title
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
        public string content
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
        private DateTime _addtime;
        public DateTime addtime
        {
            set
            {
                _addtime = value;
            }
            get
            {
                return _addtime;
            }
        }
        /// <summary>
        /// tousername is a separate string from username; the class neither compares nor links the
        /// two, so both may hold the same name or be null.
        /// </summary>
        private string _tousername;
        public string tousername
        {
            set
            {
                _tousername = value;
            }
            get
            {
                return _tousername;
            }
        }

        private string _addip;
        /// <summary>
        /// 添加IP地址
        /// </summary>
        public string addip
        {
            set
            {
                _addip = value;
            }
            get
            {
                return _addip;
            }
        }
        /// <summary>
        /// issave is an int, not a bool, so any integer can be stored here; the class gives no
        /// value a special meaning, and a new message holds zero.
        /// </summary>
        private int _issave;
        /// <summary>
        /// 是否保持到收件箱
        /// </summary>
        public int issave
        {
            set
            {
                _issave = value;
            }
            get
            {
                return _issave;
            }
        }
        private string _upfile;
        /// <summary>
        /// 上传附件
        /// </summary>
        public string upfile
        {
            set
            {
                _upfile = value;
            }
            get
            {
                return _upfile;
            }
        }
        /// <summary>
        /// ishide, like issave, is an unchecked int that starts at zero.
        /// </summary>
        private int _ishide;
        /// <summary>
        /// 是否隐藏
        /// </summary>
        public int ishide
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

    }
}
