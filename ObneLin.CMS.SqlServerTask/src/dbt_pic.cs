/*
 * Reads and writes picture records in the T_PIC table, mapping rows to and from mt_pic objects.
 * Every method builds its SQL text and runs it through SqlHelper with the shared static connection
 * string, so calls need no order and keep no state between them. Numeric and date values are
 * written into the SQL text itself, while the string fields of a record go through SqlParameters
 * with null replaced by an empty string. Add returns the new row's identity from the same batch.
 * GetPicByGoodsID runs GetList and builds a display URL from the first matching row, or from a
 * placeholder image when none matches.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ObneLin.FrameWork;
using ObneLin.CMS.Model;
using System.Configuration;
using ObneLin.CMS.IDbTask;
using log4net;

namespace ObneLin.CMS.SqlServerTask
{
	/// <summary>
	/// 数据访问类:dbt_pic
	/// </summary>
	public class dbt_pic
	{
        /// <summary>
        /// Per-instance logger under the name "evrito"; in this class only Add writes to it.
        /// </summary>
        ILog logger = LogManager.GetLogger("evrito");
		public static readonly string sqlConnectionString = System.Configuration.ConfigurationManager.AppSettings["SQLConnString"];
		public dbt_pic()
		{}
		#region  BasicMethod



		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(ObneLin.CMS.Model.mt_pic model)
		{
			StringBuilder strSql=new StringBuilder();
			
			strSql.Append("insert into T_PIC(");
			strSql.Append("goods_type,goods_id,up_data,up_user,title,introduce,url,ischeck,pic_name,status");
			strSql.Append(")");
			strSql.Append(" values (");
			// goods_type, ischeck and status are concatenated as numbers and up_data as quoted
			// text; the string fields below use parameters instead.
			strSql.Append(""+model.goods_type+",");
			strSql.Append("@goods_id,");
			// up_data is written through DateTime.ToString, so its text follows the current
			// culture of the process, and the server must be able to parse that format.
			strSql.Append("'"+model.up_data+"',");
			strSql.Append("@up_user,");
			strSql.Append("@title,");
			strSql.Append("@introduce,");
			strSql.Append("@url,");
			strSql.Append(""+model.ischeck+",");
			strSql.Append("@pic_name,");
			strSql.Append(""+model.status+"");
            strSql.Append(")");
            // Batched into the same command so SCOPE_IDENTITY returns the identity created by this
            // insert, which ExecuteScalar then reads as the single result.
            strSql.Append(";select SCOPE_IDENTITY()");
            // A null string is replaced by "" because an SqlParameter whose value is null counts
            // as not supplied and makes the command fail.
            SqlParameter[] parameters = {
                new SqlParameter("@goods_id", model.goods_id ?? ""),
                new SqlParameter("@up_user", model.up_user ?? ""),
                new SqlParameter("@title", model.title ?? ""),
                new SqlParameter("@introduce", model.introduce ?? ""),
                new SqlParameter("@url", model.url ?? ""),
                new SqlParameter("@pic_name", model.pic_name ?? "")
            };

            object obj = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
            // Logged only after the insert succeeds. The logged text shows the parameter names,
            // not their values.
            logger.Info(strSql.ToString());
            // A null result is reported as 1. Otherwise SCOPE_IDENTITY comes back as a decimal,
            // and Convert.ToInt32 turns, for example, 57M into 57.
            if (obj == null)
            {
                return 1;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(ObneLin.CMS.Model.mt_pic model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_PIC set ");
			strSql.Append("up_data='"+model.up_data+"',");
			strSql.Append("up_user=@up_user,");
			strSql.Append("url=@url,");
			strSql.Append("pic_name=@pic_name");
            strSql.Append(" where id=" + model.id + " ");
            SqlParameter[] parameters = {
                new SqlParameter("@up_user", model.up_user ?? ""),
                new SqlParameter("@url", model.url ?? ""),
                new SqlParameter("@pic_name", model.pic_name ?? "")
            };
			SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update2(ObneLin.CMS.Model.mt_pic model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_PIC set ");
            strSql.Append("goods_type=" + model.goods_type + ",");
            strSql.Append("goods_id=@goods_id,");
            strSql.Append("up_data='" + model.up_data + "',");
            strSql.Append("up_user=@up_user,");
            strSql.Append("title=@title,");
            strSql.Append("introduce=@introduce,");
            strSql.Append("url=@url,");
            strSql.Append("ischeck=" + model.ischeck + ",");
            strSql.Append("pic_name=@pic_name,");
            strSql.Append("status=" + model.status + "");
            strSql.Append(" where id=" + model.id + " ");
            SqlParameter[] parameters = {
                new SqlParameter("@goods_id", model.goods_id ?? ""),
                new SqlParameter("@up_user", model.up_user ?? ""),
                new SqlParameter("@title", model.title ?? ""),
                new SqlParameter("@introduce", model.introduce ?? ""),
                new SqlParameter("@url", model.url ?? ""),
                new SqlParameter("@pic_name", model.pic_name ?? "")
            };
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// Overload that changes only the ischeck column of one row, both values inlined as
        /// integers.
        /// </summary>
        public void Update2(int ischeck ,int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_PIC set ");
            strSql.Append("ischeck=" + ischeck);
            strSql.Append(" where id=" + id + " ");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// Sets only the status column of the row with this id.
        /// </summary>
        public void UpdateStatus(int status, int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_PIC set ");
            strSql.Append("status=" + status);
            strSql.Append(" where id=" + id + " ");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int goods_id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete T_PIC ");
            // Matches on goods_id rather than the key, so every picture row for that goods ID is
            // removed; DeletebyID removes a single row by id.
            strSql.Append(" where goods_id=" + goods_id + " ");
			SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
		}

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void DeletebyID(int ID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete T_PIC ");
            strSql.Append(" where id=" + ID + " ");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public ObneLin.CMS.Model.mt_pic GetModel(string goods_id)
		{
			
			StringBuilder strSql=new StringBuilder();
			// top 1 has no order by, so when several rows share a goods_id, the server picks which
			// one is returned.
			strSql.Append("select  top 1  ");
			strSql.Append(" id,goods_type,goods_id,up_data,up_user,title,introduce,url,ischeck,pic_name,status");
			strSql.Append(" from T_PIC ");
            strSql.Append(" where goods_id=@goods_id ");
            SqlParameter[] parameters = {
                new SqlParameter("@goods_id", goods_id ?? "")
            };
			// The model is created before the query; it is returned only if a row exists.
			ObneLin.CMS.Model.mt_pic model=new ObneLin.CMS.Model.mt_pic();
			DataSet ds=SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString(),parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
				// A DBNull column gives "" from ToString, so guarded fields keep the model's
				// defaults when null, while unguarded string fields become "".
				if(ds.Tables[0].Rows[0]["id"].ToString()!="")
				{
					model.id=int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
				}
				if(ds.Tables[0].Rows[0]["goods_type"].ToString()!="")
				{
					model.goods_type=int.Parse(ds.Tables[0].Rows[0]["goods_type"].ToString());
				}
				if(ds.Tables[0].Rows[0]["goods_id"].ToString()!="")
				{
					model.goods_id=ds.Tables[0].Rows[0]["goods_id"].ToString();
				}
				if(ds.Tables[0].Rows[0]["up_data"].ToString()!="")
				{
					// DateTime.Parse uses the current culture, so the text produced by ToString on
					// the previous line parses back in the same process culture.
					model.up_data=DateTime.Parse(ds.Tables[0].Rows[0]["up_data"].ToString());
				}
				model.up_user=ds.Tables[0].Rows[0]["up_user"].ToString();
				model.title=ds.Tables[0].Rows[0]["title"].ToString();
				model.introduce=ds.Tables[0].Rows[0]["introduce"].ToString();
				model.url=ds.Tables[0].Rows[0]["url"].ToString();
				if(ds.Tables[0].Rows[0]["ischeck"].ToString()!="")
				{
					model.ischeck=int.Parse(ds.Tables[0].Rows[0]["ischeck"].ToString());
				}
				model.pic_name=ds.Tables[0].Rows[0]["pic_name"].ToString();
				if(ds.Tables[0].Rows[0]["status"].ToString()!="")
				{
					model.status=int.Parse(ds.Tables[0].Rows[0]["status"].ToString());
				}
				return model;
			}
			else
			{
				// No matching row gives null, so callers must check before using the result.
				return null;
			}
		}

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ObneLin.CMS.Model.mt_pic GetModel2(int id)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1  ");
            strSql.Append(" id,goods_type,goods_id,up_data,up_user,title,introduce,url,ischeck,pic_name,status");
            strSql.Append(" from T_PIC ");
            // Same mapping as GetModel, but keyed by the primary key, which is concatenated as an
            // integer.
            strSql.Append(" where id=" + id + " ");
            ObneLin.CMS.Model.mt_pic model = new ObneLin.CMS.Model.mt_pic();
            DataSet ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                if (ds.Tables[0].Rows[0]["goods_type"].ToString() != "")
                {
                    model.goods_type = int.Parse(ds.Tables[0].Rows[0]["goods_type"].ToString());
                }
                if (ds.Tables[0].Rows[0]["goods_id"].ToString() != "")
                {
                    model.goods_id = ds.Tables[0].Rows[0]["goods_id"].ToString();
                }
                if (ds.Tables[0].Rows[0]["up_data"].ToString() != "")
                {
                    model.up_data = DateTime.Parse(ds.Tables[0].Rows[0]["up_data"].ToString());
                }
                model.up_user = ds.Tables[0].Rows[0]["up_user"].ToString();
                model.title = ds.Tables[0].Rows[0]["title"].ToString();
                model.introduce = ds.Tables[0].Rows[0]["introduce"].ToString();
                model.url = ds.Tables[0].Rows[0]["url"].ToString();
                if (ds.Tables[0].Rows[0]["ischeck"].ToString() != "")
                {
                    model.ischeck = int.Parse(ds.Tables[0].Rows[0]["ischeck"].ToString());
                }
                model.pic_name = ds.Tables[0].Rows[0]["pic_name"].ToString();
                if (ds.Tables[0].Rows[0]["status"].ToString() != "")
                {
                    model.status = int.Parse(ds.Tables[0].Rows[0]["status"].ToString());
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
			strSql.Append("select id,goods_type,goods_id,up_data,up_user,title,introduce,url,ischeck,pic_name,status");
			strSql.Append(" FROM T_PIC ");
			// As in the other list query, a blank filter returns every row, and a null filter
			// throws on Trim.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text,strSql.ToString());
		}
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public DataSet GetList2(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Returns at most four rows with every column of T_PIC; without order by, which four
            // is up to the server.
            strSql.Append("select top 4 *");
            strSql.Append(" FROM T_PIC ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        public string GetPicByGoodsID(string Goods_id, string type,bool source)
        {
            ObneLin.CMS.SqlServerTask.dbt_pic pic = new ObneLin.CMS.SqlServerTask.dbt_pic();
            // Doubling single quotes keeps the goods ID inside the string literal; a null ID is
            // queried as an empty one.
            DataSet ds = pic.GetList("goods_id='" + (Goods_id ?? "").Replace("'", "''") + "'");
            string ulr = "";
            // "s_" is put in front of the stored file name unless source is true. For example, url
            // "upload/" and pic_name "a.jpg" give "upload/s_a.jpg", or "upload/a.jpg" when source
            // is true.
            string xiaotu="s_";
            if (source) xiaotu = "";
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Only the first matching row is used, and the url value must already end with its
                // own separator because nothing is inserted between the parts.
                ulr = ds.Tables[0].Rows[0]["url"].ToString() + xiaotu + ds.Tables[0].Rows[0]["pic_name"].ToString();
            }
            else
            {
                // The comparison is exact and case-sensitive; any other type, including null, gets
                // the pic_no placeholder.
                if (type == "mobile")
                {
                    ulr = @"images\mobileno.jpg";
                }
                else
                { 
                ulr = @"images\pic_no.jpg";
                }
            }
            // ImgShowUrl is put in front without adding a separator, so the placeholder paths with
            // backslashes are appended to it as they stand.
            return ObneLin.CMS.Config.SysConfig.ImgShowUrl+ulr;

        }

		#endregion  BasicMethod
	}
}
