/*
 * TemplatePath returns an empty string on every call; no path is computed.
 */
namespace ObneLin.CMS.Template
{
    public class Path
    {
        /// <summary>
        /// 获取模板存放路径
        /// </summary>
        /// <returns></returns>
        public static string TemplatePath()
        {
            string rel = "";
            return rel;
        }

    }
}
