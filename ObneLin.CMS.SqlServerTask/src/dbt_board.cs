/*
 * Stores and lists board posts in t_board, each with a title, content, class id, add time and end
 * date. Add, Update and Delete change one row, and GetModel reads one row into an mt_board.
 * GetList, GetListTop, GetBefore and GetAfter return DataSets filtered by raw SQL text from the
 * caller and sorted on addtime. Dates are written into the SQL text as quoted strings, while
 * title, content and classid are parameters, with null sent as an empty string.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ObneLin.CMS.Model;
namespace ObneLin.CMS.SqlServerTask
{
	/// <summary>
	/// 数据访问类:dbt_board
	/// </summary>
	public class dbt_board
	{
        public static readonly string sqlConnectionString = System.Configuration.ConfigurationManager.AppSettings["SQLConnString"];
 		public dbt_board()
		{}
		#region  BasicMethod



		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(ObneLin.CMS.Model.mt_board model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into t_board(");
			strSql.Append("title,content,AddTime,ClassId,EndDate");
			strSql.Append(")");
			strSql.Append(" values (");
			strSql.Append("@title,");
			strSql.Append("@content,");
			// AddTime and EndDate are formatted by DateTime's default ToString for the current
			// culture and wrapped in quotes, so the server must be able to read that text as a
			// date.
			strSql.Append("'"+model.AddTime+"',");
			strSql.Append("@classid,");
			strSql.Append("'"+model.EndDate+"'");
			strSql.Append(")");
			strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
                new SqlParameter("@title", model.title ?? ""),
                new SqlParameter("@content", model.content ?? ""),
                new SqlParameter("@classid", model.classid ?? "")
            };
            object o = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
			// A null scalar gives 1; otherwise the @@IDENTITY value from the trailing select
			// becomes the returned id.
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
		public void Update(ObneLin.CMS.Model.mt_board model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update t_board set ");
			strSql.Append("title=@title,");
			strSql.Append("content=@content,");
			strSql.Append("AddTime='" + model.AddTime+"',");
			strSql.Append("classid=@classid,");
			strSql.Append("EndDate='" + model.EndDate+"'");
			// All five data columns are overwritten for the row whose id equals model.id.
			strSql.Append(" where id=" + model.id+" ");
            SqlParameter[] parameters = {
                new SqlParameter("@title", model.title ?? ""),
                new SqlParameter("@content", model.content ?? ""),
                new SqlParameter("@classid", model.classid ?? "")
            };
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete t_board ");
			strSql.Append(" where id=" + id+" ");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public ObneLin.CMS.Model.mt_board GetModel(int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select   ");
			strSql.Append(" id,title,content,AddTime,EndDate,classid ");
			strSql.Append(" from t_board ");
			strSql.Append(" where id=" + id+" ");
			ObneLin.CMS.Model.mt_board model=new ObneLin.CMS.Model.mt_board();
			DataSet ds=SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
			// With no matching row the method returns null. A NULL AddTime or EndDate leaves the
			// model's default date, because DBNull turns into an empty string.
			if(ds.Tables[0].Rows.Count>0)
			{
				if(ds.Tables[0].Rows[0]["id"].ToString()!="")
				{
					model.id=int.Parse(ds.Tables[0].Rows[0]["id"].ToString().Trim());
				}
				// title and classid are trimmed of surrounding whitespace; content is kept exactly
				// as stored.
				model.title=ds.Tables[0].Rows[0]["title"].ToString().Trim();
				model.content=ds.Tables[0].Rows[0]["content"].ToString();
				if(ds.Tables[0].Rows[0]["AddTime"].ToString()!="")
				{
					model.AddTime=DateTime.Parse(ds.Tables[0].Rows[0]["AddTime"].ToString());
				}
				if(ds.Tables[0].Rows[0]["EndDate"].ToString()!="")
				{
					model.EndDate=DateTime.Parse(ds.Tables[0].Rows[0]["EndDate"].ToString());
				}
				model.classid=ds.Tables[0].Rows[0]["classid"].ToString().Trim();;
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
			// This select leaves out classid, so its rows do not carry every mt_board field.
			// strWhere must be non-null and is placed before the ORDER BY, so it must not contain
			// its own ordering.
			strSql.Append("select id,title,content,AddTime,EndDate ");
			strSql.Append(" FROM t_board ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
            strSql.Append(" order by addtime desc ");
			return SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
		}

        public DataSet GetListTop(int n, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // n is written directly into TOP, so GetListTop(5, "") runs "select top 5 ..." and
            // returns the five rows with the latest addtime.
            strSql.Append("select top " + n + " id,title,content,AddTime,EndDate ");
            strSql.Append(" FROM t_board ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by addtime desc ");
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        public DataSet GetBefore(int n, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Returns at most one row: the one with the latest addtime among the rows matching
            // strWhere.
            strSql.Append("select top 1 id,title,content,AddTime,EndDate ");
            strSql.Append(" FROM t_board ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by addtime desc ");
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        public DataSet GetAfter(int n, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top 1 id,title,content,AddTime,EndDate ");
            strSql.Append(" FROM t_board ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Ascending order makes the single returned row the one with the earliest addtime
            // among the rows matching strWhere, the opposite of GetBefore.
            strSql.Append(" order by addtime asc ");
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }
        #endregion  BasicMethod
	}
}
