/*
 * A base ASP.NET page class: on every Load it reads the forms-authentication ticket of a signed-in
 * user and copies the user id and user name out of the ticket's pipe-separated user data. The
 * remaining values (URL, real name, role id, role type, page type, site path) are plain fields
 * behind get/set properties. Nothing in the shown code fills them, so callers or subclasses must
 * set them before reading them.
 */
namespace ObneLin.CMS.BLL.Page
{
    using System;
    using System.Security.Principal;
    using System.Web;
    using System.Web.UI;
    using System.Web.Security;

    public class FrontPage : System.Web.UI.Page
    {
        /// <summary>
        /// Backing fields are protected so subclasses can set them directly; only _uid and
        /// _username are filled automatically, in the Load handler.
        /// </summary>
        protected string _url;
        protected string _uid;
        protected string _username;
        protected string _truename;
        protected string _roleid;
        protected string _roletype;
        protected int _type;//0前台(没有浏览权限)1前台(有浏览权限)2后台用户
        protected string _sitepath;

        public FrontPage()
        {
            // Hooking Load in the constructor makes every derived page run the ticket parsing
            // without overriding OnLoad.
            this.Load += new EventHandler(BasePage_Load);
        }

        private void BasePage_Load(object sender, EventArgs e)
        {
            // For anonymous requests nothing is assigned, so UID and UserName stay null unless set
            // elsewhere.
            if (System.Web.HttpContext.Current.User.Identity.IsAuthenticated)
            {
                // The cast requires forms authentication; any other identity type makes it throw
                // InvalidCastException.
                FormsIdentity _formsIdentity = (FormsIdentity)HttpContext.Current.User.Identity;
                FormsAuthenticationTicket _ticket = _formsIdentity.Ticket;
                string _authcookie = _ticket.UserData;
                // User data must hold at least three fields: for "x|42|abc", _uid becomes "42" and
                // _username becomes "abc" (field 0 is ignored); fewer fields throw
                // IndexOutOfRangeException.
                string[] _s = _authcookie.Split('|');
                _username = _s[2];
                _uid = _s[1];
            }
        }
        /// <summary>
        /// 当前URL属性
        /// </summary>
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }
        /// <summary>
        /// 当前登陆人编号属性
        /// </summary>
        public string UID
        {
            get { return _uid; }
            set { _uid = value; }
        }
        /// <summary>
        /// 当前登陆人姓名属性
        /// </summary>
        public string UserName
        {
            get { return _username; }
            set { _username = value; }
        }
        /// <summary>
        /// 当前登陆人中文姓名属性
        /// </summary>
        public string TrueName
        {
            get { return _truename; }
            set { _truename = value; }
        }
        /// <summary>
        /// 当前登陆人角色ID构成
        /// </summary>
        public string RoleID
        {
            get { return _roleid; }
            set { _roleid = value; }
        }
        /// <summary>
        /// 当前登陆人角色类型构成
        /// </summary>
        public string RoleType
        {
            get { return _roletype; }
            set { _roletype = value; }
        }
        /// <summary>
        /// 当前页面权限	0前台(没有浏览权限)1前台(有浏览权限)2后台用户
        /// </summary>
        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// 站点目录路径
        /// </summary>
        public string SitePath
        {
            get { return _sitepath; }
            set { _sitepath = value; }
        }

        /// <summary>
        /// 设置Cookie
        /// </summary>
        /// <param name="isAlways">永久</param>
        public static void SetCookie(int userId, string userName, string roleid, bool isAlways)
        {
        }
    }


}
