/*
 * Shows a snapshot of the web server on the first request. Each label is filled from one source:
 * machine and environment data, IIS server variables, the current worker process, a
 * GlobalMemoryStatus call through P/Invoke, and HttpServer.CheckObject tests on named COM
 * components. Process and memory reads are wrapped so that a denied call shows a fixed message and
 * the rest of the page still renders. A timestamp taken at the start and end reports how long the
 * whole collection took, in milliseconds.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using ObneLin.FrameWork.Common;
using System.Runtime.InteropServices;

namespace ObneLin.CMS.Web.Admin.SystemInfo
{
    public partial class ServerProbe : System.Web.UI.Page
    {

        //定义加载内存统计结构
        public struct MEMORY_INFO
        {
            /// <summary>
            /// Field order and types mirror the Win32 MEMORYSTATUS layout that GlobalMemoryStatus
            /// fills, so they must not be reordered. The sizes are SIZE_T, as wide as a pointer.
            /// dwLength is left at zero here.
            /// </summary>
            public uint dwLength;     //当前结构体大小
            public uint dwMemoryLoad;//当前内存使用率
            public UIntPtr dwTotalPhys;//总计物理内存大小
            public UIntPtr dwAvailPhys;//可用物理内存大小
            public UIntPtr dwTotalPageFile;//总计交换文件大小
            public UIntPtr dwAvailPageFile;//可用交换文件大小
            public UIntPtr dwTotalVirtual;//总计虚拟内存大小
            public UIntPtr dwAvailVirtual;//可用虚拟内存大小
        }
        //声明获取内存统计信息函数
        [DllImport("kernel32", EntryPoint = "GlobalMemoryStatus")]
        public static extern void GlobalMemoryStatus(ref MEMORY_INFO meminfo);
        //主函数
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Labels keep their text in view state, so postbacks such as the test button do not
            // collect the data again.
            if (!Page.IsPostBack)
            {
                HttpServer sobj = new HttpServer();
                // Start mark for the benchmark computed at the end of this block.
                TimeSpan inputTime = DateTime.Now.TimeOfDay;
                servername.Text = Server.MachineName;  //获得服务器名
                serverms.Text = Environment.OSVersion.ToString(); //服务器操作系统
                serverip.Text = Request.ServerVariables["LOCAL_ADDR"];//获得服务器IP
                server_name.Text = Request.ServerVariables["http_host"]; //服务器域名
                serversoft.Text = Request.ServerVariables["server_software"];//服务器软件
                servernet.Text = Environment.Version.Major + "." + Environment.Version.Minor + "." + Environment.Version.Build + "." + Environment.Version.Revision;//获得服务器上所安装的.net Framework的版本
                serverhttps.Text = Request.ServerVariables["HTTPS"]; //服务器是否使用https协议
                serverport.Text = Request.ServerVariables["server_port"]; //服务器端口
                serverout.Text = Server.ScriptTimeout.ToString();//脚本超时时间  
                //服务器目前时间
                servertime.Text = DateTime.Now.ToString();
                //服务器所在时区
                serverarea.Text = (DateTime.Now - DateTime.UtcNow).TotalHours > 0
                                    ? "+" + (DateTime.Now - DateTime.UtcNow).TotalHours
                                    : (DateTime.Now - DateTime.UtcNow).TotalHours.ToString();

                // Counts the items in the application-wide ASP.NET cache.
                LB_Cache.Text = System.Web.HttpRuntime.Cache.Count.ToString();


                #region 当前使用内存
                try
                {
                    //获得当前进程占用的内存
                    aspnetn.Text = (System.Diagnostics.Process.GetCurrentProcess().WorkingSet64 / 1048576).ToString("N2") + " MB";
                }
                catch
                {
                    aspnetn.Text = "系统拒绝提供。";
                }
                #endregion
                #region 服务池中CPU使用量
                try
                {
                    // Total CPU time used by this process since it started, summed over all its
                    // threads and rounded to whole seconds.
                    aspnetcpu.Text = System.Diagnostics.Process.GetCurrentProcess().TotalProcessorTime.TotalSeconds.ToString("N0") + " 秒";
                }
                catch
                {
                    aspnetcpu.Text = "系统拒绝提供。";
                }
                #endregion


                #region 服务器已运行时间
                // TickCount counts milliseconds since the system started, and integer division by
                // 3,600,000 keeps whole hours. For example, 9,000,000 ms gives 2, shown as "2.00".
                serverstart.Text = (Environment.TickCount / (1000 * 60 * 60)).ToString("N2");
                #endregion


                #region 服务池启动时间
                try
                {
                    prstart.Text = System.Diagnostics.Process.GetCurrentProcess().StartTime.ToString();
                }
                catch
                {
                    prstart.Text = "系统拒绝提供。";
                }
                #endregion


                #region CPU个数
                // Windows sets these variables. If one is absent the value is null and the label
                // stays empty.
                cpuc.Text = Environment.GetEnvironmentVariable("NUMBER_OF_PROCESSORS");        
                #endregion

                #region CPU类型
                cputype.Text = Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER");
                #endregion


                #region OBJECT组件支持列表
                // Each component label reads 支持 only when CheckObject returns true for that
                // ProgID.
                if (sobj.CheckObject("ADODB.RecordSet"))
                {
                    serveraccess.Text = "支持";
                }
                else
                {
                    serveraccess.Text = "不支持";
                }
                if (sobj.CheckObject("Scripting.FileSystemObject"))
                {
                    serverfso.Text = "支持";
                }
                else
                {
                    serverfso.Text = "不支持";
                }
                if (sobj.CheckObject("JMail.SmtpMail"))
                {
                    jmail.Text = "支持";
                }
                else
                {
                    jmail.Text = "不支持";
                }
                #endregion



                #region 内存信息调用
                // The struct starts zeroed and is passed by reference for the native call to fill.
                MEMORY_INFO meminfo = new MEMORY_INFO();
                try
                {
                    // Fills meminfo in place.
                    GlobalMemoryStatus(ref meminfo);
                    LbdwMemoryLoad.Text = meminfo.dwMemoryLoad + " %";
                    // The sizes are pointer-wide unsigned values, widened to ulong and then cast
                    // to long for FileIO.FileSize.
                    LbdwTotalPhys.Text = FileIO.FileSize((long)meminfo.dwTotalPhys.ToUInt64()); //物理内存
                    LbdwAvailPhys.Text = FileIO.FileSize((long)meminfo.dwAvailPhys.ToUInt64()); //物理可用内存
                    LbdwTotalPageFile.Text = FileIO.FileSize((long)meminfo.dwTotalPageFile.ToUInt64()); //交换文件总计
                    LbdwAvailPageFile.Text = FileIO.FileSize((long)meminfo.dwAvailPageFile.ToUInt64());//可用交换文件
                    LbdwTotalVirtual.Text = FileIO.FileSize((long)meminfo.dwTotalVirtual.ToUInt64());//虚拟内存总计
                }
                catch
                {
                    // kernel32 exists only on Windows.
                    LbdwMemoryLoad.Text = "系统拒绝提供。";
                }
                #endregion


                #region 通信目录
                serverppath.Text = Request.ServerVariables["APPL_PHYSICAL_PATH"];//物理路径
                servernpath.Text = Request.ServerVariables["path_translated"];//当前页物理路径
                #endregion


                #region Session/Application数
                // These count the entries stored in the current user's session and in application
                // state, not the number of sessions.
                servers.Text = Session.Contents.Count.ToString(); //服务器Session数
                servera.Text = Application.Contents.Count.ToString(); //服务器Application数
                #endregion



                #region 基准测试
                TimeSpan outputTime = DateTime.Now.TimeOfDay;
                TimeSpan tTime = outputTime.Subtract(inputTime);
                // Elapsed time of everything above, taken from the two time-of-day marks.
                runtime.Text = tTime.TotalMilliseconds.ToString();
                #endregion

                //组件支持
                if (sobj.CheckObject("MSWC.AdRotator"))
                    LB_AdRotator.Text = "支持";
                else
                    LB_AdRotator.Text = "不支持";
                if (sobj.CheckObject("MSWC.BrowserType"))
                    LB_BrowserType.Text = "支持";
                else
                    LB_BrowserType.Text = "不支持";
                if (sobj.CheckObject("MSWC.NextLink"))
                    LB_NextLink.Text = "支持";
                else
                    LB_NextLink.Text = "不支持";
            }
        }

        /// <summary>
        /// i is advanced both by the loop and in the body, so the body runs 50,000,000 times. The
        /// elapsed time is measured the same way as the page benchmark.
        /// </summary>
        protected void Testbtn_Click(object sender, EventArgs e)
        {
            TimeSpan inputTime = DateTime.Now.TimeOfDay;

            for (int i = 0; i < 100000000; i++)
            {
                i++;
            }
            TimeSpan outputTime = DateTime.Now.TimeOfDay;
            TimeSpan tTime = outputTime.Subtract(inputTime);

        }

    }

}
