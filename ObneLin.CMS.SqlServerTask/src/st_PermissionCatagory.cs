/*
 * Reads and writes rows of the t_PermissionCatagory table through SqlHelper, using one connection
 * string read from the SQLConnString app setting. Add, Update and Delete run single statements,
 * and GetModel and GetList run queries and return the results. CategoryID values are written into
 * the SQL text as numbers, while Description is always sent as the @Description parameter.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ObneLin.CMS.Model;
using ObneLin.CMS.SqlServerTask;
using System.Configuration;

namespace ObneLin.CMS.SqlServerTask
{
    public class st_PermissionCatagory
    {
        /// <summary>
        /// Read once when the type is first used and shared by all instances; it is null if the
        /// setting is absent.
        /// </summary>
        public static readonly string sqlConnectionString = System.Configuration.ConfigurationManager.AppSettings["SQLConnString"];


        public st_PermissionCatagory()
        { }
        #region  成员方法

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(ObneLin.CMS.Model.mblog_PermissionCatagory model)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("insert into t_PermissionCatagory(");
            strSql.Append("CategoryID,Description");
            strSql.Append(")");
            strSql.Append(" values (");
            // A null Description is stored as an empty string rather than NULL.
            strSql.Append("" + model.CategoryID + ",");
            strSql.Append("@Description");
            strSql.Append(")");
            SqlParameter description = new SqlParameter("@Description", model.Description ?? "");
            // Callers receive a plain Exception carrying only the SqlException's message, not its
            // type or error numbers.
            try { SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), description); } catch (System.Data.SqlClient.SqlException E) { throw new Exception(E.Message); }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(ObneLin.CMS.Model.mblog_PermissionCatagory model)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("update t_PermissionCatagory set ");
            // CategoryID is set to the same value used in the WHERE clause, so Update never
            // changes a row's key; with no matching row, nothing changes and no error is raised.
            strSql.Append("CategoryID=" + model.CategoryID + ",");
            strSql.Append("Description=@Description");
            strSql.Append(" where CategoryID=" + model.CategoryID + "");
            SqlParameter description = new SqlParameter("@Description", model.Description ?? "");
            try { SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), description); } catch (System.Data.SqlClient.SqlException E) { throw new Exception(E.Message); }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int ID)
        {

            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("delete t_PermissionCatagory ");
            strSql.Append(" where CategoryID=" + ID + "");
            // Deleting an ID with no matching row affects zero rows and raises no error.
            try { SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString()); } catch (System.Data.SqlClient.SqlException E) { throw new Exception(E.Message); }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ObneLin.CMS.Model.mblog_PermissionCatagory GetModel(int ID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  ");
            strSql.Append(" * from t_PermissionCatagory ");
            strSql.Append(" where CategoryID=" + ID + "");
            ObneLin.CMS.Model.mblog_PermissionCatagory model = new ObneLin.CMS.Model.mblog_PermissionCatagory();
            // This call has no catch, so a SqlException reaches the caller unchanged.
            DataSet ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
            model.CategoryID = ID;

            if (ds.Tables[0].Rows.Count > 0)
            {
                // A DBNull column's ToString() gives "", so the parse is skipped and the ID preset
                // above is kept.
                if (ds.Tables[0].Rows[0]["CategoryID"].ToString() != "")
                {
                    model.CategoryID = int.Parse(ds.Tables[0].Rows[0]["CategoryID"].ToString());
                }
                // A NULL Description comes back as "".
                model.Description = ds.Tables[0].Rows[0]["Description"].ToString();

                return model;
            }
            else
            {
                // Callers must check for null when no row has this CategoryID.
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM t_PermissionCatagory ");
            // A whitespace-only filter returns every row; a null filter throws on Trim. Non-empty
            // text is added after WHERE exactly as given.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by CategoryID ");
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        #endregion  成员方法

    }
}
