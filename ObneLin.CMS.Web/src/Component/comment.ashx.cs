/*
 * HTTP handler that stores a visitor's comment on an article and replies with plain text. Only
 * act=addcomment does any work. The id must parse as an integer, the content is used as posted,
 * and the user name is set only for an authenticated user. The comment is saved with state "0",
 * type 1 and the client IP, and the article's comment count is then updated; if either call fails,
 * the reply becomes the error text. Except for the early return on a bad id, each request is
 * logged and answered with the result text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Xml.XPath;
using System.Text;
using System.Data.OleDb;
using System.Web.Services;
using System.Web.Services.Protocols;
using ObneLin.CMS.SqlServerTask;
using log4net;
namespace ObneLin.CMS.Web.Component

{
	/// <summary>
	/// comment 的摘要说明
	/// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
	public class comment : System.Web.IHttpHandler
	{
		/// <summary>
		/// These are per-instance fields. Because IsReusable returns false, ASP.NET does not reuse
		/// a handler instance, so this model is not shared between requests.
		/// </summary>
		st_Comment dal = new st_Comment();
        ObneLin.CMS.Model.mt_comment model = new ObneLin.CMS.Model.mt_comment();
        ILog logger = LogManager.GetLogger("loginfo");

        public void ProcessRequest(System.Web.HttpContext context)
        {
            context.Response.ContentType = "text/plain";
           
            string articleid = "";
            string username = "";
            string content="";
            // Stays empty, because nothing in this handler reads a grade from the request.
            string commentgrade="";
            string actusername="";
            StringBuilder txt=new StringBuilder();
            // Starts as the success message, so a request with a missing or unknown act still gets
            // this reply.
            string sResult = "你的评论已经成功提交！";
            if (context.Request["act"] != null)
            {

                string act = context.Request["act"].ToString();
                if (act == "addcomment")
                {
                    articleid = context.Request["id"].ToString();
                    int articleNo;
                    if (!int.TryParse(articleid, out articleNo))
                    {
                        context.Response.Write("你的评论没有成功，请稍候再试。");
                        return;
                    }
                    // Replaces articleid with the parsed number, so "007" is stored and counted as
                    // "7".
                    articleid = articleNo.ToString();
                    content = context.Request["content"].ToString();
                    // Anonymous commenters keep the empty actusername, so their comments are saved
                    // with no user name.
                    if (HttpContext.Current.User.Identity.IsAuthenticated)
                            {
                                actusername = HttpContext.Current.User.Identity.Name;
                            }
                    model.articleid=articleid;
                    model.username=actusername;
                    model.content=content;
                    model.commentgrade=commentgrade;
                    model.addtime=System.DateTime.Now.ToLocalTime();
                    model.audittime=System.DateTime.Now;                    
                    model.state="0";
                    model.type=1;
                     model.ipaddress=context.Request.UserHostAddress;
                     try
                     {

                         dal.Add(model);
                         //更新文章的评论数字
                         dal.UpdateCommentcount(articleid);
                     }
                     catch (Exception ee)
                     {
                         sResult = "你的评论没有成功，请稍候再试。";
                     }

                    }
            }
           
            logger.Info("act " + context.Request["act"] +"articleid"+articleid);
            context.Response.Write(sResult);


        }
		
        public bool IsReusable
		{
			get
			{
				return false;
			}
		}
	}
}
