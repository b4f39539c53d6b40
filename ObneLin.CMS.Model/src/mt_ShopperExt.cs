/*
 * Stores the extended merchant profile attached to a member: user name, company and contact
 * details, text fields, counters and link identifiers. Every property is a direct pass-through to
 * a private field with no validation, so empty, null or negative values are accepted as given.
 */
using System;

namespace ObneLin.CMS.Model
{
    /// <summary>
    /// 会员-商户扩展信息类
    /// </summary>
    public class mt_ShopperExt
    {
        /// <summary>
        /// ExtID and the other Int32 fields read as 0 until assigned, and the string fields read as
        /// null, since none has an initializer.
        /// </summary>
        private Int32 _extid;
        public Int32 ExtID
        {
            get { return _extid; }
            set { _extid = value; }
        }

        private string _username;
        public string UserName
        {
            get { return _username; }
            set { _username = value; }
        }

        private Int32 _category;
        public Int32 Category
        {
            get { return _category; }
            set { _category = value; }
        }

        private string _companyname;
        public string CompanyName
        {
            get { return _companyname; }
            set { _companyname = value; }
        }

        private string _contactname;
        public string ContactName
        {
            get { return _contactname; }
            set { _contactname = value; }
        }

        private string _info;
        public string Info
        {
            get { return _info; }
            set { _info = value; }
        }

        private string _scope;
        public string Scope
        {
            get { return _scope; }
            set { _scope = value; }
        }

        private string _remarks;
        public string Remarks
        {
            get { return _remarks; }
            set { _remarks = value; }
        }

        /// <summary>
        /// The field is declared Int32 and the property int; both are System.Int32, so no
        /// conversion takes place.
        /// </summary>
        private Int32 _iscommend;
        public int IsCommend
        {
            get { return _iscommend; }
            set { _iscommend = value; }
        }

        private Int32 _hits;
        public Int32 Hits
        {
            get { return _hits; }
            set { _hits = value; }
        }

        private string _bus;
        public string Bus
        {
            get { return _bus; }
            set { _bus = value; }
        }

        private string _unionid;
        public string UnionID
        {
            get { return _unionid; }
            set { _unionid = value; }
        }

        /// <summary>
        /// ShopID is the only integer identifier besides ExtID; UserName and UnionID hold their
        /// values as strings.
        /// </summary>
        private Int32 _ShopID;
        public Int32 ShopID
        {
            get { return _ShopID; }
            set { _ShopID = value; }
        }
    }
}
