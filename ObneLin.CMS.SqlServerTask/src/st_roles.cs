using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Text;
using ObneLin.CMS.Config;
using ObneLin.CMS.Model;

namespace ObneLin.CMS.SqlServerTask
{
	/// <summary>
	/// 数据访问类:blog_Roles
	/// </summary>
	public class st_roles
	{
		public static readonly string sqlConnectionString=ConfigurationManager.AppSettings["SQLConnString"];		 	
		public st_roles()
		{}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(mt_Roles model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into t_Roles(");
			strSql.Append("Description");
			strSql.Append(")");
			strSql.Append(" values (");
			strSql.Append("@Description");
			strSql.Append(")");
			try
			{
				SqlHelper.ExecuteNonQuery(sqlConnectionString,CommandType.Text,strSql.ToString(),new SqlParameter("@Description",(object)model.Description??""));
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// 修改一条数据
		/// </summary>
		public void Update(mt_Roles model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update t_Roles set ");
			strSql.Append("Description=@Description");
			strSql.Append(" where RoleID="+model.RoleID);
			try
			{
				SqlHelper.ExecuteNonQuery(sqlConnectionString,CommandType.Text,strSql.ToString(),new SqlParameter("@Description",(object)model.Description??""));
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete t_Roles ");
			strSql.Append(" where RoleID="+ID);
			try
			{
				SqlHelper.ExecuteNonQuery(sqlConnectionString,CommandType.Text,strSql.ToString());
			}
			catch
			{
				throw;
			}

		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public mt_Roles GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * from t_Roles ");
			strSql.Append(" where RoleID="+ID);
			mt_Roles model=new mt_Roles();
			DataSet ds=SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
			model.RoleID=ID;
			if(ds.Tables[0].Rows.Count>0)
			{
				if(ds.Tables[0].Rows[0]["RoleID"].ToString()!="")
				{
					model.RoleID=int.Parse(ds.Tables[0].Rows[0]["RoleID"].ToString());
				}
				model.Description=ds.Tables[0].Rows[0]["Description"].ToString();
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
			strSql.Append("select * from t_Roles ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by RoleID ");
			return SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
		}

	}
}
