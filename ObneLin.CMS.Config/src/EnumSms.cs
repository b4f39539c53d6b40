/*
 * Holds two int enums for SMS work: message template kinds numbered 1 to 6, and a table of login
 * and send result codes.
 */
namespace ObneLin.CMS.Config
{
    /// <summary>
    /// In info, several names share one number: 1 (数据包正确, 接收成功), 11 (此用户未开通, 请联系集团系统管理开通), 12
    /// (你还未登录或者会话已过期, 再发送数据包) and 13 (请先登录, Login数据包格式错误). Casting such a number back cannot tell
    /// which name was meant, and ToString may return either one, so compare values by number, not
    /// by name text.
    /// </summary>
    public class EnumSms
    {
        /// <summary>
        /// Parameterless constructor that does nothing; the enums are used through the type name,
        /// e.g. EnumSms.SmsTemplantType.普通 is 6.
        /// </summary>
        public EnumSms() { }

        #region 类型定义
        /// <summary>短信信息模板类型</summary>
        public enum SmsTemplantType : int {
            /// <summary>确认短信</summary>
            确认短信 = 1,
            /// <summary>满房短信</summary>
            满房短信 = 2,
            /// <summary>紧急联系短信</summary>
            紧急联系短信 = 3,
            /// <summary>担保确认短信</summary>
            担保确认短信 = 4,
            /// <summary>担保取消短信</summary>
            担保取消短信 = 5,
            /// <summary>普通信息模板</summary>
            普通=6
        }

        /// <summary>调约信息返回代码、短信错误定义</summary>
        public enum info : int {
            /// <summary>登录成功</summary>
            登录成功 = 0,
            /// <summary>数据包正确</summary>
            数据包正确 = 1,
            /// <summary>接收成功，短信错误</summary>
            接收成功 = 1,
            /// <summary>用户不存在</summary>
            此用户不存在 = 2,
            /// <summary>用户密码错误</summary>
            用户密码错误 = 3,
            /// <summary>非法格式数据包</summary>
            非法格式数据包 = 4,
            /// <summary>非法目标号码-短信信息</summary>
            非法目标号码 = 5,
            /// <summary>连接超时</summary>
            连接超时 = 6,
            /// <summary>信息内容长度太长</summary>
            信息内容长度太长 = 7,
            /// <summary>非法发送方号码</summary>
            非法发送方号码 = 8,
            /// <summary>非法短信发送时间</summary>
            非法申请发送时间 = 9,
            /// <summary>非法业务类型</summary>
            非法短信业务类型 = 10,
            /// <summary>此用户未开通</summary>
            此用户未开通 = 11,
            /// <summary>集团系统管理员开通</summary>
            请联系集团系统管理开通 = 11,
            /// <summary>未登录或者会话已过期</summary>
            你还未登录或者会话已过期 = 12,
            /// <summary>请先登录</summary>
            请先登录 = 13,
            /// <summary>再发送数据包</summary>
            再发送数据包 = 12,
            /// <summary>登录数据包非法</summary>
            Login数据包格式错误 = 13,
            /// <summary>连接请求次数太多</summary>
            连接请求次数太多 = 14,
            /// <summary>短信发送量太大</summary>
            短信发送量太大 = 15,
        }
        #endregion
    }
}
