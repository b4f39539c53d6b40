/*
 * Logs the user out: ends forms authentication and the session, expires the txblogusername cookie,
 * then redirects to the referrer's path and query, or the site root.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

namespace WebUI
{
    public partial class logout : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            FormsAuthentication.SignOut();//清除身份验证Cookies
            Session.Clear();
            Session.Abandon();
            // Remove drops the outgoing cookie; the indexer then re-adds it with a past expiry so
            // the browser deletes its copy.
            Response.Cookies.Remove("txblogusername");
            // 设置Cookie失效
            Response.Cookies["txblogusername"].Expires = DateTime.Now.AddSeconds(-1);
            Response.Clear();
            Response.Redirect(Request.UrlReferrer != null ? Request.UrlReferrer.PathAndQuery : "~/");//删除表示验证的Cookies后重定向到来源页面
            Response.End();//后续代码不执行
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
    }
}
