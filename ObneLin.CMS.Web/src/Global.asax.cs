/*
 * Application-wide hooks for the site. Startup turns on log4net from the configuration file and
 * stores the application's base path in Application["Path"]. Each request's query string is
 * scanned before any page runs, and a value holding a listed SQL word ends the request with a
 * message. Unhandled errors are logged and shown as an HTML page built from the innermost
 * exception, after which the error is cleared.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;

using ObneLin.FrameWork.Common;
using log4net.Config;
using log4net;
namespace ObneLin.CMS.Web
{
    public class Global : System.Web.HttpApplication
    {

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        public Global()
        {
            InitializeComponent();
        }

        protected void Application_Start(Object sender, EventArgs e)
        {
           
      
            XmlConfigurator.Configure();//启用日志
         

            // The root application path "/" becomes an empty string so that joining it with "/x"
            // gives "/x" rather than "//x". An application at "/cms" keeps "/cms".
            string basepath = System.Web.HttpContext.Current.Request.ApplicationPath;
            if (basepath == "/")
            {
                basepath = "";
            }
            Application["Path"] = basepath;



        }

        protected void Session_Start(Object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 获取整个请求的基本参数，并对含有非法字符的进行处理
        /// Application_BeginRequest中对请求中的查询字符串进行安全检测，
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Application_BeginRequest(Object sender, EventArgs e)
        {
            //这里不处理post的情况，post的情况另外一个页面一个页面的处理
            StartProcessRequest();
        }

        /// <summary>
        /// 采用多关键词搜索方式过滤字符串参数存在攻击字符串
        /// </summary> 
        private void StartProcessRequest()
        {
            string getkey = "";
            string errorUrl = "URL中含有非法参数，请检查!!!";
            try
            {

                //对当前请求中的参数进行过滤
                if (HttpContext.Current.Request.QueryString != null)
                {
                    // Each query-string value goes through ProcessSqlStr. On the first rejected
                    // value, the message is written and Response.End stops the request, so no page
                    // runs.
                    for (int i = 0; i < HttpContext.Current.Request.QueryString.Count; i++)
                    {
                        getkey = HttpContext.Current.Request.QueryString.Keys[i].ToString();
                        if (!ProcessSqlStr(HttpContext.Current.Request.QueryString[getkey]))
                        {
                            HttpContext.Current.Response.Write(errorUrl);
                            HttpContext.Current.Response.End();
                        }

                    }
                }
            }
            catch
            {
                // Response.End ends the request by throwing. Any exception from the scan also
                // lands here and ends the response.
                HttpContext.Current.Response.End();
            }
        }

        /// <summary>
        /// Returns false when the lowercased value contains any listed word, or when the check
        /// itself throws. Null, empty and unmatched values return true.
        /// </summary>
        private bool ProcessSqlStr(string Str)
        {
            bool ReturnValue = true;
            try
            {//排除and ¦exec ¦insert ¦select ¦delete ¦update ¦count ¦*  关键词
                if (!string.IsNullOrEmpty(Str))
                {
                    // Splitting on "¦" leaves the trailing space on every word but the last. So
                    // "Select name" matches "select " while "selection" does not, and "declare"
                    // matches anywhere.
                    string  ChkStr = "and ¦exec ¦insert ¦select ¦delete ¦update ¦count ¦* ¦chr ¦mid ¦master ¦truncate ¦char ¦declare";
                    foreach (string key in ChkStr.Split('¦'))
                    {
                        if (Str.ToLower().Contains(key))
                        {
                            ReturnValue = false;
                        }
                    }
                }
            }
            catch
            {
                ReturnValue = false;

            }
            return ReturnValue;
        }
        protected void Application_EndRequest(Object sender, EventArgs e)
        {

        }




        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {

        }

        protected void Application_Error(Object sender, EventArgs e)
        {

            //当出现错误的时候我们程序会自动跳到这里，从而得到类和方法名
            //在跳出的界面上我们会看到很多详细的信息
            //在这里我们可以根据出错的类和方法来进行调试，方便找到问题所在。

            ILog logger = LogManager.GetLogger("hdsinfo");

            try
            {
                // GetBaseException walks InnerException to the innermost exception, so the page
                // reports the original failure rather than the wrapper ASP.NET adds around page
                // errors.
                Exception objErr = Server.GetLastError().GetBaseException();
                string err = string.Empty;

                if (objErr != null)
                {
                    // Each part is HTML-encoded before it goes into the page and the log, so
                    // markup in a message shows as text.
                    err += "错误的信息:" + Server.HtmlEncode(objErr.Message) + "<br>";
                    err += "错误的堆栈:" + Server.HtmlEncode(objErr.StackTrace.ToString()) + "<br>";
                    err += "出错的方法名:" + Server.HtmlEncode(objErr.TargetSite.Name) + "<br>";
                    err += "出错的类名:" + Server.HtmlEncode(objErr.TargetSite.DeclaringType.FullName) + "<br>";


                    string errorInfo = @"<style type='text/css'>
        body {background:#FF9900;}
        a:link, a:visited {color:#fff;}
        #doc {padding:8em 0 2em;line-height:100%;}
        th {padding:0 50px 0 100px;width:80px;border-right:3px solid #7dc3f6;}
        td {padding:10px 30px;}
        ul, p {margin-top:10px;}
        ul {padding-left:2em;}
        ul li {list-style-type:disc;}
        p#btm {padding:50px 100px;text-align:right;}
    </style>

        <div id='doc'>
            <table>
                <tr>
                    <td>
                        <h2>
                            抱歉！在访问以下页面时可能发生了错误 </h2>
                        <p>
                            [message]
                        </p>
                        <p>
                        </p>
                    </td>
                </tr>
            </table>
        </div>";
                    // The "[message]" marker in the template is replaced by the collected details.
                    errorInfo = errorInfo.Replace("[message]", err);

                    logger.Info("global:" + err);

                    Response.Write(errorInfo);

                    
                }

                // Clearing the error stops ASP.NET from showing its own error page after this one.
                // If anything above throws, the empty catch skips this call.
                Server.ClearError();
            }
            catch
            {
            }

        }

        protected void Session_End(Object sender, EventArgs e)
        {

        }

        protected void Application_End(Object sender, EventArgs e)
        {

        }



        #region Web Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }


        #endregion
    }
}
