/*
 * Reads and updates member rows in t_user: a login check by name and password, a profile update, a
 * password change and three lookups that all share GetModelBySql. Lookups map the first matching
 * row into an mt_User, reading NULL numbers as 0 and NULL dates as DateTime.MinValue through ToInt
 * and ToDate. Each call opens its own connection through SqlHelper.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ObneLin.CMS.Model;

namespace ObneLin.CMS.SqlServerTask
{
    /// <summary>
    /// 数据访问类:dbt_User (会员 t_user)
    /// </summary>
    public class dbt_User
    {
        public dbt_User()
        { }
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public static readonly string sqlConnectionString = System.Configuration.ConfigurationManager.AppSettings["SQLConnString"];

        /// <summary>
        /// 检查登陆是否成功
        /// </summary>
        public bool IsLogin(string UserName, string Pwd)
        {
            // Both values are trimmed before binding, so " alice " matches a stored "alice"; each
            // parameter is sized 50, so SqlClient sends at most 50 characters. UserName and Pwd
            // must not be null, since Trim is called on them.
            SqlParameter[] p = {
                new SqlParameter("@username", SqlDbType.NVarChar, 50),
                new SqlParameter("@password", SqlDbType.NVarChar, 50)
                              };
            p[0].Value = UserName.Trim();
            p[1].Value = Pwd.Trim();
            object obj = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, "select count(1) from t_user where UserName=@username and PassWord=@password", p);
            // count(1) always yields one row, so the scalar is a number; any count above zero,
            // duplicates included, counts as a successful login.
            return Convert.ToInt32(obj) > 0;
        }

        /// <summary>
        /// 更新会员资料
        /// </summary>
        public void Update(mt_User model)
        {
            // Writes only the contact, address and Status columns for the row with this UId; name,
            // password, points and the other columns stay as they are. Null strings are stored as
            // "" rather than NULL.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update t_user set ");
            strSql.Append("TrueName=@TrueName,Phone=@Phone,Email=@Email,Mobile=@Mobile,Fax=@Fax,QQ=@QQ,Address=@Address,");
            strSql.Append("District=@District,Conty=@Conty,City=@City,OtherAddress=@OtherAddress,Status=@Status");
            strSql.Append(" where UId=@UId");
            SqlParameter[] parameters = {
                new SqlParameter("@TrueName", model.TrueName ?? ""),
                new SqlParameter("@Phone", model.Phone ?? ""),
                new SqlParameter("@Email", model.Email ?? ""),
                new SqlParameter("@Mobile", model.Mobile ?? ""),
                new SqlParameter("@Fax", model.Fax ?? ""),
                new SqlParameter("@QQ", model.QQ ?? ""),
                new SqlParameter("@Address", model.Address ?? ""),
                new SqlParameter("@District", model.District),
                new SqlParameter("@Conty", model.Conty),
                new SqlParameter("@City", model.City),
                new SqlParameter("@OtherAddress", model.OtherAddress ?? ""),
                new SqlParameter("@Status", model.Status),
                new SqlParameter("@UId", model.UId)
                                        };
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        public void Update3(string PassWord, string UserName)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@PassWord", PassWord ?? ""),
                new SqlParameter("@UserName", UserName ?? "")
                                        };
            // Every row with this UserName gets the new password; a null name becomes "", so it
            // targets rows whose name is empty instead of matching none.
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, "update t_user set PassWord=@PassWord where UserName=@UserName", parameters);
        }

        /// <summary>
        /// 按用户名得到一个对象实体
        /// </summary>
        public mt_User GetModel(string UserName)
        {
            return GetModelBySql("select * from t_user where UserName=@p", new SqlParameter("@p", UserName ?? ""));
        }

        /// <summary>
        /// 按用户ID得到一个对象实体
        /// </summary>
        public mt_User GetModelById(int UId)
        {
            return GetModelBySql("select * from t_user where UId=@p", new SqlParameter("@p", UId));
        }

        /// <summary>
        /// 按商家ID(T_ShopperExt.ShopID)得到商家的会员实体
        /// </summary>
        public mt_User GetModelByShopId(int ShopId)
        {
            // Joins t_user to T_ShopperExt on UserName; if more than one row matches,
            // GetModelBySql keeps only the first.
            return GetModelBySql("select a.* from t_user a,T_ShopperExt b where a.UserName=b.UserName and b.ShopID=@p", new SqlParameter("@p", ShopId));
        }

        private mt_User GetModelBySql(string sql, SqlParameter p)
        {
            DataSet ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, sql, p);
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            DataRow dr = ds.Tables[0].Rows[0];
            mt_User model = new mt_User();
            model.UId = ToInt(dr["UId"]);
            model.UserName = dr["UserName"].ToString();
            model.PassWord = dr["PassWord"].ToString();
            model.Status = ToInt(dr["Status"]);
            model.UserType = ToInt(dr["UserType"]);
            model.Question = dr["Question"].ToString();
            model.Answer = dr["Answer"].ToString();
            model.PYM = dr["PYM"].ToString();
            model.EmailAuthState = ToInt(dr["EmailAuthState"]);
            model.EmailAuthKey = dr["EmailAuthKey"].ToString();
            model.RealNameAuthState = ToInt(dr["RealNameAuthState"]);
            model.Points = ToInt(dr["Points"]);
            // CreateDateTime, LastLoginTime and CardApplyDate go through ToDate, so a NULL date
            // reads as DateTime.MinValue.
            model.CreateDateTime = ToDate(dr["CreateDateTime"]);
            model.CardType = ToInt(dr["CardType"]);
            model.ECardCode = dr["ECardCode"].ToString();
            model.BCardCode = dr["BCardCode"].ToString();
            model.ECardPassWord = dr["ECardPassWord"].ToString();
            model.BCardPassWord = dr["BCardPassWord"].ToString();
            model.LoginType = ToInt(dr["LoginType"]);
            model.TrueName = dr["TrueName"].ToString();
            model.Phone = dr["Phone"].ToString();
            model.Email = dr["Email"].ToString();
            model.Mobile = dr["Mobile"].ToString();
            model.Fax = dr["Fax"].ToString();
            model.QQ = dr["QQ"].ToString();
            model.Address = dr["Address"].ToString();
            model.CardCode = dr["CardCode"].ToString();
            model.District = ToInt(dr["District"]);
            model.Conty = ToInt(dr["Conty"]);
            model.City = ToInt(dr["City"]);
            model.OtherAddress = dr["OtherAddress"].ToString();
            model.LastLoginTime = ToDate(dr["LastLoginTime"]);
            model.LoginTimes = ToInt(dr["LoginTimes"]);
            model.IfNeedCard = ToInt(dr["IfNeedCard"]);
            model.CardApplyDate = ToDate(dr["CardApplyDate"]);
            return model;
        }

        /// <summary>
        /// A NULL column gives "" and so 0, making NULL and a stored 0 look the same; non-numeric
        /// text throws FormatException. Unlike ST_Adlist.ToInt, which returns null, this one never
        /// yields null.
        /// </summary>
        private static int ToInt(object o)
        {
            return o.ToString() != "" ? int.Parse(o.ToString()) : 0;
        }

        /// <summary>
        /// The date is turned into text and parsed back under the current culture, so both steps
        /// use the same format; NULL becomes DateTime.MinValue, which callers can test for an unset
        /// date.
        /// </summary>
        private static DateTime ToDate(object o)
        {
            return o.ToString() != "" ? DateTime.Parse(o.ToString()) : DateTime.MinValue;
        }
    }
}
