/*
 * Manages vote records in t_vote, each holding a title, a vote text, a votenum text, a flag and a
 * vote type. Add, both Update overloads and Delete catch SqlException and throw a plain Exception
 * carrying only the message. GetModel and GetList let database errors through unchanged. Text
 * fields are passed as parameters, with null sent as an empty string, while flag, votetype and
 * voteid are written into the SQL text.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ObneLin.CMS.Model;
namespace ObneLin.CMS.SqlServerTask
{
	/// <summary>
	/// 数据访问类:st_vote
	/// </summary>
	public class st_vote
	{
        /// <summary>
        /// One connection string, read from the SQLConnString setting and shared by all instances
        /// of the class.
        /// </summary>
        public static readonly string sqlConnectionString = System.Configuration.ConfigurationManager.AppSettings["SQLConnString"];
 		public st_vote()
		{}
		#region  BasicMethod



		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
            return 0;
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int voteid)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from t_vote where voteid="+voteid);
            return true;
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(ObneLin.CMS.Model.t_vote model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into t_vote(");
			strSql.Append("votetitle,vote,votenum,flag,votetype");
			strSql.Append(")");
			strSql.Append(" values (");
			strSql.Append("@votetitle,");
			strSql.Append("@vote,");
			strSql.Append("@votenum,");
			// flag and votetype are concatenated as integers, so flag 1 and votetype 2 end the
			// values list with "@votenum,1,2)".
			strSql.Append(""+model.flag+",");
			strSql.Append(""+model.votetype+"");
			strSql.Append(")");
            SqlParameter[] parameters = {
                new SqlParameter("@votetitle", model.votetitle ?? ""),
                new SqlParameter("@vote", model.vote ?? ""),
                new SqlParameter("@votenum", model.votenum ?? "")
            };
            int result = 0;
            try
            {
                // The identity select is appended after a space as a second statement in the same
                // batch. Convert.ToInt32 turns a null scalar into 0, so in that case the method
                // returns 0.
                result = Convert.ToInt32(SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString() + " select  @@identity", parameters));

            }
            catch (SqlException E)
            {
                // The new Exception keeps E.Message but drops the SqlException type, its error
                // number and its original stack trace.
                throw new Exception(E.Message);
            }
            return result;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(ObneLin.CMS.Model.t_vote model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update t_vote set ");
			strSql.Append("votetitle=@votetitle,");
			strSql.Append("vote=@vote,");
			strSql.Append("votenum=@votenum,");
			strSql.Append("flag=" + model.flag+",");
            strSql.Append("votetype=" + model.votetype);
			// The row is chosen by model.voteid, and every other column is overwritten from the
			// model.
			strSql.Append(" where voteid=" + model.voteid);
            SqlParameter[] parameters = {
                new SqlParameter("@votetitle", model.votetitle ?? ""),
                new SqlParameter("@vote", model.vote ?? ""),
                new SqlParameter("@votenum", model.votenum ?? "")
            };
            try
            {
                SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
            }
            catch (SqlException E)
            {
                throw new Exception(E.Message);
            }
		}
        /// <summary>
        /// Changes only votenum for one vote; voteid and votenum both arrive as strings and are
        /// bound as parameters, so the rest of the record does not need to be loaded.
        /// </summary>
        public void Update(string voteid,string votenum)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update t_vote set ");
            strSql.Append("votenum=@votenum");
            strSql.Append(" where voteid=@voteid");
            SqlParameter[] parameters = {
                new SqlParameter("@votenum", votenum ?? ""),
                new SqlParameter("@voteid", voteid ?? "")
            };
            try
            {
                SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
            }
            catch (SqlException E)
            {
                throw new Exception(E.Message);
            }
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int voteid)
		{

            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete t_vote ");
                strSql.Append(" where voteid=" + voteid);
                SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
            }
            catch (SqlException E)
            {
                throw new Exception(E.Message);
            }
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public ObneLin.CMS.Model.t_vote GetModel(int voteid)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  ");
			strSql.Append(" voteid,votetitle,vote,votenum,flag,votetype ");
			strSql.Append(" from t_vote ");
			strSql.Append(" where voteid="+voteid);
			ObneLin.CMS.Model.t_vote model=new ObneLin.CMS.Model.t_vote();
			DataSet ds=SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
			// An unknown voteid gives null. A NULL flag or votetype leaves the model's default
			// because DBNull yields an empty string, while non-numeric text makes int.Parse throw.
			if(ds.Tables[0].Rows.Count>0)
			{
				if(ds.Tables[0].Rows[0]["voteid"].ToString()!="")
				{
					model.voteid=int.Parse(ds.Tables[0].Rows[0]["voteid"].ToString());
				}
				model.votetitle=ds.Tables[0].Rows[0]["votetitle"].ToString();  
				model.vote=ds.Tables[0].Rows[0]["vote"].ToString();
				model.votenum=ds.Tables[0].Rows[0]["votenum"].ToString();
				if(ds.Tables[0].Rows[0]["flag"].ToString()!="")
				{
					model.flag=int.Parse(ds.Tables[0].Rows[0]["flag"].ToString());
				}
                if (ds.Tables[0].Rows[0]["votetype"].ToString() != "")
                {
                    model.votetype = int.Parse(ds.Tables[0].Rows[0]["votetype"].ToString());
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
			strSql.Append("select voteid,votetitle,vote,votenum,flag,votetype ");
			strSql.Append(" FROM t_vote ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
            // Rows come highest voteid first. strWhere must be non-null and is inserted before the
            // ORDER BY, and a blank string lists every vote.
            strSql.Append(" order by voteid desc");
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
