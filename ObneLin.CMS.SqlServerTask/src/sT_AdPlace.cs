/*
 * Stores and reads ad placement rows of T_AdPlace through SqlHelper. Text fields are sent as
 * SqlParameter objects, while numeric values are written directly into the SQL text. Add and
 * Update include only the model properties that are non-null, building the column list, the value
 * list and the parameter list in step so that each @name in the text has a matching parameter.
 * Delete and Update report success from the affected-row count. GetModel and the two GetList
 * overloads read rows back, and GetList takes caller-supplied where and order-by text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ObneLin.FrameWork;
using System.Configuration;

namespace ObneLin.CMS.SqlServerTask
{
	/// <summary>
	/// 数据访问类:dbt_AdPlace
	/// </summary>
	public class sT_AdPlace
	{
        /// <summary>
        /// Read once from the SQLConnString app setting; all methods share it.
        /// </summary>
        public static readonly string sqlConnectionString = ConfigurationManager.AppSettings["SQLConnString"];
		public sT_AdPlace()
		{}
        #region BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(ObneLin.CMS.Model.mT_AdPlace model)
        {
            StringBuilder strSql = new StringBuilder();
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            // A parameter is created only for a field that appears in the statement, so the array
            // passed to SqlHelper never names a placeholder absent from the text.
            List<SqlParameter> parameters = new List<SqlParameter>();
            // boardid is written as a literal when set. This method fetches and returns no
            // generated id.
            if (model.boardid != null)
            {
                strSql1.Append("boardid,");
                // Numeric fields are concatenated as their text form, for example AdRate 5 puts 5,
                // into the values list.
                strSql2.Append("" + model.boardid + ",");
            }
            if (model.BoardName != null)
            {
                strSql1.Append("BoardName,");
                strSql2.Append("@BoardName,");
                parameters.Add(new SqlParameter("@BoardName", model.BoardName));
            }
            if (model.Readme != null)
            {
                strSql1.Append("Readme,");
                strSql2.Append("@Readme,");
                parameters.Add(new SqlParameter("@Readme", model.Readme));
            }
            if (model.AdRate != null)
            {
                strSql1.Append("AdRate,");
                strSql2.Append("" + model.AdRate + ",");
            }
            if (model.FileName != null)
            {
                strSql1.Append("FileName,");
                strSql2.Append("@FileName,");
                parameters.Add(new SqlParameter("@FileName", model.FileName));
            }
            if (model.Maxads != null)
            {
                strSql1.Append("Maxads,");
                strSql2.Append("" + model.Maxads + ",");
            }
            if (model.useup != null)
            {
                strSql1.Append("useup,");
                strSql2.Append("" + model.useup + ",");
            }
            if (model.SiteID != null)
            {
                strSql1.Append("SiteID,");
                strSql2.Append("@SiteID,");
                // SiteID is written only here: Update never changes it, and neither GetModel nor
                // GetList selects it.
                parameters.Add(new SqlParameter("@SiteID", (object)model.SiteID));
            }
            strSql.Append("insert into T_AdPlace(");
            // If every property is null both builders are empty, Length - 1 is -1 and Remove
            // throws, so at least one field must be set.
            strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
            strSql.Append(")");
            // Nothing is returned; the outcome of the insert shows only through any exception
            // SqlHelper raises.
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters.ToArray());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ObneLin.CMS.Model.mT_AdPlace model)
        {
            StringBuilder strSql = new StringBuilder();
            List<SqlParameter> parameters = new List<SqlParameter>();
            // boardid serves only as the match key and is never among the updated columns.
            strSql.Append("update T_AdPlace set ");
            if (model.BoardName != null)
            {
                strSql.Append("BoardName=@BoardName,");
                parameters.Add(new SqlParameter("@BoardName", model.BoardName));
            }
            if (model.Readme != null)
            {
                strSql.Append("Readme=@Readme,");
                parameters.Add(new SqlParameter("@Readme", model.Readme));
            }
            if (model.AdRate != null)
            {
                strSql.Append("AdRate=" + model.AdRate + ",");
            }
            if (model.FileName != null)
            {
                strSql.Append("FileName=@FileName,");
                parameters.Add(new SqlParameter("@FileName", model.FileName));
            }
            if (model.Maxads != null)
            {
                strSql.Append("Maxads=" + model.Maxads + ",");
            }
            if (model.useup != null)
            {
                strSql.Append("useup=" + model.useup + ",");
            }
            // With no field set there is no comma, so LastIndexOf gives -1 and Remove throws;
            // callers must set at least one updatable property.
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);
            strSql.Append(" where boardid=" + model.boardid);
            // rows is 0 when no row has this boardid, which yields false.
            int rows = SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters.ToArray());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string boardid)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from T_AdPlace ");
            strSql.Append(" where boardid=@boardid");
            // A null boardid is sent as an empty string, so the parameter always carries a value.
            SqlParameter[] parameters = {
                new SqlParameter("@boardid", boardid ?? "")
            };
            // Returns true when at least one row was deleted.
            int iRows = SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
            if (iRows > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ObneLin.CMS.Model.mT_AdPlace GetModel()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1  ");
            strSql.Append(" boardid,BoardName,Readme,AdRate,FileName,Maxads,useup ");
            strSql.Append(" from T_AdPlace ");
            // No key is taken. The query returns the first row the server yields, and without
            // order by SQL Server does not promise which row that is.
            strSql.Append(" where 1=1 ");
            ObneLin.CMS.Model.mT_AdPlace model = new ObneLin.CMS.Model.mT_AdPlace();
            DataSet ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
            // Returns null when the table is empty.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Numeric columns are parsed only when their text is non-empty, since a NULL
                // column reads as an empty string. Text columns are copied as they are and become
                // "" for NULL.
                if (ds.Tables[0].Rows[0]["boardid"].ToString() != "")
                {
                    model.boardid = int.Parse(ds.Tables[0].Rows[0]["boardid"].ToString());
                }
                model.BoardName = ds.Tables[0].Rows[0]["BoardName"].ToString();
                model.Readme = ds.Tables[0].Rows[0]["Readme"].ToString();
                if (ds.Tables[0].Rows[0]["AdRate"].ToString() != "")
                {
                    model.AdRate = int.Parse(ds.Tables[0].Rows[0]["AdRate"].ToString());
                }
                model.FileName = ds.Tables[0].Rows[0]["FileName"].ToString();
                if (ds.Tables[0].Rows[0]["Maxads"].ToString() != "")
                {
                    model.Maxads = int.Parse(ds.Tables[0].Rows[0]["Maxads"].ToString());
                }
                if (ds.Tables[0].Rows[0]["useup"].ToString() != "")
                {
                    model.useup = int.Parse(ds.Tables[0].Rows[0]["useup"].ToString());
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
            strSql.Append("select boardid,BoardName,Readme,AdRate,FileName,Maxads,useup ");
            strSql.Append(" FROM T_AdPlace ");
            // strWhere must not be null. A blank value means no filter; any other value is used
            // verbatim as the where condition.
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
            // A Top of zero or less drops the top clause and returns all matching rows; Top 10
            // gives select top 10 followed by the column list.
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" boardid,BoardName,Readme,AdRate,FileName,Maxads,useup ");
            strSql.Append(" FROM T_AdPlace ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is required and is placed after order by as it is, for example "boardid
            // desc". An empty value leaves order by with no columns.
            strSql.Append(" order by " + filedOrder);
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }


        #endregion
    }  
}
