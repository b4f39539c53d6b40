/*
 * Defines int codes for administrator levels, login outcomes and role kinds, each enum counting
 * from 0.
 */
namespace ObneLin.CMS.Config {
    /// <summary>
    /// Because each enum starts at 0, the default value of a field of these types is a real member:
    /// 集团管理员, ErrorTimeOut or Manager. In EnumLoginState, Succeed is 4 and sits between error
    /// codes, so a test such as value &gt; 0 does not mean success; compare with Succeed instead.
    /// </summary>
    public class EnumUser {
        #region 类型定义
        /// <summary>用户类型</summary>
        public enum EnumUserType : int {
            /// <summary>集团管理员</summary>
            集团管理员 = 0,
            /// <summary>省管理员</summary>
            省管理员,
            /// <summary>市管理员</summary>
            市管理员,
            /// <summary>酒店管理员</summary>
            酒店管理员,
        }

        /// <summary>登陆结果</summary>
        public enum EnumLoginState : int {
            /// <summary>登录超时</summary>
            ErrorTimeOut = 0,
            ///<summary>锁定</summary>
            ErrorLocked = 1,
            ///<summary>登录IP受限</summary>
            ErrorIPLimited = 2,
            ///<summary>权限不足</summary>
            ErrorNoAuthority = 3,
            ///<summary>登录成功</summary>
            Succeed = 4,
            ///<summary> 密码错误</summary>
            ErrorNameOrPwdError = 5,

        }

        /// <summary>角色类型</summary>
        public enum EnumRoleState : int {
            /// <summary>上级管理员</summary>
            Manager = 0,
            ///<summary>业务管理员</summary>
            Service = 1,
            ///<summary>呼叫系统管理员</summary>
            HelpDesk = 2,
            ///<summary>酒店订房管理员</summary>
            ebooking = 3,
        }
        #endregion

    }
}
