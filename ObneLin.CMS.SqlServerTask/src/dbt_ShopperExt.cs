/*
 * Reads and writes rows of the T_ShopperExt table through SqlHelper, always using the connection
 * string taken from the SQLConnString app setting. Add and Update take a whole mt_ShopperExt
 * model. Update, Delete and GetModel find rows by UserName, while Updateshop and GetModelByShopId
 * find them by ShopID. Text fields are bound as SqlParameters, with null sent as an empty string.
 * The numeric fields Category, IsCommend, Hits and ShopID are written straight into the SQL text.
 * GetModel and GetModelByShopId map the first returned row into a new model, and GetList returns
 * raw rows for a filter the caller supplies.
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
    /// <summary>
    /// 数据访问类:dbt_ShopperExt
    /// </summary>
    public class dbt_ShopperExt
    {
        /// <summary>
        /// The class holds no instance state. Every method builds its own command and runs it
        /// through SqlHelper with the shared static connection string.
        /// </summary>
        public dbt_ShopperExt()
        { }
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public static readonly string sqlConnectionString = System.Configuration.ConfigurationManager.AppSettings["SQLConnString"];
        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(ObneLin.CMS.Model.mt_ShopperExt model)
        {
            // The statement is built as one batch: the INSERT followed by "select @@IDENTITY". A
            // single ExecuteScalar call therefore both inserts the row and returns the identity
            // value generated for it.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into T_ShopperExt(");
            strSql.Append("UserName,Category,CompanyName,ContactName,Info,Scope,Remarks,IsCommend,Hits,Bus,UnionID,ShopID");
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append("@UserName,");
            // Category, IsCommend, Hits and ShopID are numeric model fields, so their ToString
            // text goes directly into the VALUES list instead of being bound. For example,
            // Category 3 produces "3," in the SQL.
            strSql.Append("" + model.Category + ",");
            strSql.Append("@CompanyName,");
            strSql.Append("@ContactName,");
            strSql.Append("@Info,");
            strSql.Append("@Scope,");
            strSql.Append("@Remarks,");
            strSql.Append("" + model.IsCommend + ",");
            strSql.Append("" + model.Hits + ",");
            strSql.Append("@Bus,");
            strSql.Append("@UnionID,");
            strSql.Append("" + model.ShopID + "");
            strSql.Append(")");
            // @@IDENTITY gives the last identity value created in the current session.
            // ExecuteScalar returns it as the first column of the first row.
            strSql.Append(";select @@IDENTITY");
            // Each null string property becomes an empty string here, so these text columns
            // receive "" rather than NULL when a model field is null.
            SqlParameter[] parameters = {
                new SqlParameter("@UserName", model.UserName ?? ""),
                new SqlParameter("@CompanyName", model.CompanyName ?? ""),
                new SqlParameter("@ContactName", model.ContactName ?? ""),
                new SqlParameter("@Info", model.Info ?? ""),
                new SqlParameter("@Scope", model.Scope ?? ""),
                new SqlParameter("@Remarks", model.Remarks ?? ""),
                new SqlParameter("@Bus", model.Bus ?? ""),
                new SqlParameter("@UnionID", model.UnionID ?? "")
                     };
            object obj = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
            // If the scalar comes back null, the method returns 1. Otherwise the identity value,
            // for example 57, is converted and returned as the int 57.
            if (obj == null)
            {
                return 1;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(ObneLin.CMS.Model.mt_ShopperExt model)
        {
            // Rewrites every column except ExtID on each row whose UserName matches. UserName is
            // set to the same value it is matched on, so this method cannot change a shopper's
            // UserName.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_ShopperExt set ");
            strSql.Append("UserName=@UserName,");
            strSql.Append("Category=" + model.Category + ",");
            strSql.Append("CompanyName=@CompanyName,");
            strSql.Append("ContactName=@ContactName,");
            strSql.Append("Info=@Info,");
            strSql.Append("Scope=@Scope,");
            strSql.Append("Remarks=@Remarks,");
            strSql.Append("IsCommend=" + model.IsCommend + ",");
            strSql.Append("Hits=" + model.Hits + ",");
            strSql.Append("Bus=@Bus,");
            strSql.Append("UnionID=@UnionID,");
            strSql.Append("ShopID=" + model.ShopID + "");
            // The same @UserName parameter serves as both the new value and the key. Every row
            // with that UserName is updated, not just one.
            strSql.Append(" where UserName=@UserName ");
            SqlParameter[] parameters = {
                new SqlParameter("@UserName", model.UserName ?? ""),
                new SqlParameter("@CompanyName", model.CompanyName ?? ""),
                new SqlParameter("@ContactName", model.ContactName ?? ""),
                new SqlParameter("@Info", model.Info ?? ""),
                new SqlParameter("@Scope", model.Scope ?? ""),
                new SqlParameter("@Remarks", model.Remarks ?? ""),
                new SqlParameter("@Bus", model.Bus ?? ""),
                new SqlParameter("@UnionID", model.UnionID ?? "")
                     };
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// 更新一条数据生产商
        /// </summary>
        public void Updateshop(ObneLin.CMS.Model.mt_ShopperExt model)
        {
            // Updates only Category, CompanyName, ContactName, Info, Scope and Remarks, matching
            // rows by ShopID. UserName, IsCommend, Hits, Bus and UnionID are left as they are.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_ShopperExt set ");
            strSql.Append("Category=" + model.Category + ",");
            strSql.Append("CompanyName=@CompanyName,");
            strSql.Append("ContactName=@ContactName,");
            strSql.Append("Info=@Info,");
            strSql.Append("Scope=@Scope,");
            strSql.Append("Remarks=@Remarks");
            // ShopID is an integer written directly into the WHERE text, and every row carrying
            // that ShopID is changed.
            strSql.Append(" where ShopID=" + model.ShopID + " ");
            SqlParameter[] parameters = {
                new SqlParameter("@CompanyName", model.CompanyName ?? ""),
                new SqlParameter("@ContactName", model.ContactName ?? ""),
                new SqlParameter("@Info", model.Info ?? ""),
                new SqlParameter("@Scope", model.Scope ?? ""),
                new SqlParameter("@Remarks", model.Remarks ?? "")
                     };
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(string UserName)
        {

            // Removes every T_ShopperExt row with the given UserName. A null name is sent as an
            // empty string, which matches only rows whose UserName is empty.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete T_ShopperExt ");
            strSql.Append(" where UserName=@UserName ");
            SqlParameter[] parameters = {
                new SqlParameter("@UserName", UserName ?? "")
                     };
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ObneLin.CMS.Model.mt_ShopperExt GetModel(string UserName)
        {

            // Selects the thirteen columns for the given UserName. If several rows match, only the
            // first row of the result is mapped.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ExtID,UserName,Category,CompanyName,ContactName,Info,Scope,Remarks,IsCommend,Hits,Bus,UnionID,ShopID ");
            strSql.Append(" from T_ShopperExt ");
            strSql.Append(" where UserName=@UserName");
            SqlParameter[] parameters = {
                new SqlParameter("@UserName", UserName ?? "")
                     };
            // The model is created before the query runs but is returned only when a row exists.
            // With no matching row the method returns null.
            ObneLin.CMS.Model.mt_ShopperExt model = new ObneLin.CMS.Model.mt_ShopperExt();
            DataSet ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A DBNull column becomes "" through ToString. Numeric fields are therefore parsed
                // only when non-empty and otherwise keep the value the new model started with.
                if (ds.Tables[0].Rows[0]["ExtID"].ToString() != "")
                {
                    model.ExtID = int.Parse(ds.Tables[0].Rows[0]["ExtID"].ToString());
                }
                // String columns are copied with ToString, so a database NULL reaches the model as
                // an empty string, not null.
                model.UserName = ds.Tables[0].Rows[0]["UserName"].ToString();
                if (ds.Tables[0].Rows[0]["Category"].ToString() != "")
                {
                    model.Category = int.Parse(ds.Tables[0].Rows[0]["Category"].ToString());
                }
                model.CompanyName = ds.Tables[0].Rows[0]["CompanyName"].ToString();
                model.ContactName = ds.Tables[0].Rows[0]["ContactName"].ToString();
                model.Info = ds.Tables[0].Rows[0]["Info"].ToString();
                model.Scope = ds.Tables[0].Rows[0]["Scope"].ToString();
                model.Remarks = ds.Tables[0].Rows[0]["Remarks"].ToString();
                if (ds.Tables[0].Rows[0]["IsCommend"].ToString() != "")
                {
                    model.IsCommend = int.Parse(ds.Tables[0].Rows[0]["IsCommend"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Hits"].ToString() != "")
                {
                    model.Hits = int.Parse(ds.Tables[0].Rows[0]["Hits"].ToString());
                }
                model.Bus = ds.Tables[0].Rows[0]["Bus"].ToString();
                model.UnionID = ds.Tables[0].Rows[0]["UnionID"].ToString();
                if (ds.Tables[0].Rows[0]["ShopID"].ToString() != "")
                {
                    model.ShopID = int.Parse(ds.Tables[0].Rows[0]["ShopID"].ToString());
                }
                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ObneLin.CMS.Model.mt_ShopperExt GetModelByShopId(string ShopId)
        {

            // Uses the same mapping as GetModel but is keyed by ShopID. The ShopId string is bound
            // as a parameter without being parsed here, so comparing it with the ShopID column is
            // left to the database.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ExtID,UserName,Category,CompanyName,ContactName,Info,Scope,Remarks,IsCommend,Hits,Bus,UnionID,ShopID ");
            strSql.Append(" from T_ShopperExt ");
            strSql.Append(" where ShopID=@ShopID");
            SqlParameter[] parameters = {
                new SqlParameter("@ShopID", ShopId ?? "")
                     };
            ObneLin.CMS.Model.mt_ShopperExt model = new ObneLin.CMS.Model.mt_ShopperExt();
            DataSet ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
            // Returns null when no row has this ShopID. When several rows match, only the first is
            // used.
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["ExtID"].ToString() != "")
                {
                    model.ExtID = int.Parse(ds.Tables[0].Rows[0]["ExtID"].ToString());
                }
                model.UserName = ds.Tables[0].Rows[0]["UserName"].ToString();
                if (ds.Tables[0].Rows[0]["Category"].ToString() != "")
                {
                    model.Category = int.Parse(ds.Tables[0].Rows[0]["Category"].ToString());
                }
                model.CompanyName = ds.Tables[0].Rows[0]["CompanyName"].ToString();
                model.ContactName = ds.Tables[0].Rows[0]["ContactName"].ToString();
                model.Info = ds.Tables[0].Rows[0]["Info"].ToString();
                model.Scope = ds.Tables[0].Rows[0]["Scope"].ToString();
                model.Remarks = ds.Tables[0].Rows[0]["Remarks"].ToString();
                if (ds.Tables[0].Rows[0]["IsCommend"].ToString() != "")
                {
                    model.IsCommend = int.Parse(ds.Tables[0].Rows[0]["IsCommend"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Hits"].ToString() != "")
                {
                    model.Hits = int.Parse(ds.Tables[0].Rows[0]["Hits"].ToString());
                }
                model.Bus = ds.Tables[0].Rows[0]["Bus"].ToString();
                model.UnionID = ds.Tables[0].Rows[0]["UnionID"].ToString();
                if (ds.Tables[0].Rows[0]["ShopID"].ToString() != "")
                {
                    model.ShopID = int.Parse(ds.Tables[0].Rows[0]["ShopID"].ToString());
                }
                return model;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // strWhere is appended after " where " as raw SQL text. For example, "Category=2"
            // gives "... FROM T_ShopperExt  where Category=2". A blank or whitespace-only filter
            // returns every row, and a null filter throws a NullReferenceException at Trim.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ExtID,UserName,Category,CompanyName,ContactName,Info,Scope,Remarks,IsCommend,Hits,Bus,UnionID,ShopID ");
            strSql.Append(" FROM T_ShopperExt ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        #endregion  BasicMethod
    }
}
