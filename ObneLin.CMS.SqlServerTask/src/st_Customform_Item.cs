/*
 * Reads and writes rows of the T_Customform_Item table by building T-SQL text and running it
 * through SqlHelper, using the connection string read once from the SQLConnString app setting.
 * Text values pass through SqlText, and comma-separated id lists pass through SqlIdList, before
 * they are spliced into statements. Add inserts only the non-null model fields and returns the new
 * identity, Update rewrites one row by id, and GetModel maps a single row back into an
 * mt_Customform_Item. The GetList overloads return raw DataSets. The static connection string is
 * the only shared state, so the methods can be called in any order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Configuration;
using ObneLin.FrameWork;
using ObneLin.CMS.Model;
using ObneLin.CMS.IDbTask;

namespace ObneLin.CMS.SqlServerTask
{
    /// <summary>
    /// 数据访问类:T_Customform_Item
    /// </summary>	
    public class st_Customform_Item
    {
        /// <summary>
        /// Read once when the type is first used and kept for the life of the application domain;
        /// every method passes it to SqlHelper.
        /// </summary>
        public static readonly string sqlConnectionString = ConfigurationManager.AppSettings["SQLConnString"];
        public st_Customform_Item()
        { }

        /// <summary>
        /// Turns a value into text for a single-quoted SQL literal. Null becomes an empty string,
        /// and each single quote is doubled so it cannot end the literal early, e.g. it's becomes
        /// it''s. Callers add the surrounding quotes themselves.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Normalises a comma-separated id list by parsing each piece as an int and joining the
        /// results, e.g. " 4, 09 ,12" becomes "4,9,12". An empty string yields one empty piece, and
        /// int.Parse throws FormatException on it. A non-numeric or out-of-range piece throws
        /// FormatException or OverflowException, and a null list throws at Split.
        /// </summary>
        private static string SqlIdList(string idlist)
        {
            string[] parts = idlist.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = int.Parse(parts[i].Trim()).ToString();
            }
            return string.Join(",", parts);
        }

        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int id)
        {
            // Counts the rows with the given id. A null or DBNull scalar counts as zero, and any
            // non-zero count, including more than one, returns true.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from T_Customform_Item");
            strSql.Append(" where id=" + id + " ");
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
        public int Add(ObneLin.CMS.Model.mt_Customform_Item model)
        {
            // Each non-null model field adds its column name to strField and its literal to
            // strValue, both ending in a comma, so the two lists stay aligned position by
            // position. Columns that are left out receive whatever the table supplies for missing
            // values.
            StringBuilder strSql = new StringBuilder();
            StringBuilder strField = new StringBuilder();
            StringBuilder strValue = new StringBuilder();
            if (model.orderid != null)
            {
                strField.Append("orderid,");
                // Numeric fields are written unquoted, using their default ToString text.
                strValue.Append(model.orderid + ",");
            }
            if (model.formid != null)
            {
                strField.Append("formid,");
                strValue.Append(model.formid + ",");
            }
            if (model.itemname != null)
            {
                strField.Append("itemname,");
                // Text fields are wrapped in quotes and escaped through SqlText.
                strValue.Append("'" + SqlText(model.itemname) + "',");
            }
            if (model.fieldname != null)
            {
                strField.Append("fieldname,");
                strValue.Append("'" + SqlText(model.fieldname) + "',");
            }
            if (model.itemtype != null)
            {
                strField.Append("itemtype,");
                strValue.Append("'" + SqlText(model.itemtype) + "',");
            }
            if (model.defaultvalue != null)
            {
                strField.Append("defaultvalue,");
                strValue.Append("'" + SqlText(model.defaultvalue) + "',");
            }
            if (model.isnotnull != null)
            {
                strField.Append("isnotnull,");
                strValue.Append(model.isnotnull + ",");
            }
            if (model.itemsize != null)
            {
                strField.Append("itemsize,");
                strValue.Append(model.itemsize + ",");
            }
            if (model.islock != null)
            {
                strField.Append("islock,");
                strValue.Append(model.islock + ",");
            }
            if (model.prompt != null)
            {
                strField.Append("prompt,");
                strValue.Append("'" + SqlText(model.prompt) + "',");
            }
            if (model.selectitem != null)
            {
                strField.Append("selectitem,");
                strValue.Append("'" + SqlText(model.selectitem) + "',");
            }
            if (model.addtime != null)
            {
                strField.Append("addtime,");
                // addtime is quoted without SqlText, so its text is DateTime's default ToString
                // under the current culture, and SQL Server must be able to parse that form.
                strValue.Append("'" + model.addtime + "',");
            }
            strSql.Append("insert into T_Customform_Item(");
            // Remove drops the trailing comma. If every field is null, both builders are empty and
            // Length - 1 is -1, so Remove throws ArgumentOutOfRangeException before any SQL runs.
            strSql.Append(strField.ToString().Remove(strField.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(strValue.ToString().Remove(strValue.Length - 1));
            strSql.Append(")");
            // The second statement in the same batch returns the identity produced by the insert,
            // and ExecuteScalar reads it as the result. E.g. "insert into
            // T_Customform_Item(formid,itemname) values (3,'Name');select @@IDENTITY".
            strSql.Append(";select @@IDENTITY");
            object obj = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString());
            // A null scalar maps to 1 rather than to an id. Otherwise the identity, which ADO.NET
            // returns as a decimal, is narrowed with Convert.ToInt32.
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
        public void Update(ObneLin.CMS.Model.mt_Customform_Item model)
        {
            // Builds one SET clause per column, each ending in a comma. Null fields fall into two
            // groups: orderid, formid, itemname, fieldname, itemtype, isnotnull, islock and
            // addtime are left out and keep their stored value. defaultvalue, itemsize, prompt and
            // selectitem are instead written as SQL NULL.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Customform_Item set ");
            if (model.orderid != null)
            {
                strSql.Append("orderid=" + model.orderid + ",");
            }
            if (model.formid != null)
            {
                strSql.Append("formid=" + model.formid + ",");
            }
            if (model.itemname != null)
            {
                strSql.Append("itemname='" + SqlText(model.itemname) + "',");
            }
            if (model.fieldname != null)
            {
                strSql.Append("fieldname='" + SqlText(model.fieldname) + "',");
            }
            if (model.itemtype != null)
            {
                strSql.Append("itemtype='" + SqlText(model.itemtype) + "',");
            }
            if (model.defaultvalue != null)
            {
                strSql.Append("defaultvalue='" + SqlText(model.defaultvalue) + "',");
            }
            else
            {
                // Either this branch or the one above always appends a clause, so the SET list is
                // never empty, even when every other field is null.
                strSql.Append("defaultvalue= null ,");
            }
            if (model.isnotnull != null)
            {
                strSql.Append("isnotnull=" + model.isnotnull + ",");
            }
            if (model.itemsize != null)
            {
                strSql.Append("itemsize=" + model.itemsize + ",");
            }
            else
            {
                strSql.Append("itemsize= null ,");
            }
            if (model.islock != null)
            {
                strSql.Append("islock=" + model.islock + ",");
            }
            if (model.prompt != null)
            {
                strSql.Append("prompt='" + SqlText(model.prompt) + "',");
            }
            else
            {
                strSql.Append("prompt= null ,");
            }
            if (model.selectitem != null)
            {
                strSql.Append("selectitem='" + SqlText(model.selectitem) + "',");
            }
            else
            {
                strSql.Append("selectitem= null ,");
            }
            if (model.addtime != null)
            {
                strSql.Append("addtime='" + model.addtime + "',");
            }
            // Every clause ends with a comma and nothing follows the last one, so the last comma
            // in the text is the trailing separator. Removing it gives text such as
            // "...selectitem= null  where id=7".
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);
            // model.id selects the row. An id that matches nothing updates zero rows and raises no
            // error, because the ExecuteNonQuery result is ignored.
            strSql.Append(" where id=" + model.id + "");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int id)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from T_Customform_Item ");
            strSql.Append(" where id=" + id + "");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public void DeleteList(string idlist)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from T_Customform_Item ");
            // SqlIdList reformats the list first, e.g. "1, 2,3" gives "where id in (1,2,3)". It
            // throws before the delete runs if any piece is not an integer.
            strSql.Append(" where id in (" + SqlIdList(idlist) + ")  ");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ObneLin.CMS.Model.mt_Customform_Item GetModel(int id)
        {

            StringBuilder strSql = new StringBuilder();
            // top 1 returns at most one row, even if ids repeat.
            strSql.Append("select  top 1  ");
            strSql.Append(" id,orderid,formid,itemname,fieldname,itemtype,defaultvalue,isnotnull,itemsize,islock,prompt,selectitem,addtime ");
            strSql.Append(" from T_Customform_Item ");
            strSql.Append(" where id=" + id + "");
            ObneLin.CMS.Model.mt_Customform_Item model = new ObneLin.CMS.Model.mt_Customform_Item();
            DataSet ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A NULL column comes back from the DataRow as DBNull.Value, whose ToString is
                // empty, so the empty-string test is what skips NULLs. Skipped fields keep
                // whatever value a new mt_Customform_Item starts with, and text columns that hold
                // an empty string are skipped the same way.
                if (ds.Tables[0].Rows[0]["id"] != null && ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                if (ds.Tables[0].Rows[0]["orderid"] != null && ds.Tables[0].Rows[0]["orderid"].ToString() != "")
                {
                    model.orderid = int.Parse(ds.Tables[0].Rows[0]["orderid"].ToString());
                }
                if (ds.Tables[0].Rows[0]["formid"] != null && ds.Tables[0].Rows[0]["formid"].ToString() != "")
                {
                    model.formid = int.Parse(ds.Tables[0].Rows[0]["formid"].ToString());
                }
                if (ds.Tables[0].Rows[0]["itemname"] != null && ds.Tables[0].Rows[0]["itemname"].ToString() != "")
                {
                    model.itemname = ds.Tables[0].Rows[0]["itemname"].ToString();
                }
                if (ds.Tables[0].Rows[0]["fieldname"] != null && ds.Tables[0].Rows[0]["fieldname"].ToString() != "")
                {
                    model.fieldname = ds.Tables[0].Rows[0]["fieldname"].ToString();
                }
                if (ds.Tables[0].Rows[0]["itemtype"] != null && ds.Tables[0].Rows[0]["itemtype"].ToString() != "")
                {
                    model.itemtype = ds.Tables[0].Rows[0]["itemtype"].ToString();
                }
                if (ds.Tables[0].Rows[0]["defaultvalue"] != null && ds.Tables[0].Rows[0]["defaultvalue"].ToString() != "")
                {
                    model.defaultvalue = ds.Tables[0].Rows[0]["defaultvalue"].ToString();
                }
                if (ds.Tables[0].Rows[0]["isnotnull"] != null && ds.Tables[0].Rows[0]["isnotnull"].ToString() != "")
                {
                    model.isnotnull = int.Parse(ds.Tables[0].Rows[0]["isnotnull"].ToString());
                }
                if (ds.Tables[0].Rows[0]["itemsize"] != null && ds.Tables[0].Rows[0]["itemsize"].ToString() != "")
                {
                    model.itemsize = int.Parse(ds.Tables[0].Rows[0]["itemsize"].ToString());
                }
                if (ds.Tables[0].Rows[0]["islock"] != null && ds.Tables[0].Rows[0]["islock"].ToString() != "")
                {
                    model.islock = int.Parse(ds.Tables[0].Rows[0]["islock"].ToString());
                }
                if (ds.Tables[0].Rows[0]["prompt"] != null && ds.Tables[0].Rows[0]["prompt"].ToString() != "")
                {
                    model.prompt = ds.Tables[0].Rows[0]["prompt"].ToString();
                }
                if (ds.Tables[0].Rows[0]["selectitem"] != null && ds.Tables[0].Rows[0]["selectitem"].ToString() != "")
                {
                    model.selectitem = ds.Tables[0].Rows[0]["selectitem"].ToString();
                }
                if (ds.Tables[0].Rows[0]["addtime"] != null && ds.Tables[0].Rows[0]["addtime"].ToString() != "")
                {
                    // addtime goes through its current-culture text and back, so fractions of a
                    // second are dropped.
                    model.addtime = DateTime.Parse(ds.Tables[0].Rows[0]["addtime"].ToString());
                }
                return model;
            }
            else
            {
                // When no row matches, the result is null rather than an empty model, so callers
                // must check for it.
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,orderid,formid,itemname,fieldname,itemtype,defaultvalue,isnotnull,itemsize,islock,prompt,selectitem,addtime ");
            strSql.Append(" FROM T_Customform_Item ");
            // strWhere is placed after where exactly as written. A blank or whitespace-only string
            // returns every row, and a null one throws at Trim. No order by is added, so the
            // server decides the row order.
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
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of zero or less omits the row limit.
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" id,orderid,formid,itemname,fieldname,itemtype,defaultvalue,isnotnull,itemsize,islock,prompt,selectitem,addtime ");
            strSql.Append(" FROM T_Customform_Item ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // order by is always appended, so filedOrder must be a non-empty column expression.
            // E.g. Top 10, strWhere "formid=3" and filedOrder "orderid" give "select  top 10
            // id,... FROM T_Customform_Item  where formid=3 order by orderid".
            strSql.Append(" order by " + filedOrder);
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        #endregion  BasicMethod
    }
}
