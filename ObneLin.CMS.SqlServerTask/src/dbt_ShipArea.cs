/*
 * Reads and writes rows of the T_ShipArea table through SqlHelper, building each statement as SQL
 * text by concatenating values into it. All methods use the connection string read from the
 * SQLConnString app setting, except the Add overload that takes a SqlTransaction and runs on that
 * transaction instead. String columns pass through SafeSql and are wrapped in single quotes, while
 * numeric values are appended in their ToString form. GetModel and GetTheModel copy the first
 * returned row onto a new mt_ShipArea and return null when no row matches, and GetList hands the
 * caller a DataSet for any where clause it supplies.
 */
using System;
using System.Data;
using System.Text;

namespace ObneLin.CMS.SqlServerTask
{
    /// <summary>
    /// 数据访问类:dbt_ShipArea
    /// </summary>
    public class dbt_ShipArea
    {
        /// <summary>
        /// Static and readonly, so the setting is read once when the type is first used and shared
        /// by every instance; later changes to the setting are not seen by this field.
        /// </summary>
        public static readonly string sqlConnectionString = System.Configuration.ConfigurationManager.AppSettings["SQLConnString"];
        public dbt_ShipArea()
        { }
        #region  BasicMethod

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SafeSql(string value)
        {
            // Doubles each single quote so the value stays inside the quoted SQL literal it is
            // placed in; for example O'Neil becomes O''Neil. A null value stays null, and because
            // C# concatenates null as nothing, the callers then emit an empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        ///获取当前分类最大ID
        /// </summary>
        /// <returns></returns>
        public int GetMaxId()
        {
            // Returns one more than the highest existing ID, so a table whose largest ID is 41
            // yields 42; the value is computed only, no row is written.
            string strSql = "select max(ID)+1 from T_ShipArea";
            object obj = SqlHelper.ExecuteScalar(sqlConnectionString, System.Data.CommandType.Text, strSql.ToString());
            // An empty table makes max(ID) NULL, which arrives as DBNull, so the method falls back
            // to 1 as the first ID.
            if (obj == null || obj == System.DBNull.Value)
            {
                return 1;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int ID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from T_ShipArea");
            // ID is an int, so concatenation can only insert digits (and a leading minus sign)
            // into the statement.
            strSql.Append(" where ID=" + ID + " ");
            object obj = SqlHelper.ExecuteScalar(sqlConnectionString, System.Data.CommandType.Text, strSql.ToString());
            int cmdresult;
            // count(1) returns a single row, but null and DBNull are still mapped to zero so that
            // int.Parse never sees them.
            if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
            {
                cmdresult = 0;
            }
            else
            {
                cmdresult = int.Parse(obj.ToString());
            }
            // Any positive count, such as 1 or 3 duplicate IDs, yields true.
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
        public int Add(ObneLin.CMS.Model.mt_ShipArea model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into T_ShipArea(");
            strSql.Append("ModeID,Start_Areas,End_Areas,Start_Areas_Id,End_Areas_Id,Price,AddPrice,Description,Formula");
            strSql.Append(")");
            strSql.Append(" values (");
            // ModeID, Price and AddPrice are appended unquoted through ToString; the decimals are
            // formatted with the thread's current culture, so the text SQL Server receives follows
            // that culture's decimal separator.
            strSql.Append(model.ModeID + ",");
            strSql.Append("'" + SafeSql(model.Start_Areas) + "',");
            strSql.Append("'" + SafeSql(model.End_Areas) + "',");
            strSql.Append("'" + SafeSql(model.Start_Areas_Id) + "',");
            strSql.Append("'" + SafeSql(model.End_Areas_Id) + "',");
            strSql.Append(model.Price + ",");
            strSql.Append(model.AddPrice + ",");
            strSql.Append("'" + SafeSql(model.Description) + "',");
            strSql.Append("'" + SafeSql(model.Formula) + "'");
            strSql.Append(")");
            // The appended select returns @@IDENTITY, the last identity value generated in this
            // session, as the scalar result of the batch; Convert.ToInt32 turns its numeric value
            // into an int.
            strSql.Append(";select @@IDENTITY");
            object obj = SqlHelper.ExecuteScalar(sqlConnectionString, System.Data.CommandType.Text, strSql.ToString());
            // Only a null result falls back to 1; a DBNull result would reach Convert.ToInt32
            // instead.
            if (obj == null)
            {
                return 1;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }
        //同时执行多条sql语句插入数据
        public void Add(ObneLin.CMS.Model.mt_ShipArea model, System.Data.SqlClient.SqlTransaction st)
        {
            // Builds the same insert as the single-row Add but runs it on the caller's
            // transaction, so several inserts commit or roll back together; the caller owns the
            // transaction and must commit or roll it back, and the identity value is not returned.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into T_ShipArea(");
            strSql.Append("ModeID,Start_Areas,End_Areas,Start_Areas_Id,End_Areas_Id,Price,AddPrice,Description,Formula");
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(model.ModeID + ",");
            strSql.Append("'" + SafeSql(model.Start_Areas) + "',");
            strSql.Append("'" + SafeSql(model.End_Areas) + "',");
            strSql.Append("'" + SafeSql(model.Start_Areas_Id) + "',");
            strSql.Append("'" + SafeSql(model.End_Areas_Id) + "',");
            strSql.Append(model.Price + ",");
            strSql.Append(model.AddPrice + ",");
            strSql.Append("'" + SafeSql(model.Description) + "',");
            strSql.Append("'" + SafeSql(model.Formula) + "'");
            strSql.Append(")");
            strSql.Append(";select @@IDENTITY");
            object obj = SqlHelper.ExecuteScalar(st, System.Data.CommandType.Text, strSql.ToString());
            return;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(ObneLin.CMS.Model.mt_ShipArea model)
        {
            // Overwrites every column except ID on the row whose ID equals model.ID; when no row
            // matches, the statement changes nothing.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_ShipArea set ");
            strSql.Append("ModeID=" + model.ModeID + ",");
            strSql.Append("Start_Areas='" + SafeSql(model.Start_Areas) + "',");
            strSql.Append("End_Areas='" + SafeSql(model.End_Areas) + "',");
            strSql.Append("Start_Areas_Id='" + SafeSql(model.Start_Areas_Id) + "',");
            strSql.Append("End_Areas_Id='" + SafeSql(model.End_Areas_Id) + "',");
            strSql.Append("Price=" + model.Price + ",");
            strSql.Append("AddPrice=" + model.AddPrice + ",");
            strSql.Append("Description='" + SafeSql(model.Description) + "',");
            strSql.Append("Formula='" + SafeSql(model.Formula) + "'");
            strSql.Append(" where ID=" + model.ID + " ");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, System.Data.CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int ID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete T_ShipArea ");
            // Removes every row whose ID equals the argument; an ID with no row deletes nothing.
            strSql.Append(" where ID=" + ID + " ");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, System.Data.CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ObneLin.CMS.Model.mt_ShipArea GetModel(int ID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 ID,ModeID,Start_Areas,End_Areas,Start_Areas_Id,End_Areas_Id,Price,AddPrice,Description,Formula from T_ShipArea ");
            strSql.Append(" where ID=" + ID + " ");

            // Only the first table of the returned DataSet is read; the query yields at most one
            // row because of top 1.
            System.Data.DataSet ds = SqlHelper.ExecuteDataset(sqlConnectionString, System.Data.CommandType.Text, strSql.ToString());
            ObneLin.CMS.Model.mt_ShipArea model = new ObneLin.CMS.Model.mt_ShipArea();
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A NULL column converts through ToString to "", so the check skips it and the
                // model keeps its default; for example, a NULL Price leaves model.Price at its
                // initial value rather than failing in decimal.Parse.
                if (ds.Tables[0].Rows[0]["ID"].ToString() != "")
                {
                    model.ID = int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ModeID"].ToString() != "")
                {
                    model.ModeID = int.Parse(ds.Tables[0].Rows[0]["ModeID"].ToString());
                }
                // Text columns are copied without a check, so a NULL Start_Areas becomes "" on the
                // model, not null.
                model.Start_Areas = ds.Tables[0].Rows[0]["Start_Areas"].ToString();
                model.End_Areas = ds.Tables[0].Rows[0]["End_Areas"].ToString();
                model.Start_Areas_Id = ds.Tables[0].Rows[0]["Start_Areas_Id"].ToString();
                model.End_Areas_Id = ds.Tables[0].Rows[0]["End_Areas_Id"].ToString();
                if (ds.Tables[0].Rows[0]["Price"].ToString() != "")
                {
                    model.Price = decimal.Parse(ds.Tables[0].Rows[0]["Price"].ToString());
                }
                if (ds.Tables[0].Rows[0]["AddPrice"].ToString() != "")
                {
                    model.AddPrice = decimal.Parse(ds.Tables[0].Rows[0]["AddPrice"].ToString());
                }
                model.Description = ds.Tables[0].Rows[0]["Description"].ToString();
                model.Formula = ds.Tables[0].Rows[0]["Formula"].ToString();
                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 得到配送方式的第一个运费设置
        /// </summary>
        public ObneLin.CMS.Model.mt_ShipArea GetTheModel(int ModeId)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 ID,ModeID,Start_Areas,End_Areas,Start_Areas_Id,End_Areas_Id,Price,AddPrice,Description,Formula from T_ShipArea ");
            // Picks a rate row for the given mode whose Start_Areas_Id is either '0' or '000000'.
            // With top 1 and no order by, the server chooses which row comes back when several
            // match. Without a match, the method returns null.
            strSql.Append(" where ModeId=" + ModeId + " and (Start_Areas_Id='0' or Start_Areas_Id='000000') ");
            System.Data.DataSet ds = SqlHelper.ExecuteDataset(sqlConnectionString, System.Data.CommandType.Text, strSql.ToString());
            ObneLin.CMS.Model.mt_ShipArea model = new ObneLin.CMS.Model.mt_ShipArea();
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["ID"].ToString() != "")
                {
                    model.ID = int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ModeID"].ToString() != "")
                {
                    model.ModeID = int.Parse(ds.Tables[0].Rows[0]["ModeID"].ToString());
                }
                model.Start_Areas = ds.Tables[0].Rows[0]["Start_Areas"].ToString();
                model.End_Areas = ds.Tables[0].Rows[0]["End_Areas"].ToString();
                model.Start_Areas_Id = ds.Tables[0].Rows[0]["Start_Areas_Id"].ToString();
                model.End_Areas_Id = ds.Tables[0].Rows[0]["End_Areas_Id"].ToString();
                if (ds.Tables[0].Rows[0]["Price"].ToString() != "")
                {
                    model.Price = decimal.Parse(ds.Tables[0].Rows[0]["Price"].ToString());
                }
                if (ds.Tables[0].Rows[0]["AddPrice"].ToString() != "")
                {
                    model.AddPrice = decimal.Parse(ds.Tables[0].Rows[0]["AddPrice"].ToString());
                }
                model.Description = ds.Tables[0].Rows[0]["Description"].ToString();
                model.Formula = ds.Tables[0].Rows[0]["Formula"].ToString();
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
            strSql.Append("select ID,ModeID,Start_Areas,End_Areas,Start_Areas_Id,End_Areas_Id,Price,AddPrice,Description,Formula ");
            strSql.Append(" FROM T_ShipArea ");
            // A blank or whitespace-only strWhere returns the whole table; otherwise the text is
            // appended verbatim after where, so it must be a complete SQL condition such as
            // ModeID=3, and a null strWhere throws on Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return SqlHelper.ExecuteDataset(sqlConnectionString, System.Data.CommandType.Text, strSql.ToString());
        }

        #endregion  BasicMethod
    }
}
