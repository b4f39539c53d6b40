/*
 * Holds one message or comment record: its id, the article it belongs to as a string, author name,
 * two times, text, state, audit data, grade, client IP and a type number. Each property is a plain
 * pass-through to its private field.
 */
using System;

namespace ObneLin.CMS.Model
{
    //留言评论
    public class mt_comment
    {
        private Int32 _id;
        public Int32 id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// articleid is a string, while the ID of mt_article is Int32, so matching the two needs a
        /// conversion.
        /// </summary>
        private string _articleid;
        public string articleid
        {
            get { return _articleid; }
            set { _articleid = value; }
        }

        private string _username;
        public string username
        {
            get { return _username; }
            set { _username = value; }
        }

        /// <summary>
        /// addtime and audittime are non-nullable DateTime, so an unset value reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _addtime;
        public DateTime addtime
        {
            get { return _addtime; }
            set { _addtime = value; }
        }

        private string _content;
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }

        /// <summary>
        /// state, auditid and commentgrade are strings with no allowed-value check, so any text is
        /// stored.
        /// </summary>
        private string _state;
        public string state
        {
            get { return _state; }
            set { _state = value; }
        }

        private DateTime _audittime;
        public DateTime audittime
        {
            get { return _audittime; }
            set { _audittime = value; }
        }

        private string _auditid;
        public string auditid
        {
            get { return _auditid; }
            set { _auditid = value; }
        }

        private string _commentgrade;
        public string commentgrade
        {
            get { return _commentgrade; }
            set { _commentgrade = value; }

        }
        private string _ipaddress;
        public string ipaddress
        {
            get { return _ipaddress; }
            set { _ipaddress = value; }
        }

        private Int32 _type;
        public Int32 type
        {
            get { return _type; }
            set { _type = value; }
        }
    }
}
