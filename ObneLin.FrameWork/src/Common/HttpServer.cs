/*
 * Reports whether a COM component can be created from its ProgID. An unknown ProgID gives a null
 * type, and any exception while creating the component gives false.
 */
using System;

namespace ObneLin.FrameWork.Common
{
    /// <summary>
    /// 服务器组件检测
    /// </summary>
    public class HttpServer
    {
        /// <summary>
        /// 按 ProgID 检测 COM 组件能否创建
        /// </summary>
        public bool CheckObject(string progId)
        {
            try
            {
                Type type = Type.GetTypeFromProgID(progId);
                return type != null && Activator.CreateInstance(type) != null;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
