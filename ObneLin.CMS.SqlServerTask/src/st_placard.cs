/*
 * Stores, edits, deletes and reads announcement rows in the T_Placard table, mapping them to and
 * from mt_placard models. Each call builds a statement in a StringBuilder and runs it through
 * SqlHelper with the static connection string, so the methods share nothing beyond that string.
 * GetModel fills one model from the first matching row, GetList and ShowSystemPlacard return
 * DataSets with the highest IDs first, and GetPlacardCount returns the row total as text. Title,
 * Content, AddTime and SiteID are bound as parameters, while row ids and the TOP size are written
 * into the SQL text.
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
	/// 数据访问类:dbt_Placard
	/// </summary>
	public class st_placard
	{
        /// <summary>
        /// Read once from the SQLConnString app setting when the class is first used, and shared by
        /// all methods; a missing key leaves it null.
        /// </summary>
        public static readonly string sqlConnectionString = System.Configuration.ConfigurationManager.AppSettings["SQLConnString"];
		public st_placard()
		{}
        #region BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(ObneLin.CMS.Model.mt_placard model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into T_Placard(");
            strSql.Append("title,Content,AddTime,siteid");
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append("@Title,");
            strSql.Append("@Content,");
            strSql.Append("@AddTime,");
            strSql.Append("@SiteID");
            strSql.Append(")");
            // A null Title, Content or AddTime is sent as an empty string; AddTime is passed as
            // the model's string value exactly as the caller set it.
            SqlParameter[] parameters = {
                new SqlParameter("@Title", model.Title ?? ""),
                new SqlParameter("@Content", model.Content ?? ""),
                new SqlParameter("@AddTime", model.AddTime ?? ""),
                new SqlParameter("@SiteID", (object)model.SiteID ?? "")
            };
            // Failures are rethrown to the caller unchanged.
            try
            {
                SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
            }
            catch { throw; }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(ObneLin.CMS.Model.mt_placard model)
        {
            StringBuilder strSql = new StringBuilder();
            // SiteID is not part of the update, so a placard keeps the site it was added under.
            strSql.Append("update T_Placard set ");
            strSql.Append("Title=@Title,");
            strSql.Append("Content=@Content,");
            strSql.Append("AddTime=@AddTime");
            // The row is chosen by model.ID written into the text; an ID that matches nothing
            // changes no row and raises no error.
            strSql.Append(" where ID=" + model.ID);
            SqlParameter[] parameters = {
                new SqlParameter("@Title", model.Title ?? ""),
                new SqlParameter("@Content", model.Content ?? ""),
                new SqlParameter("@AddTime", model.AddTime ?? "")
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
        public void Delete(int placardID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete T_Placard ");
            strSql.Append(" where id=" + placardID);
            // Unlike the links delete, errors here propagate to the caller; an id that matches
            // nothing deletes nothing and does not fail.
            try
            {
                SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
            }
            catch { throw; }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ObneLin.CMS.Model.mt_placard GetModel(int placardID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from T_Placard ");
            strSql.Append(" where id=" + placardID);
            ObneLin.CMS.Model.mt_placard model = new ObneLin.CMS.Model.mt_placard();
            DataSet ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
            // ID is copied from the argument before the lookup, but the filled model is only
            // returned when a row exists.
            model.ID = placardID;
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Only the first returned row is read.
                model.Title = ds.Tables[0].Rows[0]["title"].ToString();
                model.Content = ds.Tables[0].Rows[0]["content"].ToString();
                // A null AddTime column reads as an empty string through ToString, and in that
                // case the model keeps its default AddTime instead of being set to empty text.
                if (ds.Tables[0].Rows[0]["AddTime"].ToString() != "")
                {
                    model.AddTime = ds.Tables[0].Rows[0]["AddTime"].ToString();
                }

                return model;
            }
            else
            {
                // A missing placard gives null, so callers must check before using the result.
                return null;
            }
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from T_Placard ");
            // strWhere is added after where exactly as given; empty or whitespace means all rows,
            // and null throws on Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Highest ID first.
            strSql.Append(" order by ID desc");
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        public DataSet ShowSystemPlacard(int v)
        {
            StringBuilder strSql = new StringBuilder();
            // v is written straight into TOP; v = 5 gives "select top 5 * from T_Placard order by
            // ID desc", the five rows with the highest IDs.
            strSql.Append("select top " +v.ToString()+" * from T_Placard ");
            strSql.Append(" order by ID desc ");
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        public string GetPlacardCount()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(*)  from T_Placard");
            // The scalar result is turned into text, so a table with 12 rows yields "12"; an empty
            // string result is mapped to "0" below.
            string count = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString()).ToString();
            if (count == string.Empty)
            { 
                return "0"; 
            }
            return count;
        }

        #endregion  BasicMethod
	}
}
