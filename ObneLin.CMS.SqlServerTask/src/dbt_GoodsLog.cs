/*
 * Reads and writes log rows in T_Goods_LOG, each holding a log type and mode, free text, a user
 * name, an operation date, a goods ID, a client IP and a goods type. Add and Update write the
 * numeric fields and the date into the statement text and pass the string fields as parameters.
 * Both fill UserIP from Tools.GetClientIP() at call time instead of from the model. GetModel maps
 * one row back into an mt_GoodsLog, and GetList returns a DataSet filtered by SQL text supplied by
 * the caller.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ObneLin.FrameWork.Common;
using ObneLin.CMS.Model;
namespace ObneLin.CMS.SqlServerTask
{
	/// <summary>
	/// 数据访问类:dbt_GoodsLog
	/// </summary>
	public class dbt_GoodsLog
	{
        public static readonly string sqlConnectionString = System.Configuration.ConfigurationManager.AppSettings["SQLConnString"];
 		public dbt_GoodsLog()
		{}
		#region  BasicMethod



		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(ObneLin.CMS.Model.mt_GoodsLog model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_Goods_LOG(");
			strSql.Append("LogType,LogInfo,UserName,OperDate,LogMode,GoodsID,UserIP,GoodsType");
			strSql.Append(")");
			strSql.Append(" values (");
            strSql.Append(model.LogType + ",");
            strSql.Append("@LogInfo,");
            strSql.Append("@UserName,");
            // The date is converted to text with DateTime's default formatting for the current
            // culture and then quoted, so the database must accept that text as a date. The same
            // applies in Update.
            strSql.Append("'" + model.OperDate + "',");
            strSql.Append(model.LogMode + ",");
            strSql.Append("@GoodsID,");
            strSql.Append("@UserIP,");
            strSql.Append(model.GoodsType);
			strSql.Append(")");
			strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
                new SqlParameter("@LogInfo", model.LogInfo ?? ""),
                new SqlParameter("@UserName", model.UserName ?? ""),
                new SqlParameter("@GoodsID", model.GoodsID ?? ""),
                new SqlParameter("@UserIP", Tools.GetClientIP() ?? "")
            };
            object o = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
			// A null scalar is reported as 1; otherwise the new LogID from @@IDENTITY is returned.
			if (o == null)
			{
				return 1;
			}
			else
			{
				return Convert.ToInt32(o);
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(ObneLin.CMS.Model.mt_GoodsLog model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_Goods_LOG set ");
			strSql.Append("LogType=" + model.LogType + ",");
			strSql.Append("LogInfo=@LogInfo,");
			strSql.Append("UserName=@UserName,");
			strSql.Append("OperDate='" + model.OperDate + "',");
			strSql.Append("LogMode=" + model.LogMode + ",");
			strSql.Append("GoodsID=@GoodsID,");
            strSql.Append("UserIP=@UserIP,");
			strSql.Append("GoodsType=" + model.GoodsType);
			// Every column except LogID is rewritten, and UserIP is replaced with whatever
			// Tools.GetClientIP() returns when Update is called.
			strSql.Append(" where LogID=" + model.LogID + " ");
            SqlParameter[] parameters = {
                new SqlParameter("@LogInfo", model.LogInfo ?? ""),
                new SqlParameter("@UserName", model.UserName ?? ""),
                new SqlParameter("@GoodsID", model.GoodsID ?? ""),
                new SqlParameter("@UserIP", Tools.GetClientIP() ?? "")
            };
            // The statement runs through ExecuteScalar and its result is discarded; only the
            // change to the row matters.
            SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int LogID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete T_Goods_LOG ");
			strSql.Append(" where LogID=" + LogID + " ");
            SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString());
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public ObneLin.CMS.Model.mt_GoodsLog GetModel(int LogID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select   ");
			strSql.Append(" LogID,LogType,LogInfo,UserName,OperDate,LogMode,GoodsID,UserIP,GoodsType ");
			strSql.Append(" from T_Goods_LOG ");
			strSql.Append(" where LogID=" + LogID + " ");
			ObneLin.CMS.Model.mt_GoodsLog model=new ObneLin.CMS.Model.mt_GoodsLog();
			DataSet ds=SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
			if(ds.Tables[0].Rows.Count>0)
			{
				if(ds.Tables[0].Rows[0]["LogID"].ToString()!="")
				{
					model.LogID=int.Parse(ds.Tables[0].Rows[0]["LogID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["LogType"].ToString()!="")
				{
					model.LogType=int.Parse(ds.Tables[0].Rows[0]["LogType"].ToString());
				}
				model.LogInfo=ds.Tables[0].Rows[0]["LogInfo"].ToString();
				model.UserName=ds.Tables[0].Rows[0]["UserName"].ToString();
				// OperDate passes through its string form and DateTime.Parse under the current
				// culture, so it round-trips only if the reading culture can parse the text the
				// database returns.
				if(ds.Tables[0].Rows[0]["OperDate"].ToString()!="")
				{
					model.OperDate=DateTime.Parse(ds.Tables[0].Rows[0]["OperDate"].ToString());
				}
				if(ds.Tables[0].Rows[0]["LogMode"].ToString()!="")
				{
					model.LogMode=int.Parse(ds.Tables[0].Rows[0]["LogMode"].ToString());
				}
				// String columns are copied as text, so a NULL GoodsID or UserIP becomes an empty
				// string rather than null.
				model.GoodsID=ds.Tables[0].Rows[0]["GoodsID"].ToString();
				model.UserIP=ds.Tables[0].Rows[0]["UserIP"].ToString();
				if(ds.Tables[0].Rows[0]["GoodsType"].ToString()!="")
				{
					model.GoodsType=int.Parse(ds.Tables[0].Rows[0]["GoodsType"].ToString());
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
			strSql.Append("select LogID,LogType,LogInfo,UserName,OperDate,LogMode,GoodsID,UserIP,GoodsType ");
			strSql.Append(" FROM T_Goods_LOG ");
			// strWhere must be non-null, and a blank value lists the whole table with no ORDER BY.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
