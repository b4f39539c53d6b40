using System;

namespace ObneLin.CMS.Model
{
    /// <summary>
    /// 文件或文件夹信息 (文件管理、模板管理列表项)
    /// </summary>
    public class FileFolderInfo
    {
        /// <summary>名称</summary>
        public string Name { get; set; }
        /// <summary>扩展名, 文件夹为空</summary>
        public string Ext { get; set; }
        /// <summary>完整物理路径</summary>
        public string FullName { get; set; }
        /// <summary>格式化后的大小, 文件夹为空</summary>
        public string FormatSize { get; set; }
        /// <summary>格式化后的修改时间</summary>
        public string FormatModifyDate { get; set; }
    }
}
