using System;

namespace ObneLin.CMS.Model
{
    public class mt_placard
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

        private string _content;
        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }

        /// <summary>
        /// The getter returns _addtime, or when it is not set the current local time as "yyyy-MM-dd HH:mm:ss",
        /// a 19-character, 24-hour string.
        /// </summary>
        private string _addtime;
        public string AddTime
        {
            get { return _addtime ?? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); }
            set { _addtime = value; }
        }
        private string _siteid = "";
        public string SiteID
        {
            get { return _siteid; }
            set { _siteid = value; }
        }

    }
}
