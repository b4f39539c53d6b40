/*
 * Holds one link entry: id, title, URL, logo, order number, two integer settings, owning user name
 * and site id, each exposed as a plain get/set property over a private field with no validation.
 */
using System;

namespace ObneLin.CMS.Model
{
    public class mt_links
    {
        private Int32 _id;
        public Int32 id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _title;
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }

        private string _url;
        public string url
        {
            get { return _url; }
            set { _url = value; }
        }

        private string _logo;
        public string logo
        {
            get { return _logo; }
            set { _logo = value; }
        }

        /// <summary>
        /// orderid is an Int32 defaulting to 0 and is not kept unique here; ties in ordering are
        /// left to callers.
        /// </summary>
        private Int32 _orderid;
        public Int32 orderid
        {
            get { return _orderid; }
            set { _orderid = value; }
        }

        private Int32 _ispass;
        public Int32 ispass
        {
            get { return _ispass; }
            set { _ispass = value; }
        }

        private Int32 _issys;
        public Int32 issys
        {
            get { return _issys; }
            set { _issys = value; }
        }
        private string _username;
        public string username
        {
            get { return _username; }
            set { _username = value; }
        }

        /// <summary>
        /// SiteID starts as "" while the other strings here start as null.
        /// </summary>
        private string _siteid = "";
        public string SiteID
        {
            get { return _siteid; }
            set { _siteid = value; }
        }

    }
}
