/*
 * Reads city rows from the T_City table through SqlHelper, using a connection string read once
 * from the "SQLConnString" app setting and shared by every instance. It can return rows matching a
 * filter the caller writes, the children of one parent city, or a single city's name looked up by
 * its ID.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ObneLin.FrameWork;
using System.Configuration;

namespace ObneLin.CMS.SqlServerTask
{
	/// <summary>
	/// 数据访问类:dbt_City
	/// </summary>
	public class dbt_City
	{
		#region SQLServerHelper
		/// <summary>
		/// Read once when the type is first used and shared by all instances; every query in the
		/// class opens its connection with this value.
		/// </summary>
		public static readonly string sqlConnectionString = System.Configuration.ConfigurationManager.AppSettings["SQLConnString"];
		#endregion
		
		public dbt_City()
		{}
		#region  BasicMethod

        /// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select CityID,CityName ");
			strSql.Append(" FROM T_City ");
			// A blank or whitespace-only filter adds no where clause, so every city row is
			// returned; a null filter throws NullReferenceException on Trim.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text,strSql.ToString());
		}

        /// <summary>
        /// 按照父ID。获得城市。
        /// </summary>
        /// <param name="parentid">父ID</param>
        /// <returns></returns>
        public DataSet GetCityByParentID(int parentid)
        {
            string sql = "select cityname,cityid,ParentID from T_City where parentid=" + parentid;
            DataSet ds = null;
            try
            {
                ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, sql);
            }
            catch (SqlException ex)
            {
                // The rethrow wraps only the message, so callers receive a plain Exception rather
                // than SqlException and lose the SQL error number.
                throw new Exception(ex.Message);
            }
            return ds;
        }

        /// <summary>
        /// 根据城市ID获取城市名称
        /// </summary>
        /// <param name="a_intCityID"></param>
        /// <returns></returns>
        public string GetCityNameByID(int a_intCityID)
        {
            // An ID of 0 returns an empty string without querying the database.
            if (a_intCityID != 0)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select CityID,CityName,AreaCode,ParentID,PYM ");
                strSql.Append(" FROM T_City ");
                strSql.Append(" where CityID='" + a_intCityID + "'");
                DataSet ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
                // Only the first row is read; if no city has this ID, Rows[0] throws
                // IndexOutOfRangeException instead of returning empty.
                return ds.Tables[0].Rows[0]["CityName"].ToString();
            }
            else
            {
                return string.Empty;
            }
        }
		#endregion  BasicMethod
	}
}
