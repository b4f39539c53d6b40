/*
 * Signs in either back-office administrators or front-site users by hashing the supplied password,
 * asking a data-access object whether that hash matches, and on success writing
 * forms-authentication cookies to the current HTTP response. Action and FrontAction follow the
 * same path but use different stores and models, and each reaches its own SetTicket overload.
 * SetCookie separately writes a long-lived "UserToken" cookie. Every method depends on
 * HttpContext.Current, so each must run inside a web request.
 */
using System;
using System.Web;

namespace ObneLin.CMS.User 
{	
	public class UserLogin
	{
        public UserLogin()
		{}

        #region 登录处理
        /// <summary>
        /// 执行登录
        /// </summary>
        /// <param name="username">用户名</param>
        /// <param name="pwd">密码</param>
        /// <returns>
        /// Succeed:登录成功,
        /// ErrorNameOrPwdError:登录失败
        /// </returns>
        public static ObneLin.CMS.Config.EnumUser.EnumLoginState Action(string username, string pwd)
        { 
            // IsLogin receives the hash, not the raw password. On a match, the administrator
            // record is loaded by name and becomes the ticket's user data.
            string md5Password = ObneLin.FrameWork.Common.Tools.md5(pwd);
            ObneLin.CMS.SqlServerTask.st_admin admin = new ObneLin.CMS.SqlServerTask.st_admin();
            ObneLin.CMS.Model.mt_admin Model = new ObneLin.CMS.Model.mt_admin();
            if (admin.IsLogin(username, md5Password))
            {
                Model = admin.GetModel(username);
                SetTicket(username, Model,true);
				return Config.EnumUser.EnumLoginState.Succeed;
            }
            else
				return Config.EnumUser.EnumLoginState.ErrorNameOrPwdError;
        }

        /// <summary>
        /// This is the front-site counterpart of Action. It checks the user table instead and
        /// reaches the mt_User overload of SetTicket.
        /// </summary>
        public static ObneLin.CMS.Config.EnumUser.EnumLoginState FrontAction(string username, string pwd)
        {
            string md5Password = ObneLin.FrameWork.Common.Tools.md5(pwd);
            ObneLin.CMS.SqlServerTask.dbt_User user = new ObneLin.CMS.SqlServerTask.dbt_User();
            ObneLin.CMS.Model.mt_User Model = new ObneLin.CMS.Model.mt_User();
            if (user.IsLogin(username, md5Password))
            {                
                Model = user.GetModel(username);
                SetTicket(username, Model, true);
				return Config.EnumUser.EnumLoginState.Succeed;
            }
            else
                return Config.EnumUser.EnumLoginState.ErrorNameOrPwdError;
        }

        /// <summary>
        /// 设置Cookie
        /// </summary>
        /// <param name="username"></param>
        /// <param name="Password"></param>
        public static void SetCookie(string username, string Password, ObneLin.CMS.Model.mt_admin model, string roleid)
        {
            ObneLin.CMS.SqlServerTask.st_RolePermissions dbPermissions = new ObneLin.CMS.SqlServerTask.st_RolePermissions();

            // The cookie carries plain subkeys plus an encrypted token built with the configured
            // user key and IV.
            HttpCookie cookie = new HttpCookie("UserToken");
            cookie["username"] = username;
            cookie["truename"] = HttpContext.Current.Server.UrlEncode(model.username);
            cookie["roleid"] = model.roleid.ToString();
            string x;
            // For username "admin" and roleid 3, this gives "1|admin||3|" followed by the current
            // time, with the third field left empty.
            x = "1|" + username + "||" + model.roleid.ToString() + "|" + DateTime.Now.ToString();
            cookie["token"] =ObneLin.FrameWork.Common.Tools.Encrypt(x, ObneLin.CMS.Config.SysConfig.UserKey, ObneLin.CMS.Config.SysConfig.UserIV);
            cookie["strSubMenuUrl"] = "";
            cookie.Domain = "";
            cookie.Path = "/";
            // The cookie stays on the client for twenty years.
            cookie.Expires = DateTime.Now.AddYears(20);
            HttpContext.Current.Response.AppendCookie(cookie);
        }

        /// <summary>
        /// Issues a persistent-capable forms ticket valid for one year from now, using the
        /// configured forms cookie path and name.
        /// </summary>
        private static void SetTicket(string name, ObneLin.CMS.Model.mt_admin model, bool isPersistent)
        {
            System.Web.Security.FormsAuthentication.SetAuthCookie(name, isPersistent);
            // For id 5, username "admin", UserType 2, roleid 3 and SiteID 1, the result is
            // "1|5|admin|2|3|1". The leading field is 1 here and 0 in the front-user overload.
            string userData = "1|" + model.id.ToString() + "|" + model.username.ToString() + "|";

            userData = userData + model.UserType  + "|" + model.roleid.ToString() + "|" + model.SiteID;
            System.Web.Security.FormsAuthenticationTicket ticket = new System.Web.Security.FormsAuthenticationTicket(1, name, DateTime.Now, DateTime.Now.AddYears(1), isPersistent, userData, System.Web.Security.FormsAuthentication.FormsCookiePath);

            // The ticket is encrypted, and the resulting cookie is added under FormsCookieName.
            string encryTicket = System.Web.Security.FormsAuthentication.Encrypt(ticket);
            HttpContext.Current.Response.Cookies.Add(new HttpCookie(System.Web.Security.FormsAuthentication.FormsCookieName, encryTicket));
        }

        /// <summary>
        /// Same steps as the administrator overload, with a shorter user-data layout.
        /// </summary>
        private static void SetTicket(string name, ObneLin.CMS.Model.mt_User model, bool isPersistent)
        {
            System.Web.Security.FormsAuthentication.SetAuthCookie(name, isPersistent);
            // For UId 7, UserName "guest" and UserType 0, the result is "0|7|guest|0|", which ends
            // in a trailing separator.
            string userData = "0|" + model.UId.ToString() + "|" + model.UserName.ToString() + "|";

            userData = userData + model.UserType + "|";
            System.Web.Security.FormsAuthenticationTicket ticket = new System.Web.Security.FormsAuthenticationTicket(1, name, DateTime.Now, DateTime.Now.AddYears(1), isPersistent, userData, System.Web.Security.FormsAuthentication.FormsCookiePath);

            string encryTicket = System.Web.Security.FormsAuthentication.Encrypt(ticket);
            HttpContext.Current.Response.Cookies.Add(new HttpCookie(System.Web.Security.FormsAuthentication.FormsCookieName, encryTicket));
        }
        #endregion


	}
}
