/*
 * Reads and writes rows of the T_Links table in SQL Server, turning an mt_links model into insert
 * and update statements and returning query results as DataSets. Each method builds its SQL text
 * in a StringBuilder and passes it to SqlHelper with the static connection string, so no instance
 * state is kept and the methods can be called in any order. Text fields travel as SqlParameters,
 * while the numeric and flag fields and the row id are written straight into the statement text.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ObneLin.FrameWork;
using ObneLin.CMS.Model;

using ObneLin.CMS.IDbTask;
using System.Configuration;

namespace ObneLin.CMS.SqlServerTask
{
    /// <summary>
    /// 数据访问类:dbt_Links
    /// </summary>
    public class st_links
    {

        #region SQLServerHelper
        /// <summary>
        /// Read once from the SQLConnString app setting when the class is first used, and shared by
        /// every method and instance; a missing key leaves it null.
        /// </summary>
        public static readonly string sqlConnectionString = System.Configuration.ConfigurationManager.AppSettings["SQLConnString"];
        #endregion
        public st_links()
        { }
        #region BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(ObneLin.CMS.Model.mt_links model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into T_Links(");
            strSql.Append("title,url,logo,orderid,ispass,issys,username,siteid");
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append("@title,");
            strSql.Append("@url,");
            strSql.Append("@logo,");
            // orderid, ispass and issys are concatenated into the statement rather than bound, so
            // their ToString form becomes part of the SQL; an orderid of 5 adds "5," here.
            strSql.Append("" + model.orderid + ",");
            strSql.Append("" + model.ispass + ",");
            strSql.Append("" + model.issys + ",");
            strSql.Append("@username,");
            strSql.Append("@SiteID");
            strSql.Append(")");
            // A null string is sent as an empty string, so the insert never binds null to these
            // five columns; the object cast lets ?? pair SiteID, whatever its type, with the empty
            // string.
            SqlParameter[] parameters = {
                new SqlParameter("@title", (object)model.title ?? ""),
                new SqlParameter("@url", (object)model.url ?? ""),
                new SqlParameter("@logo", (object)model.logo ?? ""),
                new SqlParameter("@username", (object)model.username ?? ""),
                new SqlParameter("@SiteID", (object)model.SiteID ?? "")
            };
            // Any database error reaches the caller unchanged.
            try
            {
                SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
            }
            catch { throw; }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(ObneLin.CMS.Model.mt_links model)
        {
            StringBuilder strSql = new StringBuilder();
            // Only title, url, logo, orderid and ispass are rewritten; issys, username and siteid
            // keep their stored values.
            strSql.Append("update T_Links set ");
            strSql.Append("title=@title,");
            strSql.Append("url=@url,");
            strSql.Append("logo=@logo,");
            strSql.Append("orderid=" + model.orderid + ",");
            strSql.Append("ispass=" + model.ispass + "");
            // The row is chosen by model.id written into the text; when no row has that id,
            // nothing changes and no error is raised.
            strSql.Append(" where id=" + model.id + "");
            SqlParameter[] parameters = {
                new SqlParameter("@title", (object)model.title ?? ""),
                new SqlParameter("@url", (object)model.url ?? ""),
                new SqlParameter("@logo", (object)model.logo ?? "")
            };
            try
            {
                SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
            }
            catch { throw; }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int link_ID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete t_Links ");
            strSql.Append(" where id=" + link_ID);
            // Errors from the delete are caught and dropped, so the method returns normally even
            // when the statement fails.
            try
            {
                SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
            }
            catch { }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from T_Links ");
            // strWhere is appended after where exactly as given, so it must be valid condition
            // text; an empty or whitespace-only value returns the whole table, and a null value
            // throws on Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Rows come back in ascending orderid.
            strSql.Append(" order by orderid ");
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// Returns the first count rows by ascending orderid, with count bound as the TOP
        /// parameter; a null count is sent as an empty string.
        /// </summary>
        public DataSet GetList(string classid, string type, string count)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top (@count) * from t_links order by orderid ");
            SqlParameter[] parameters = {
                new SqlParameter("@count", count ?? "")
            };
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }

        #endregion
    }
}
