/*
 * Reads and writes rows of the T_Brand table through SqlHelper. Each method builds one SQL
 * statement and runs it against the connection string read from configuration. Add and Update put
 * the text fields (name, logo, description, modifier) into parameters through MakeParam, while
 * SortOrder, IsShow, ModifyDate and the brand id go straight into the SQL text. GetModel maps one
 * row into an mt_Brand, GetList and GetBrand return raw result sets, and UpdateLOGO blanks a
 * brand's logo. Instances hold no state, so methods can be called in any order on any instance.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ObneLin.FrameWork;
using ObneLin.CMS.Model;
using System.Configuration;

namespace ObneLin.CMS.SqlServerTask
{
    /// <summary>
    /// 数据访问类:dbt_Brand
    /// </summary>
    public class dbt_Brand
    {
        /// <summary>
        /// Read once from the SQLConnString appSettings entry when the type is first used and
        /// shared by every method; later changes to the setting are not picked up by this field.
        /// </summary>
        public static readonly string sqlConnectionString = ConfigurationManager.AppSettings["SQLConnString"]; 

        public dbt_Brand()
        { }
        #region  BasicMethod

        /// <summary>
        /// Turns a null value into an empty string, so a brand saved with a null name, logo,
        /// description or modifier stores '' rather than NULL.
        /// </summary>
        private static SqlParameter MakeParam(string name, string value)
        {
            return new SqlParameter(name, (object)value ?? "");
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(ObneLin.CMS.Model.mt_Brand model)
        {
            // The statement inserts one row and then selects @@IDENTITY, so the scalar result is
            // the last identity value generated in this session.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into T_Brand(");
            strSql.Append("BrandName,BrandLogo,BrandDesc,SortOrder,IsShow,Modifier,ModifyDate");
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append("@BrandName,");
            strSql.Append("@BrandLogo,");
            strSql.Append("@BrandDesc,");
            // SortOrder and IsShow are written as their ToString text, e.g. SortOrder 5 and IsShow
            // 1 put 5,1, into the values list.
            strSql.Append("" + model.SortOrder + ",");
            strSql.Append("" + model.IsShow + ",");
            strSql.Append("@Modifier,");
            // ModifyDate goes in quoted, formatted by the current culture's default date format,
            // and SQL Server converts that text back to a date, so the server must be able to read
            // that format.
            strSql.Append("'" + model.ModifyDate + "'");
            strSql.Append(")");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
                MakeParam("@BrandName", model.BrandName),
                MakeParam("@BrandLogo", model.BrandLogo),
                MakeParam("@BrandDesc", model.BrandDesc),
                MakeParam("@Modifier", model.Modifier)
            };
            object obj = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
            // When no scalar comes back the method reports 1; otherwise the identity value, which
            // SQL Server returns as a decimal, is converted to int.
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
        public void Update(ObneLin.CMS.Model.mt_Brand model)
        {
            // Overwrites every listed column of the row whose BrandId matches model.BrandId; a
            // null text field becomes '' through MakeParam, and no row count is returned, so an id
            // with no row passes without notice.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Brand set ");
            strSql.Append("BrandName=@BrandName,");
            strSql.Append("BrandLogo=@BrandLogo,");
            strSql.Append("BrandDesc=@BrandDesc,");
            strSql.Append("SortOrder=" + model.SortOrder + ",");
            strSql.Append("IsShow=" + model.IsShow + ",");
            strSql.Append("Modifier=@Modifier,");
            strSql.Append("ModifyDate='" + model.ModifyDate + "'");
            strSql.Append(" where BrandId=" + model.BrandId + " ");
            SqlParameter[] parameters = {
                MakeParam("@BrandName", model.BrandName),
                MakeParam("@BrandLogo", model.BrandLogo),
                MakeParam("@BrandDesc", model.BrandDesc),
                MakeParam("@Modifier", model.Modifier)
            };
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int BrandId)
        {
            // Removes the row by an id written into the SQL text; deleting an id that has no row
            // is not reported.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete T_Brand ");
            strSql.Append(" where BrandId=" + BrandId + " ");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ObneLin.CMS.Model.mt_Brand GetModel(int BrandId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select   ");
            strSql.Append(" BrandId,BrandName,BrandLogo,BrandDesc,SortOrder,IsShow,Modifier,ModifyDate ");
            strSql.Append(" from T_Brand ");
            strSql.Append(" where BrandId=" + BrandId + " ");
            ObneLin.CMS.Model.mt_Brand model = new ObneLin.CMS.Model.mt_Brand();
            // Only the first returned row is mapped into the model.
            DataSet ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
            // No matching row yields null instead of an empty model.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // DBNull.ToString() gives an empty string, so the id, numeric and date fields are
                // parsed only when the column holds a value and otherwise keep the model's
                // defaults, while NULL text columns come back as empty strings.
                if (ds.Tables[0].Rows[0]["BrandId"].ToString() != "")
                {
                    model.BrandId = int.Parse(ds.Tables[0].Rows[0]["BrandId"].ToString());
                }
                model.BrandName = ds.Tables[0].Rows[0]["BrandName"].ToString();
                model.BrandLogo = ds.Tables[0].Rows[0]["BrandLogo"].ToString();
                model.BrandDesc = ds.Tables[0].Rows[0]["BrandDesc"].ToString();
                if (ds.Tables[0].Rows[0]["SortOrder"].ToString() != "")
                {
                    model.SortOrder = int.Parse(ds.Tables[0].Rows[0]["SortOrder"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IsShow"].ToString() != "")
                {
                    model.IsShow = int.Parse(ds.Tables[0].Rows[0]["IsShow"].ToString());
                }
                model.Modifier = ds.Tables[0].Rows[0]["Modifier"].ToString();
                if (ds.Tables[0].Rows[0]["ModifyDate"].ToString() != "")
                {
                    model.ModifyDate = DateTime.Parse(ds.Tables[0].Rows[0]["ModifyDate"].ToString());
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
            strSql.Append("select * FROM T_Brand ");
            // strWhere is appended unchanged after where, so it must be a complete SQL condition;
            // blank or whitespace means no filter, and null throws at Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        #endregion  BasicMethod
        #region  ExtensionMethod

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void UpdateLOGO(int BrandId)
        {
            // Clears the logo to an empty string and stamps ModifyDate with the local time as
            // culture-formatted text, leaving the other columns unchanged.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Brand set ");
            strSql.Append("BrandLogo='',");
            strSql.Append("ModifyDate='" + DateTime.Now+ "'");
            strSql.Append(" where BrandId=" + BrandId + " ");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// 得到品牌列表
        /// </summary>
        /// <param name="ChannelID">栏目</param>
        /// <returns>品牌列表</returns>
        public DataTable GetBrand(string ChannelID)
        {
            string strWhere;
            // Channel "3" uses a fixed pattern with no wildcards, so LIKE matches only goodstype
            // '2'; any other channel matches goodstype containing the channel text anywhere, e.g.
            // "1" becomes %1% and matches '1', '12' and '21'. A null ChannelID throws here.
            if (ChannelID.Equals("3"))
            {
                strWhere = @"select BrandId,BrandName from T_Brand where goodstype like '2'";
            }
            else
            {
                strWhere = @"select BrandId,BrandName from T_Brand where goodstype like @GoodsType";
            }
            DataTable dt = new DataTable();
            try
            {
                dt = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strWhere, new SqlParameter("@GoodsType", "%" + ChannelID + "%")).Tables[0];
            }
            catch (SqlException ex)
            {
                // SQL errors are rethrown as a plain Exception carrying only the message, so a
                // caller catching SqlException will not see them from this method.
                throw new Exception(ex.Message); 
            }

            return dt;
        }

        #endregion  ExtensionMethod
    }
}
