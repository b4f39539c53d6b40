/*
 * Reads and writes rows of the T_Special table through SqlHelper, using the connection string from
 * configuration. Add and Update build their column lists from the model fields that are not null.
 * They put text fields into parameters, write numeric fields and ids straight into the SQL text,
 * and strip a trailing comma before running. GetModel maps a single row into an mT_Special, while
 * the GetList overloads and GetInfo return raw DataSets with differing column sets. Delete,
 * DeleteList and Update report through a bool whether any row was affected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ObneLin.FrameWork;
using ObneLin.CMS.Model;
using System.Configuration;
namespace ObneLin.CMS.SqlServerTask
{
	/// <summary>
	/// 数据访问类:sT_Special
	/// </summary>
	public class sT_Special
	{
        /// <summary>
        /// Read once from the SQLConnString appSettings entry when the type is first used and
        /// shared by every method; instances hold no state of their own.
        /// </summary>
        public static readonly string sqlConnectionString = ConfigurationManager.AppSettings["SQLConnString"]; 
        public sT_Special()
		{}

       


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(ObneLin.CMS.Model.mT_Special model)
		{
			// strSql1 collects column names and strSql2 the matching values in the same order,
			// each entry ending in a comma; a field left null is left out of both, so its column
			// takes whatever default or NULL the table gives it.
			StringBuilder strSql=new StringBuilder();
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            List<SqlParameter> parameters = new List<SqlParameter>();
            if (model.ChannelID != null)
            {
                strSql1.Append("ChannelID,");
                // ChannelID, orders, Reopen, ChangeLink and isUpdate are written as their ToString
                // text, e.g. ChannelID 4 and orders 10 add 4, and 10, to the values list, while
                // the text fields go through SqlParameters.
                strSql2.Append("" + model.ChannelID + ",");
            }
            if (model.SpecialName != null)
            {
                strSql1.Append("SpecialName,");
                strSql2.Append("@SpecialName,");
                parameters.Add(new SqlParameter("@SpecialName", model.SpecialName));
            }
            if (model.Topicformat != null)
            {
                strSql1.Append("Topicformat,");
                strSql2.Append("@Topicformat,");
                parameters.Add(new SqlParameter("@Topicformat", model.Topicformat));
            }
            if (model.Readme != null)
            {
                strSql1.Append("Readme,");
                strSql2.Append("@Readme,");
                parameters.Add(new SqlParameter("@Readme", model.Readme));
            }
            if (model.orders != null)
            {
           
                strSql1.Append("orders,");
                strSql2.Append("" + model.orders + ",");
            }
            if (model.Reopen != null)
            {
                strSql1.Append("Reopen,");
                strSql2.Append("" + model.Reopen + ",");
            }
            if (model.SpecialDir != null)
            {
                strSql1.Append("SpecialDir,");
                strSql2.Append("@SpecialDir,");
                parameters.Add(new SqlParameter("@SpecialDir", model.SpecialDir));
            }
            if (model.ChangeLink != null)
            {
                strSql1.Append("ChangeLink,");
                strSql2.Append("" + model.ChangeLink + ",");
            }
            if (model.SpecialUrl != null)
            {
                strSql1.Append("SpecialUrl,");
                strSql2.Append("@SpecialUrl,");
                parameters.Add(new SqlParameter("@SpecialUrl", model.SpecialUrl));
            }
            if (model.isUpdate != null)
            {
                strSql1.Append("isUpdate,");
                strSql2.Append("" + model.isUpdate + ",");
            }
            if (model.PicUrl != null)
            {
                strSql1.Append("PicUrl,");
                strSql2.Append("@PicUrl,");
                parameters.Add(new SqlParameter("@PicUrl", model.PicUrl));
            }
            if (model.SpecialTemplate != null)
            {
                strSql1.Append("specialtemplate,");
                strSql2.Append("@SpecialTemplate,");
                parameters.Add(new SqlParameter("@SpecialTemplate", (object)model.SpecialTemplate ?? ""));
            }

			strSql.Append("insert into T_Special(");
			// Remove(Length-1) drops the trailing comma; if every field is null both builders are
			// empty and Remove(-1) throws ArgumentOutOfRangeException, so at least one field must
			// be set.
			strSql.Append(strSql1.ToString().Remove(strSql1.Length-1));
			strSql.Append(")");
			strSql.Append(" values (");
			strSql.Append(strSql2.ToString().Remove(strSql2.Length-1));
			strSql.Append(")");
			// The trailing select returns the last identity value generated in this session, which
			// becomes the return value; when no scalar comes back the method returns 0.
			strSql.Append(";select @@IDENTITY");
			object obj = SqlHelper.ExecuteScalar(sqlConnectionString,CommandType.Text,strSql.ToString(), parameters.ToArray());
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
		public bool Update(ObneLin.CMS.Model.mT_Special model)
		{
			StringBuilder strSql=new StringBuilder();
            List<SqlParameter> parameters = new List<SqlParameter>();
            // Fields fall into three groups. ChannelID is always written, as its value or as NULL.
            // Topicformat, Readme, Reopen, ChangeLink, SpecialUrl, isUpdate and PicUrl are written
            // as NULL when null. SpecialName, orders, SpecialDir and SpecialTemplate are skipped
            // when null, so their stored values stay as they were.
            strSql.Append("update T_Special set ");
            if (model.ChannelID != null)
            {
                strSql.Append("ChannelID=" + model.ChannelID + ",");
            }
            else
            {
                strSql.Append("ChannelID= null ,");
            }
            if (model.SpecialName != null)
            {
                strSql.Append("SpecialName=@SpecialName,");
                parameters.Add(new SqlParameter("@SpecialName", model.SpecialName));
            }
            if (model.Topicformat != null)
            {
                strSql.Append("Topicformat=@Topicformat,");
                parameters.Add(new SqlParameter("@Topicformat", model.Topicformat));
            }
            else
            {
                strSql.Append("Topicformat= null ,");
            }
            if (model.Readme != null)
            {
                strSql.Append("Readme=@Readme,");
                parameters.Add(new SqlParameter("@Readme", model.Readme));
            }
            else
            {
                strSql.Append("Readme= null ,");
            }

            if (model.orders != null)
            {
                strSql.Append("orders=" + model.orders + ",");
            }
            if (model.Reopen != null)
            {
                strSql.Append("Reopen=" + model.Reopen + ",");
            }
            else
            {
                strSql.Append("Reopen= null ,");
            }
            if (model.SpecialDir != null)
            {
                strSql.Append("SpecialDir=@SpecialDir,");
                parameters.Add(new SqlParameter("@SpecialDir", model.SpecialDir));
            }
            if (model.ChangeLink != null)
            {
                strSql.Append("ChangeLink=" + model.ChangeLink + ",");
            }
            else
            {
                strSql.Append("ChangeLink= null ,");
            }
            if (model.SpecialUrl != null)
            {
                strSql.Append("SpecialUrl=@SpecialUrl,");
                parameters.Add(new SqlParameter("@SpecialUrl", model.SpecialUrl));
            }
            else
            {
                strSql.Append("SpecialUrl= null ,");
            }
            if (model.isUpdate != null)
            {
                strSql.Append("isUpdate=" + model.isUpdate + ",");
            }
            else
            {
                strSql.Append("isUpdate= null ,");
            }
            if (model.PicUrl != null)
            {
                strSql.Append("PicUrl=@PicUrl,");
                parameters.Add(new SqlParameter("@PicUrl", model.PicUrl));
            }
            else
            {
                strSql.Append("PicUrl= null ,");
            }
            if (model.SpecialTemplate != null)
            {
                strSql.Append("specialtemplate=@SpecialTemplate,");
                parameters.Add(new SqlParameter("@SpecialTemplate", model.SpecialTemplate));
            }
            // Because ChannelID always adds an assignment, the SET list is never empty and ends in
            // a comma; text values travel as parameters and ints contain no comma, so the last
            // comma is that trailing separator, and removing it makes room for the where clause.
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);

			strSql.Append(" where SpecialID="+model.SpecialID+"");
			int rows=SqlHelper.ExecuteNonQuery(sqlConnectionString,CommandType.Text,strSql.ToString(), parameters.ToArray());
			// True means at least one row had this SpecialID; false means none matched and nothing
			// changed.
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
		public bool Delete(int SpecialID)
		{
			
			// Deletes by an id written into the SQL text; the result is false when no row had that
			// id.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_Special ");
			strSql.Append(" where SpecialID="+SpecialID+"" );
			int rows=SqlHelper.ExecuteNonQuery(sqlConnectionString,CommandType.Text,strSql.ToString());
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
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string SpecialIDlist )
		{
			List<string> ids = new List<string>();
			// Each comma-separated piece is trimmed of spaces and single quotes and kept only if
			// it parses as an int, then rewritten from the parsed value, e.g. "3, '7',x" yields
			// 3,7; a null list is treated as empty.
			foreach (string id in (SpecialIDlist ?? "").Split(','))
			{
				int value;
				if (int.TryParse(id.Trim().Trim('\''), out value))
				{
					ids.Add(value.ToString());
				}
			}
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from T_Special ");
			// If no piece parses, the list is empty and the statement reads in (), which SQL
			// Server rejects as a syntax error, so callers must pass at least one valid id.
			strSql.Append(" where SpecialID in ("+string.Join(",", ids.ToArray()) + ")  ");

			int rows=SqlHelper.ExecuteNonQuery(sqlConnectionString,CommandType.Text,strSql.ToString());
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
		public ObneLin.CMS.Model.mT_Special GetModel(int SpecialID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// top 1 limits the result to a single row even if several share the SpecialID.
			strSql.Append("select  top 1  ");
            // picurl and specialtemplate are selected in lower case and read back below by those
            // same names.
            strSql.Append(" SpecialID,ChannelID,SpecialName,Topicformat,Readme,orders,Reopen,SpecialDir,ChangeLink,SpecialUrl,isUpdate,picurl,specialtemplate ");
			strSql.Append(" from T_Special ");
			strSql.Append(" where SpecialID="+SpecialID+" ");
            ObneLin.CMS.Model.mT_Special model = new ObneLin.CMS.Model.mT_Special();
            DataSet ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
			// No row gives null rather than an empty model.
			if(ds.Tables[0].Rows.Count>0)
			{
                // A NULL column reads back as DBNull, whose ToString is empty, so each property is
                // set only when its column holds a value; otherwise it keeps the default of a new
                // mT_Special, e.g. a NULL ChannelID leaves model.ChannelID at its default.
                if (ds.Tables[0].Rows[0]["SpecialID"] != null && ds.Tables[0].Rows[0]["SpecialID"].ToString() != "")
				{
                    model.SpecialID = int.Parse(ds.Tables[0].Rows[0]["SpecialID"].ToString());
				}
                if (ds.Tables[0].Rows[0]["ChannelID"] != null && ds.Tables[0].Rows[0]["ChannelID"].ToString() != "")
				{
                    model.ChannelID = int.Parse(ds.Tables[0].Rows[0]["ChannelID"].ToString());
				}
                if (ds.Tables[0].Rows[0]["SpecialName"] != null && ds.Tables[0].Rows[0]["SpecialName"].ToString() != "")
				{
                    model.SpecialName = ds.Tables[0].Rows[0]["SpecialName"].ToString();
				}
                if (ds.Tables[0].Rows[0]["Topicformat"] != null && ds.Tables[0].Rows[0]["Topicformat"].ToString() != "")
				{
                    model.Topicformat = ds.Tables[0].Rows[0]["Topicformat"].ToString();
				}
                if (ds.Tables[0].Rows[0]["Readme"] != null && ds.Tables[0].Rows[0]["Readme"].ToString() != "")
				{
                    model.Readme = ds.Tables[0].Rows[0]["Readme"].ToString();
				}
                if (ds.Tables[0].Rows[0]["orders"] != null && ds.Tables[0].Rows[0]["orders"].ToString() != "")
				{
                    model.orders = int.Parse(ds.Tables[0].Rows[0]["orders"].ToString());
				}
                if (ds.Tables[0].Rows[0]["Reopen"] != null && ds.Tables[0].Rows[0]["Reopen"].ToString() != "")
				{
                    model.Reopen = int.Parse(ds.Tables[0].Rows[0]["Reopen"].ToString());
				}
                if (ds.Tables[0].Rows[0]["SpecialDir"] != null && ds.Tables[0].Rows[0]["SpecialDir"].ToString() != "")
				{
                    model.SpecialDir = ds.Tables[0].Rows[0]["SpecialDir"].ToString();
				}
                if (ds.Tables[0].Rows[0]["ChangeLink"] != null && ds.Tables[0].Rows[0]["ChangeLink"].ToString() != "")
				{
                    model.ChangeLink = int.Parse(ds.Tables[0].Rows[0]["ChangeLink"].ToString());
				}
                if (ds.Tables[0].Rows[0]["SpecialUrl"] != null && ds.Tables[0].Rows[0]["SpecialUrl"].ToString() != "")
				{
                    model.SpecialUrl = ds.Tables[0].Rows[0]["SpecialUrl"].ToString();
				}
                if (ds.Tables[0].Rows[0]["isUpdate"] != null && ds.Tables[0].Rows[0]["isUpdate"].ToString() != "")
				{
                    model.isUpdate = int.Parse(ds.Tables[0].Rows[0]["isUpdate"].ToString());
				}
                if (ds.Tables[0].Rows[0]["picurl"] != null && ds.Tables[0].Rows[0]["picurl"].ToString() != "")
				{
                    model.PicUrl = ds.Tables[0].Rows[0]["picurl"].ToString();
				}
                if (ds.Tables[0].Rows[0]["specialtemplate"] != null && ds.Tables[0].Rows[0]["specialtemplate"].ToString() != "")
                {
                    model.SpecialTemplate = ds.Tables[0].Rows[0]["specialtemplate"].ToString();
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
            // This overload leaves out picurl and specialtemplate, so consumers of its DataSet
            // won't find those columns; strWhere is appended as raw SQL after where, blank means
            // no filter and null throws at Trim.
            strSql.Append("select SpecialID,ChannelID,SpecialName,Topicformat,Readme,orders,Reopen,SpecialDir,ChangeLink,SpecialUrl,isUpdate ");
			strSql.Append(" FROM T_Special ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A Top of zero or less omits the top clause and returns every matching row; Top 5
			// gives select  top 5 SpecialID,... .
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
            // Unlike the single-argument overload this list includes picurl, but still not
            // specialtemplate.
            strSql.Append(" SpecialID,ChannelID,SpecialName,Topicformat,Readme,orders,Reopen,SpecialDir,ChangeLink,SpecialUrl,isUpdate,picurl ");
			strSql.Append(" FROM T_Special ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// filedOrder is appended as raw SQL and is required: an empty value leaves order by
			// with nothing after it, which SQL Server rejects.
			strSql.Append(" order by " + filedOrder);
			return SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
		}

        /// <summary>
        /// Returns up to count rows with every T_Special column, optionally limited to one
        /// SpecialID.
        /// </summary>
        public DataSet GetInfo(string specialid, string orders, string count)
        {
            int top;
            // A count that isn't an integer leaves top at 0, and top 0 returns an empty table that
            // still has the column schema.
            int.TryParse(count, out top);
            StringBuilder strSql = new StringBuilder();
            // where 1=1 lets the optional and condition be appended without checking whether a
            // where clause already exists.
            strSql.Append(@"select top " + top + " * from t_special where 1=1 ");
            // specialid "0" means no id filter; any other value, including null, adds a comparison
            // against the @specialid parameter, with null sent as ''.
            if (specialid != "0")
            {
                strSql.Append(@" and specialid=@specialid");
            }
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString(), new SqlParameter("@specialid", (object)specialid ?? ""));
        }
	}
}
