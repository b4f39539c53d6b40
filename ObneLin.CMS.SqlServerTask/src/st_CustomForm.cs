/*
 * Manages T_CustomForm rows (ID, FormName, TableName, Description, Template, Status) through
 * SqlHelper with the SQLConnString connection string. Add and Update build their column lists from
 * the model fields that are not null. Text fields are bound as parameters, while Status and ID are
 * written into the SQL text. Update sets Description, Template and Status to NULL when their model
 * fields are null, but leaves FormName and TableName unchanged when those are null. DeleteList
 * turns a comma-separated id string into one parameter per id. GetModel maps a single row into a
 * model, and the two GetList overloads return rows for a filter and order the caller supplies.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using ObneLin.CMS.Model;
using ObneLin.CMS.SqlServerTask;
using System.Configuration;


namespace ObneLin.CMS.SqlServerTask
{
    /// <summary>
    /// 数据访问类:st_CustomForm
    /// </summary>
    public class st_CustomForm
    {
        public st_CustomForm()
        { }
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public static readonly string sqlConnectionString = System.Configuration.ConfigurationManager.AppSettings["SQLConnString"];
        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int ID)
        {
            // ID is an int written directly into the SQL. A count above zero returns true, and a
            // null or DBNull scalar counts as zero.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from T_CustomForm");
            strSql.Append(" where ID=" + ID + " ");
            object obj = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString());
            int cmdresult;
            if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
            {
                cmdresult = 0;
            }
            else
            {
                cmdresult = int.Parse(obj.ToString());
            }
            if (cmdresult == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(ObneLin.CMS.Model.mt_CustomForm model)
        {
            // Column names collect in strSql1 and the matching values in strSql2, each followed by
            // a comma, so the two lists stay aligned position by position.
            StringBuilder strSql = new StringBuilder();
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            List<SqlParameter> parameters = new List<SqlParameter>();
            object obj;

            if (model.FormName != null)
            {
                strSql1.Append("FormName,");
                strSql2.Append("@FormName,");
                parameters.Add(new SqlParameter("@FormName", model.FormName));
            }
            if (model.TableName != null)
            {
                strSql1.Append("TableName,");
                strSql2.Append("@TableName,");
                parameters.Add(new SqlParameter("@TableName", model.TableName));
            }
            if (model.Description != null)
            {
                strSql1.Append("Description,");
                strSql2.Append("@Description,");
                parameters.Add(new SqlParameter("@Description", model.Description));
            }
            if (model.Template != null)
            {
                strSql1.Append("Template,");
                strSql2.Append("@Template,");
                parameters.Add(new SqlParameter("@Template", model.Template));
            }
            // Status is written as its text with no parameter. For example, Status 1 adds "1," to
            // the values list.
            if (model.Status != null)
            {
                strSql1.Append("Status,");
                strSql2.Append("" + model.Status + ",");
            }

            strSql.Append("insert into T_CustomForm(");
            // Remove(Length - 1) drops the trailing comma. If every model field is null, both
            // builders are empty and Remove(-1) throws ArgumentOutOfRangeException, so at least
            // one field must be set.
            strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
            strSql.Append(")");
            // "select @@IDENTITY" in the same batch returns the new ID. A null scalar yields 1.
            strSql.Append(";select @@IDENTITY");
            obj = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters.ToArray());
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
        public void Update(ObneLin.CMS.Model.mt_CustomForm model)
        {
            StringBuilder strSql = new StringBuilder();
            List<SqlParameter> parameters = new List<SqlParameter>();
            strSql.Append("update T_CustomForm set ");
            // A null FormName or TableName leaves that column as it is. A null Description,
            // Template or Status is written as NULL, so those three columns are always assigned.
            if (model.FormName != null)
            {
                strSql.Append("FormName=@FormName,");
                parameters.Add(new SqlParameter("@FormName", model.FormName));
            }
            if (model.TableName != null)
            {
                strSql.Append("TableName=@TableName,");
                parameters.Add(new SqlParameter("@TableName", model.TableName));
            }
            if (model.Description != null)
            {
                strSql.Append("Description=@Description,");
                parameters.Add(new SqlParameter("@Description", model.Description));
            }
            else
            {
                strSql.Append("Description= null ,");
            }
            if (model.Template != null)
            {
                strSql.Append("Template=@Template,");
                parameters.Add(new SqlParameter("@Template", model.Template));
            }
            else
            {
                strSql.Append("Template= null ,");
            }
            if (model.Status != null)
            {
                strSql.Append("Status=" + model.Status + ",");
            }
            else
            {
                strSql.Append("Status= null ,");
            }
            // The Status step always appends an assignment ending in a comma, so there is always a
            // last comma to find. Removing it leaves a valid SET list before the WHERE is added.
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);
            // model.ID is written into the WHERE text as an integer, and only that row is updated.
            strSql.Append(" where ID=" + model.ID + "");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters.ToArray());
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int ID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from T_CustomForm ");
            // ID is an int written directly into the WHERE clause, and only the row with that ID
            // is removed.
            strSql.Append(" where ID=" + ID + "");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public void DeleteList(string IDlist)
        {
            StringBuilder strSql = new StringBuilder();
            // Splits on commas, dropping empty pieces. Each piece is trimmed of spaces and single
            // quotes and then parsed as an int. For example, "3, '7',,9" becomes @ID0=3, @ID1=7
            // and @ID2=9, giving "where ID in (@ID0,@ID1,@ID2)". A piece that is not an integer
            // makes int.Parse throw before anything is deleted.
            string[] ids = IDlist.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            List<SqlParameter> parameters = new List<SqlParameter>();
            StringBuilder idNames = new StringBuilder();
            for (int i = 0; i < ids.Length; i++)
            {
                if (i > 0)
                {
                    idNames.Append(",");
                }
                idNames.Append("@ID" + i);
                parameters.Add(new SqlParameter("@ID" + i, int.Parse(ids[i].Trim().Trim('\''))));
            }
            strSql.Append("delete from T_CustomForm ");
            strSql.Append(" where ID in (" + idNames.ToString() + ")  ");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters.ToArray());
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ObneLin.CMS.Model.mt_CustomForm GetModel(int ID)
        {

            StringBuilder strSql = new StringBuilder();
            // "top 1" together with the ID condition returns at most one row.
            strSql.Append("select  top 1  ");
            strSql.Append(" ID,FormName,TableName,Description,Template,Status ");
            strSql.Append(" from T_CustomForm ");
            strSql.Append(" where ID=" + ID + "");
            ObneLin.CMS.Model.mt_CustomForm model = new ObneLin.CMS.Model.mt_CustomForm();
            DataSet ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Each column is copied only when it is non-empty. A DBNull or empty value leaves
                // the property as the new model had it, so empty text columns do not become "".
                if (ds.Tables[0].Rows[0]["ID"] != null && ds.Tables[0].Rows[0]["ID"].ToString() != "")
                {
                    model.ID = int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["FormName"] != null && ds.Tables[0].Rows[0]["FormName"].ToString() != "")
                {
                    model.FormName = ds.Tables[0].Rows[0]["FormName"].ToString();
                }
                if (ds.Tables[0].Rows[0]["TableName"] != null && ds.Tables[0].Rows[0]["TableName"].ToString() != "")
                {
                    model.TableName = ds.Tables[0].Rows[0]["TableName"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Description"] != null && ds.Tables[0].Rows[0]["Description"].ToString() != "")
                {
                    model.Description = ds.Tables[0].Rows[0]["Description"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Template"] != null && ds.Tables[0].Rows[0]["Template"].ToString() != "")
                {
                    model.Template = ds.Tables[0].Rows[0]["Template"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Status"] != null && ds.Tables[0].Rows[0]["Status"].ToString() != "")
                {
                    model.Status = int.Parse(ds.Tables[0].Rows[0]["Status"].ToString());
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
            // strWhere is appended after " where " as raw SQL text. A blank filter returns every
            // row, and a null filter throws at Trim.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,FormName,TableName,Description,Template,Status ");
            strSql.Append(" FROM T_CustomForm ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            // A Top of 0 or less omits TOP and returns all matching rows. filedOrder is appended
            // after "order by" as given, so it must not be empty. For example, Top 5, strWhere
            // "Status=1" and filedOrder "ID desc" return the five highest IDs with Status 1.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" ID,FormName,TableName,Description,Template,Status ");
            strSql.Append(" FROM T_CustomForm ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        #endregion  BasicMethod

    }
}
