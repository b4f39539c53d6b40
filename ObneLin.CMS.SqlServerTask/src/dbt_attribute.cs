/*
 * Maps mt_attribute objects to rows of T_Attribute: Add inserts, Update and Delete act on one
 * attr_id, GetModel reads a single row and GetList returns a filtered DataSet ordered by
 * sort_order. The text fields attr_name and attr_values are bound through MakeParam, while
 * attr_input_type, attr_type, sort_order and attr_id are written into the SQL text as numbers. Add
 * returns nothing, so the new attr_id is not reported to the caller.
 */
using System; 
using System.Data; 
using System.Text; 
using System.Data.SqlClient; 
using ObneLin.CMS.IDbTask;
using ObneLin.CMS.Model;

namespace ObneLin.CMS.SqlServerTask
{
    /// <summary>
    /// 数据访问类:dbt_attribute
    /// </summary>
    public class dbt_attribute
    {
        public dbt_attribute()
        { }

        //连接串
        public static readonly string sqlConnectionString = System.Configuration.ConfigurationManager.AppSettings["SQLConnString"];

        private static SqlParameter MakeParam(string name, string value)
        {
            // Null strings become "" before binding.
            return new SqlParameter(name, value ?? "");
        }

        #region  BasicMethod
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(ObneLin.CMS.Model.mt_attribute model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into T_Attribute(");
            strSql.Append("attr_name,attr_input_type,attr_type,attr_values,sort_order");
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append("@attr_name,");
            // Numeric fields go in as literals; e.g. input type 1, type 0 and sort order 5 produce
            // "values (@attr_name,1,0,@attr_values,5)".
            strSql.Append("" + model.attr_input_type + ",");
            strSql.Append("" + model.attr_type + ",");
            strSql.Append("@attr_values,");
            strSql.Append("" + model.sort_order + "");
            strSql.Append(")");
            // The catch rethrows with a bare throw, so a database error reaches the caller with
            // its original stack trace.
            try
            {
                SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(),
                    MakeParam("@attr_name", model.attr_name),
                    MakeParam("@attr_values", model.attr_values));
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(ObneLin.CMS.Model.mt_attribute model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Attribute set ");
            strSql.Append("attr_name=@attr_name,");
            strSql.Append("attr_input_type=" + model.attr_input_type + ",");
            strSql.Append("attr_type=" + model.attr_type + ",");
            strSql.Append("attr_values=@attr_values,");
            strSql.Append("sort_order=" + model.sort_order + "");
            // Matches by model.attr_id, so the model must carry an existing ID; with no match
            // nothing changes.
            strSql.Append(" where attr_id=" + model.attr_id + "");
            try
            {
                SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(),
                    MakeParam("@attr_name", model.attr_name),
                    MakeParam("@attr_values", model.attr_values));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int attr_id)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete T_Attribute ");
            // Removes the attribute row with this id; an unknown id deletes nothing.
            strSql.Append(" where attr_id=" + attr_id + "");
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
        /// 得到一个对象实体
        /// </summary>
        public ObneLin.CMS.Model.mt_attribute GetModel(int attr_id)
        {

            StringBuilder strSql = new StringBuilder();
            // select * makes the mapping below depend on the columns attr_name, attr_input_type,
            // attr_type, attr_values and sort_order being present in the table.
            strSql.Append("select * from T_Attribute ");
            strSql.Append(" where attr_id=" + attr_id + "");
            ObneLin.CMS.Model.mt_attribute model = new ObneLin.CMS.Model.mt_attribute();
            DataSet ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
            // attr_id is taken from the argument, not from the row; it only matters when a row is
            // found, since otherwise null is returned.
            model.attr_id = attr_id;
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Each field is assigned only when its column is not NULL, leaving the model
                // default otherwise; attr_values is the exception and gets "" for NULL.
                if (ds.Tables[0].Rows[0]["attr_name"].ToString() != "")
                {
                    model.attr_name = ds.Tables[0].Rows[0]["attr_name"].ToString();
                }
                if (ds.Tables[0].Rows[0]["attr_input_type"].ToString() != "")
                {
                    model.attr_input_type = int.Parse(ds.Tables[0].Rows[0]["attr_input_type"].ToString());
                }
                if (ds.Tables[0].Rows[0]["attr_type"].ToString() != "")
                {
                    model.attr_type = int.Parse(ds.Tables[0].Rows[0]["attr_type"].ToString());
                }
                model.attr_values = ds.Tables[0].Rows[0]["attr_values"].ToString();
                if (ds.Tables[0].Rows[0]["sort_order"].ToString() != "")
                {
                    model.sort_order = int.Parse(ds.Tables[0].Rows[0]["sort_order"].ToString());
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
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from T_Attribute ");
            // strWhere is inserted verbatim and must not be null; ORDER BY sort_order is added
            // after it, so e.g. "attr_type=1" gives "... where attr_type=1 order by sort_order",
            // and a filter carrying its own ORDER BY would clash with it.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by sort_order ");
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }
        #endregion  BasicMethod
    }
}
