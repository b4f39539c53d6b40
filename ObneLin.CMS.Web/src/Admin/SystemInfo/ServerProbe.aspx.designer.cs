namespace ObneLin.CMS.Web.Admin.SystemInfo
{
    public partial class ServerProbe
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::System.Web.UI.WebControls.Label servername;
        protected global::System.Web.UI.WebControls.Label serverms;
        protected global::System.Web.UI.WebControls.Label serverip;
        protected global::System.Web.UI.WebControls.Label server_name;
        protected global::System.Web.UI.WebControls.Label serversoft;
        protected global::System.Web.UI.WebControls.Label servernet;
        protected global::System.Web.UI.WebControls.Label serverhttps;
        protected global::System.Web.UI.WebControls.Label serverport;
        protected global::System.Web.UI.WebControls.Label serverout;
        protected global::System.Web.UI.WebControls.Label servertime;
        protected global::System.Web.UI.WebControls.Label aspnetn;
        protected global::System.Web.UI.WebControls.Label aspnetcpu;
        protected global::System.Web.UI.WebControls.Label LbdwMemoryLoad;
        protected global::System.Web.UI.WebControls.Label LbdwTotalPhys;
        protected global::System.Web.UI.WebControls.Label LbdwAvailPhys;
        protected global::System.Web.UI.WebControls.Label LbdwTotalPageFile;
        protected global::System.Web.UI.WebControls.Label LbdwAvailPageFile;
        protected global::System.Web.UI.WebControls.Label LbdwTotalVirtual;
        protected global::System.Web.UI.WebControls.Label serverstart;
        protected global::System.Web.UI.WebControls.Label prstart;
        protected global::System.Web.UI.WebControls.Label cpuc;
        protected global::System.Web.UI.WebControls.Label serverarea;
        protected global::System.Web.UI.WebControls.Label cputype;
        protected global::System.Web.UI.WebControls.Label servers;
        protected global::System.Web.UI.WebControls.Label servera;
        protected global::System.Web.UI.WebControls.Label LB_Cache;
        protected global::System.Web.UI.WebControls.Label runtime;
        protected global::System.Web.UI.WebControls.Label serverppath;
        protected global::System.Web.UI.WebControls.Label servernpath;
        protected global::System.Web.UI.WebControls.Label serveraccess;
        protected global::System.Web.UI.WebControls.Label serverfso;
        protected global::System.Web.UI.WebControls.Label jmail;
        protected global::System.Web.UI.WebControls.Label LB_AdRotator;
        protected global::System.Web.UI.WebControls.Label LB_BrowserType;
        protected global::System.Web.UI.WebControls.Label LB_NextLink;
    }
}
