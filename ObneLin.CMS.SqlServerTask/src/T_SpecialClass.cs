/*
 * Reads and writes rows of the T_SpecialClass table. It builds SQL text from a model object and
 * passes it to SqlHelper, with a connection string read once from app settings. Add and Update
 * write only the model fields that are non-null. Text values are quoted with each apostrophe
 * doubled, and numbers and dates are written as they print. GetModel maps the first returned row
 * into a new model, and both GetList overloads append the caller's filter and ordering text as
 * given. The only state shared between calls is the static connection string, so the methods can
 * be called in any order.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Configuration;

using ObneLin.CMS.Model;
namespace ObneLin.CMS.SqlServerTask
{
	/// <summary>
	/// T_SpecialClass
	/// </summary>
	public class T_SpecialClass
	{
        /// <summary>
        /// Read once when the type is first used; it is null if "SQLConnString" is missing from
        /// appSettings.
        /// </summary>
        public static readonly string sqlConnectionString = ConfigurationManager.AppSettings["SQLConnString"];
		public T_SpecialClass()
		{}

		/// <summary>
		/// Doubles each apostrophe so the value stays inside one SQL string literal, e.g. O'Neil
		/// becomes O''Neil; null is returned as null.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		#region  BasicMethod
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(ObneLin.CMS.Model.T_SpecialClass model)
		{
			// strSql1 collects column names and strSql2 the matching values in the same order, and
			// each entry ends with a comma.
			StringBuilder strSql=new StringBuilder();
			StringBuilder strSql1=new StringBuilder();
			StringBuilder strSql2=new StringBuilder();
			if (model.ClassName != null)
			{
				strSql1.Append("ClassName,");
				strSql2.Append("'"+EscapeSql(model.ClassName)+"',");
			}
			if (model.Note != null)
			{
				strSql1.Append("Note,");
				strSql2.Append("'"+EscapeSql(model.Note)+"',");
			}
			if (model.TemplateID != null)
			{
				strSql1.Append("TemplateID,");
				strSql2.Append("'"+EscapeSql(model.TemplateID)+"',");
			}
			if (model.OrderID != null)
			{
				strSql1.Append("OrderID,");
				// OrderID is written unquoted as a number, while AddDate below is quoted in
				// whatever form its ToString gives under the current culture.
				strSql2.Append(""+model.OrderID+",");
			}
			if (model.AddDate != null)
			{
				strSql1.Append("AddDate,");
				strSql2.Append("'"+model.AddDate+"',");
			}
			strSql.Append("insert into T_SpecialClass(");
			// Drops the trailing comma, e.g. "ClassName,Note," becomes "ClassName,Note"; if every
			// field is null the builder is empty, Length - 1 is -1, and Remove throws.
			strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
			strSql.Append(")");
			strSql.Append(" values (");
			strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
			strSql.Append(")");
			// The second statement returns the identity value produced by the insert; it is
			// converted to int, and a null result gives 0.
			strSql.Append(";select @@IDENTITY");
			object obj = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString());
			if (obj == null)
			{
				return 0;
			}
			else
			{
				return Convert.ToInt32(obj);
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(ObneLin.CMS.Model.T_SpecialClass model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_SpecialClass set ");
			// When null, ClassName, OrderID and AddDate are left out and keep their stored values,
			// but Note and TemplateID are set to SQL NULL.
			if (model.ClassName != null)
			{
				strSql.Append("ClassName='"+EscapeSql(model.ClassName)+"',");
			}
			if (model.Note != null)
			{
				strSql.Append("Note='"+EscapeSql(model.Note)+"',");
			}
			else
			{
				strSql.Append("Note= null ,");
			}
			if (model.TemplateID != null)
			{
				strSql.Append("TemplateID='"+EscapeSql(model.TemplateID)+"',");
			}
			else
			{
				strSql.Append("TemplateID= null ,");
			}
			if (model.OrderID != null)
			{
				strSql.Append("OrderID="+model.OrderID+",");
			}
			if (model.AddDate != null)
			{
				strSql.Append("AddDate='"+model.AddDate+"',");
			}
			// Removes the last comma before the where clause; Note and TemplateID always add a
			// part, so at least one comma is present.
			int n = strSql.ToString().LastIndexOf(",");
			strSql.Remove(n, 1);
			strSql.Append(" where ClassID="+model.ClassID+"");

			int rows=SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
			
			// True when at least one row had the given ClassID.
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
		public bool Delete(int ClassID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_SpecialClass ");
			strSql.Append(" where ClassID="+ClassID+"" );
			int rows=SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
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
		/// 得到一个对象实体
		/// </summary>
		public ObneLin.CMS.Model.T_SpecialClass GetModel(int ClassID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1  ");
			strSql.Append(" ClassID,ClassName,Note,TemplateID,OrderID,AddDate ");
			strSql.Append(" from T_SpecialClass ");
			strSql.Append(" where ClassID="+ClassID+"" );
			ObneLin.CMS.Model.T_SpecialClass model=new ObneLin.CMS.Model.T_SpecialClass();
			DataSet ds=SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
			// DBNull columns print as "", so those properties keep their defaults; when no row
			// comes back the result is null, not an empty model.
			if(ds.Tables[0].Rows.Count>0)
			{
				if(ds.Tables[0].Rows[0]["ClassID"]!=null && ds.Tables[0].Rows[0]["ClassID"].ToString()!="")
				{
					model.ClassID=int.Parse(ds.Tables[0].Rows[0]["ClassID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["ClassName"]!=null && ds.Tables[0].Rows[0]["ClassName"].ToString()!="")
				{
					model.ClassName=ds.Tables[0].Rows[0]["ClassName"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Note"]!=null && ds.Tables[0].Rows[0]["Note"].ToString()!="")
				{
					model.Note=ds.Tables[0].Rows[0]["Note"].ToString();
				}
				if(ds.Tables[0].Rows[0]["TemplateID"]!=null && ds.Tables[0].Rows[0]["TemplateID"].ToString()!="")
				{
					model.TemplateID=ds.Tables[0].Rows[0]["TemplateID"].ToString();
				}
				if(ds.Tables[0].Rows[0]["OrderID"]!=null && ds.Tables[0].Rows[0]["OrderID"].ToString()!="")
				{
					model.OrderID=int.Parse(ds.Tables[0].Rows[0]["OrderID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["AddDate"]!=null && ds.Tables[0].Rows[0]["AddDate"].ToString()!="")
				{
					model.AddDate=DateTime.Parse(ds.Tables[0].Rows[0]["AddDate"].ToString());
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
			strSql.Append("select ClassID,ClassName,Note,TemplateID,OrderID,AddDate ");
			strSql.Append(" FROM T_SpecialClass ");
			// strWhere is appended after "where" exactly as given; empty or whitespace text adds
			// no filter, and null throws on Trim.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A Top of zero or less selects every row.
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ClassID,ClassName,Note,TemplateID,OrderID,AddDate ");
			strSql.Append(" FROM T_SpecialClass ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// filedOrder is always appended, so it has to be usable order-by text such as "OrderID
			// asc".
			strSql.Append(" order by " + filedOrder);
			return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
