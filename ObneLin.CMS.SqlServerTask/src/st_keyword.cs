///
/// 关键词数据类。

using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Configuration;
using ObneLin.CMS.Model;

namespace ObneLin.CMS.SqlServerTask
{
    /// <summary>
    /// Runs insert, update, delete and select statements on table t_keyword through SqlHelper,
    /// using one connection string shared by every instance.
    /// </summary>
    public class st_keyword
    {
        /// <summary>
        /// 连接字符串
        /// </summary>
        public static readonly string sqlConnectionString = ConfigurationManager.AppSettings["SQLConnString"];
        #region  构造函数
        public st_keyword()
        {

        }
        #endregion  构造函数


        #region  常用方法

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="model"></param>
        public void Add(mt_keyword model)
        {
            // Only the KeyWord column is named, so the insert supplies no other column values.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into t_keyword(");
            strSql.Append("KeyWord");
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append("@KeyWord");
            strSql.Append(")");
            // A null KeyWord is sent as an empty string, because a parameter whose value is null
            // is treated as not supplied.
            SqlParameter[] parameters = {
                new SqlParameter("@KeyWord", (object)(model.KeyWord ?? string.Empty))
            };
            try
            {
                SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
            }
            catch
            {
                // The bare throw passes the original exception and stack trace to the caller
                // unchanged.
                throw;
            }
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="model"></param>
        public void Update(mt_keyword model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update t_keyword set ");
            strSql.Append("keyword=@KeyWord");
            // KeyId is written into the text as a number, so KeyId 5 gives "where keyID=5"; an id
            // with no matching row changes nothing.
            strSql.Append(" where keyID=" + model.KeyId);
            SqlParameter[] parameters = {
                new SqlParameter("@KeyWord", (object)(model.KeyWord ?? string.Empty))
            };
            try
            {
                SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
            }
            catch
            {
                throw;
            }

        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="keyID"></param>
        public void Delete(int keyID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete t_keyword ");
            // An id with no matching row deletes nothing and raises no error.
            strSql.Append(" where keyID=" + keyID.ToString());
            try
            {
                SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 获取关键词列表
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from t_keyword ");
            // strWhere must not be null because Trim is called on it; empty or whitespace text
            // returns every row, and other text is added as a raw SQL condition.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Highest KeyID first, so ids 1, 2 and 3 come back as 3, 2, 1.
            strSql.Append(" order by KeyID desc");
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        #endregion  常用方法



    }
}
