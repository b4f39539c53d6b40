/*
 * Performs insert, update, delete and lookup on the t_Permissions table for mblog_Permissions
 * models through SqlHelper. Description is bound as a parameter, while CategoryID and PermissionID
 * are written into the SQL text. Add, Update and Delete turn any SqlException into a plain
 * Exception that carries only its message.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Configuration;

using log4net;
using ObneLin.CMS.Model;

namespace ObneLin.CMS.SqlServerTask
{
	/// <summary>
	/// 数据访问类:mblog_Permissions
	/// </summary>
	public class st_Permissions
	{
        /// <summary>
        /// Shared connection string, read once from the SQLConnString appSettings key.
        /// </summary>
        public static readonly string sqlConnectionString = System.Configuration.ConfigurationManager.AppSettings["SQLConnString"];
        public st_Permissions()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(ObneLin.CMS.Model.mblog_Permissions model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into t_Permissions(");
			strSql.Append("Description,CategoryID");
			strSql.Append(")");
			strSql.Append(" values (");
			strSql.Append("@Description,");
			// CategoryID goes into the statement as a bare number; PermissionID is not part of the
			// inserted column list.
			strSql.Append(""+model.CategoryID+"");
			strSql.Append(")");
			SqlParameter[] parameters = {
				new SqlParameter("@Description", model.Description ?? "")
			};
			try
			{
                SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
			}
			catch (SqlException e)
			{
				// Rewrapping keeps the message but drops the SqlException type, error number and
				// original stack trace, so callers cannot catch SqlException from this method.
				throw new Exception(e.Message);
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(ObneLin.CMS.Model.mblog_Permissions model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update t_Permissions set ");
			strSql.Append("Description=@Description,");
			strSql.Append("CategoryID="+model.CategoryID+"");
			// The row is located by model.PermissionID; if no row matches, nothing is updated and
			// no error is raised.
			strSql.Append(" where PermissionID="+model.PermissionID+"");
			SqlParameter[] parameters = {
				new SqlParameter("@Description", model.Description ?? "")
			};
			try
			{
				SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text,strSql.ToString(), parameters);
			}
			catch (SqlException e)
			{
				throw new Exception(e.Message);
			}
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int PermissionID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete t_Permissions ");
			strSql.Append(" where PermissionID="+PermissionID+"" );
			try
			{
				SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text,strSql.ToString());
			}
			catch (SqlException e)
			{
				throw new Exception(e.Message);
			}
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public ObneLin.CMS.Model.mblog_Permissions GetModel(int PermissionID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * from t_Permissions ");
			strSql.Append(" where PermissionID="+PermissionID+"" );
			ObneLin.CMS.Model.mblog_Permissions model=new ObneLin.CMS.Model.mblog_Permissions();
			DataSet ds=SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
			// PermissionID is copied from the argument rather than read from the row, and the
			// model is discarded in favour of null when no row matches.
			model.PermissionID=PermissionID;
			if(ds.Tables[0].Rows.Count>0)
			{
				model.Description=ds.Tables[0].Rows[0]["Description"].ToString();
				// An empty string means the column is NULL, which leaves CategoryID at its
				// default.
				if(ds.Tables[0].Rows[0]["CategoryID"].ToString()!="")
				{
					model.CategoryID=int.Parse(ds.Tables[0].Rows[0]["CategoryID"].ToString());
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
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * from t_Permissions ");
			// strWhere is a raw SQL condition; blank means all rows, and results are always
			// ordered by PermissionID.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by PermissionID ");
			return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
		}
		#endregion  BasicMethod
	}
}
