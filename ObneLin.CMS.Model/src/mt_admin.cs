/*
 * Carries one administrator account record: login name, password value, last login address and
 * time, login count, role, real name, user type, department and site. Every property reads and
 * writes its own private field with no checks, so any value assigned is returned as is.
 */
using System;

namespace ObneLin.CMS.Model
{
    /// <summary>
    /// mt_Admin:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class mt_admin	
    {
        public mt_admin()
		{}
		#region Model
        private int _id;
        private string _username;
        private string _password;
        private string _lastloginip;
        /// <summary>
        /// This field is not nullable, so an account whose last login time was never assigned reads
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _lastlogintime;
        /// <summary>
        /// logintimes starts at 0, and no member here increments it.
        /// </summary>
        private int _logintimes;
        private int _roleid;
        private string _truename;
        private int _usertype;
        private string _depart;
        /// <summary>
        /// SiteID starts as an empty string, not null, on a new instance.
        /// </summary>
        private string _siteid = "";
        public int id
        {
            set{ _id=value;}
            get{return _id;}
        }
        public string username
        {
            set{ _username=value;}
            get{return _username;}
        }
        public string password
        {
            set{ _password=value;}
            get{return _password;}
        }
        public string lastloginip
        {
            set{ _lastloginip=value;}
            get{return _lastloginip;}
        }
        public DateTime lastlogintime
        {
            set{ _lastlogintime=value;}
            get{return _lastlogintime;}
        }
        public int logintimes
        {
            set{ _logintimes=value;}
            get{return _logintimes;}
        }
        public int roleid
        {
            set{ _roleid=value;}
            get{return _roleid;}
        }
        public string TrueName
        {
            set{ _truename=value;}
            get{return _truename;}
        }
        public int UserType
        {
            set{ _usertype=value;}
            get{return _usertype;}
        }
        public string depart
        {
            set{ _depart=value;}
            get{return _depart;}
        }
        public string SiteID
        {
            set{ _siteid=value;}
            get{return _siteid;}
        }
		#endregion Model
    }
}
