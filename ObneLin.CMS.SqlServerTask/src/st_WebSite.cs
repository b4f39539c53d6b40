/*
 * Manages site rows in t_website as a tree, and reads and writes single settings in blog_config,
 * all through SqlHelper with SQL text built by concatenation. Each site row carries ParentPath, a
 * comma-separated list of ids from the root down to the row itself. Add fills in ParentPath after
 * the insert has produced an id, and Update recomputes it from the parent's stored path, which
 * GetDBClassByParentID reads. The blog_config getters return one column of the first row as a
 * string, and the setters write that column on every row. BindWebSite flattens the site tree into
 * a DataTable in display order, indenting each child's name by its depth.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Configuration;
using ObneLin.CMS.IDbTask;
using ObneLin.CMS.Model;
namespace ObneLin.CMS.SqlServerTask
{
	/// <summary>
	/// 数据访问类:blog_webSite
	/// </summary>
	public class st_WebSite
	{
        /// <summary>
        /// Read once from the SQLConnString app setting; every method uses it.
        /// </summary>
        public static readonly string sqlConnectionString =	ConfigurationManager.AppSettings["SQLConnString"];
		public st_WebSite()
		{}

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlEscape(object value)
        {
            // Turns any value into text with single quotes doubled, for example O'Neil becomes
            // O''Neil. Null becomes an empty string, so a null property is stored as '' rather
            // than NULL.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        #region 根据站点ID得到mt_website类对象
        /// <summary>
        /// 根据站点ID得到mt_website类对象,只读取ParentPath
        /// </summary>
        private ObneLin.CMS.Model.mt_website GetDBClassByParentID(int ParentID)
        {
            // Reads the whole row but keeps only ParentPath.
            string strSql = "select * from t_website where id=" + ParentID;
            SqlDataReader rd;
            ObneLin.CMS.Model.mt_website model = new ObneLin.CMS.Model.mt_website();
            // Every exception is caught and ignored, so a failed query and a missing row both
            // return a fresh model whose ParentPath was never set from the database.
            try
            {
                // The using disposes the reader after the single Read, whether or not a row was
                // found.
                using (rd = SqlHelper.ExecuteReader(sqlConnectionString, CommandType.Text, strSql))
                if (rd.Read())
                {
                    
                    model.ParentPath = rd["ParentPath"].ToString();
                }
            }
            catch
            {
            }
            return model;
        }

        #endregion
		
		#region  BasicMethod

		/// <summary>
		/// Inserts the site, then computes its ParentPath from the new id and writes it in a second
		/// statement, so the ParentPath value written by the insert is replaced.
		/// </summary>
		public void Add( mt_website model)
		{
			StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into t_website(");
            // The values appended below must stay in the same order as this column list, because
            // each value feeds the column at the same position.
            strSql.Append("site_name,site_title,subtitle,site_url,site_domain,site_keyword,site_email,site_copyright,sitedescription,yBlogsCount,AllBlogCount,CommentCount,UserCount,Score_Login,Score_Post,Score_Comment,Score_DelPost,Score_Reg,is_enreg,site_friends,log_count,comment_count,message_count,user_count,reg_text,lockip,is_code_reg,is_code_login,is_code_comment,is_code_addblog,sitecount,ischeck,watersetting,sitedir,parentid,parentpath");
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append("'" + SqlEscape(model.site_name) + "',");
            strSql.Append("'" + SqlEscape(model.site_title) + "',");
            strSql.Append("'" + SqlEscape(model.subtitle) + "',");
            strSql.Append("'" + SqlEscape(model.site_url) + "',");
            strSql.Append("'" + SqlEscape(model.site_domain) + "',");
            strSql.Append("'" + SqlEscape(model.site_keyword) + "',");
            strSql.Append("'" + SqlEscape(model.site_email) + "',");
            strSql.Append("'" + SqlEscape(model.site_copyright) + "',");
            strSql.Append("'" + SqlEscape(model.SiteDescription) + "',");
            // Numeric fields are concatenated without quotes.
            strSql.Append(model.yBlogsCount + ",");
            strSql.Append(model.AllBlogCount + ",");
            strSql.Append(model.CommentCount + ",");
            strSql.Append(model.UserCount + ",");
            strSql.Append(model.Score_Login + ",");
            strSql.Append(model.Score_Post + ",");
            strSql.Append(model.Score_Comment + ",");
            strSql.Append(model.Score_DelPost + ",");
            strSql.Append(model.Score_Reg + ",");
            strSql.Append(model.is_enreg + ",");
            strSql.Append("'" + SqlEscape(model.site_friends) + "',");
            strSql.Append(model.log_count + ",");
            strSql.Append(model.comment_count + ",");
            strSql.Append(model.message_count + ",");
            strSql.Append(model.user_count + ",");
            strSql.Append("'" + SqlEscape(model.reg_text) + "',");
            strSql.Append("'" + SqlEscape(model.lockip) + "',");
            strSql.Append(model.is_code_reg + ",");
            strSql.Append(model.is_code_login + ",");
            strSql.Append(model.is_code_comment + ",");
            strSql.Append(model.is_code_addblog + ",");
            strSql.Append(model.sitecount + ",");
            strSql.Append(model.ischeck + ",");
            strSql.Append("'" + SqlEscape(model.WaterSetting) + "',");
            strSql.Append("'" + SqlEscape(model.SiteDir) + "',");
            // ParentID is written inside quotes as its escaped text form.
            strSql.Append("'" + SqlEscape(model.ParentID) + "',");
            strSql.Append("'" + SqlEscape(model.ParentPath) + "'");
            strSql.Append(")");
            // The insert and a trailing select @@identity run as one batch, so the scalar read is
            // the identity that this insert generated, converted to the new id.
            try
            {
                //取出当前插入的ID号
                int id = Convert.ToInt32(SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString() + " select  @@identity"));
                //当ParentID>0时，父路径根据当前插入的分类ID这个做为新父ID的子节点(Path=oldpath+newid+',')
                if (Convert.ToInt32(model.ParentID) > 0)
                {
                    // Example: parent 3 stored with path 0,3, and new id 7 give 0,3,7,. If the
                    // parent row cannot be read, the path starts from the fresh model's ParentPath
                    // instead.
                    ObneLin.CMS.Model.mt_website dbmodel = GetDBClassByParentID(Convert.ToInt32(model.ParentID));
                    model.ParentPath = dbmodel.ParentPath + id + ",";
                }
                else //为新的父级ID分类
                    model.ParentPath = "0," + id + ",";
                //update一下
                string strUpdate = "update t_website set parentpath='" + SqlEscape(model.ParentPath) + "'" + "where id=" + id;
              
                // A root site with new id 7 gets 0,7,. This second statement overwrites the
                // ParentPath that the insert stored.
                SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strUpdate);
            }
            catch (SqlException e)
            {
                // Only the message survives; the SqlException's error number and stack are not
                // kept. Exceptions other than SqlException, such as a FormatException from a
                // non-numeric ParentID, pass through unchanged.
                throw new Exception(e.Message);
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public void Update(string str)
		{
            
            // Runs the caller's complete SQL statement as given; nothing is escaped or checked
            // here.
            try
            {
                SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, str.ToString());
            }
            catch (SqlException e)
            {
                throw new Exception(e.Message);
            }
		}


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(mt_website model,int ParentID)
        {
            // The path is derived from the ParentID argument, while the ParentID column is written
            // from model.ParentID, so callers pass the same value in both to keep them consistent.
            if (ParentID > 0)
            {
                mt_website _dbmodel = GetDBClassByParentID(ParentID);
                // Example: parent 3 with path 0,3, and model.id 9 give 0,3,9,. A ParentID of zero
                // or less gives 0,9, instead.
                model.ParentPath = _dbmodel.ParentPath + model.id + ",";
            }
            else
            {
                model.ParentPath = "0," + model.id + ",";
            }
            StringBuilder strSql=new StringBuilder();
            strSql.Append("update t_website set ");
           
            // Only the columns listed here change. Subtitle, the counters, the scores and the
            // other settings written by Add keep their stored values.
            strSql.Append("site_name='" + SqlEscape(model.site_name) + "',");
            strSql.Append("site_title='" + SqlEscape(model.site_title) + "',");
            strSql.Append("site_url='" + SqlEscape(model.site_url) + "',");
            strSql.Append("site_domain='" + SqlEscape(model.site_domain) + "',");            
            strSql.Append("site_keyword='" + SqlEscape(model.site_keyword) + "',");
            strSql.Append("site_email='" + SqlEscape(model.site_email) + "',");            
            strSql.Append("site_copyright='" + SqlEscape(model.site_copyright) + "',");
            strSql.Append("WaterSetting='" + SqlEscape(model.WaterSetting) + "',");
            strSql.Append("SiteDir='" + SqlEscape(model.SiteDir) + "',");
            strSql.Append("SiteDescription='" + SqlEscape(model.SiteDescription) + "',");
            strSql.Append("ParentID='" + SqlEscape(model.ParentID) + "',");
            strSql.Append("ParentPath='" + SqlEscape(model.ParentPath) + "'");            
            // The row is matched on id, which is written inside quotes.
            strSql.Append(" where id='" + model.id + "'");
            try
            {
                SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
            }
            catch (SqlException e)
            {
                throw new Exception(e.Message);
            }            
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int id)
        {
            // The id is passed as a parameter, and no exception is wrapped, so a SqlException
            // reaches the caller unchanged.
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, "delete from t_website where id=@id", new SqlParameter("@id", id));
        }

        public string ShowPlacard()
        {
            // The scalar is site_placard from the first blog_config row. Both no row (null) and a
            // NULL column (DBNull, whose ToString is empty) give "".
            string strSql = "select  site_placard from blog_config ";
           
            object strreturn = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql);
            if (strreturn == null)
            {
                return "";
            }
            else
            {
                return strreturn.ToString();
            }
        }

        public void UpdatePlacard(string placard)
        {
            // With no where clause, every row of blog_config receives the new placard.
            string strSql = "update blog_config set site_placard='" + SqlEscape(placard) + "'";
            try
            {
                SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql);
            }
            catch (SqlException e)
            {
                throw new Exception(e.Message);
            }
        }

        public string GetFriend()
        {
            // Reads site_friends from the first blog_config row; no row and a NULL value both give
            // "".
            string strSql = "select site_friends from blog_config ";

            object strreturn = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql);
            if (strreturn == null)
            {
                return "";
            }
            else
            {
                return strreturn.ToString();
            }
        }

        public string GetCopyRight()
        {
            // site_copyright comes from blog_config, not from any t_website row.
            string strSql = "select site_copyright from blog_config ";

            object strreturn = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql);
            if (strreturn == null)
            {
                return "";
            }
            else
            {
                return strreturn.ToString();
            }
        }
		/// <summary>
        /// 得到站点标题
		/// </summary>
        public string GetSiteTitle()
        {
            // Reads site_title from blog_config, not from t_website.
            string strSql = "select site_title from blog_config ";

            object strreturn = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql);
            if (strreturn == null)
            {
                return "";
            }
            else
            {
                return strreturn.ToString();
            }
        }
        /// <summary>
        /// 根据当前站点ID得到当前站点的SiteDir
        /// </summary>
        public string GetSitePath(string siteid)
        {
            // siteid is escaped and quoted. An id with no row returns "", the same result as a
            // NULL sitedir.
            string strSql = "select sitedir from t_website where id='" + SqlEscape(siteid) + "'";

            object strreturn = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql);
            if (strreturn == null)
            {
                return "";
            }
            else
            {
                return strreturn.ToString();
            }
        }

        public void UpdateFriend(string friend)
        {
            // Replaces site_friends on every blog_config row.
            string strSql = "update blog_config set site_friends='" + SqlEscape(friend) + "'";
            try
            {
                SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql);
            }
            catch (SqlException e)
            {
                throw new Exception(e.Message);
            }
        }

        public void UpdateSiteCount(int count)
        {
            // count is an int, so it is concatenated without quotes or escaping; every blog_config
            // row is updated.
            string strSql = "update blog_config set sitecount=" + count;
            try
            {
                SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql);
            }
            catch (SqlException e)
            {
                throw new Exception(e.Message);
            }
        }

        public string GetSiteUrl()
        {
            // Reads site_url from the first blog_config row, with "" for no row or NULL.
            string strSql = "select site_url from blog_config ";

            object strreturn = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql);
            if (strreturn == null)
            {
                return "";
            }
            else
            {
                return strreturn.ToString();
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ObneLin.CMS.Model.mt_website GetModel()
        {
            // Maps the first blog_config row, not a t_website row, and returns null when the table
            // is empty.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select * from blog_config ");

            ObneLin.CMS.Model.mt_website model=new ObneLin.CMS.Model.mt_website();
            DataSet ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
            {

                // Text columns are copied directly and become "" when NULL.
                model.site_name = ds.Tables[0].Rows[0]["site_name"].ToString();
                model.site_title = ds.Tables[0].Rows[0]["site_title"].ToString();
                model.subtitle = ds.Tables[0].Rows[0]["subtitle"].ToString();
                model.site_url = ds.Tables[0].Rows[0]["site_url"].ToString();
                model.site_domain = ds.Tables[0].Rows[0]["site_domain"].ToString();
                model.site_keyword = ds.Tables[0].Rows[0]["site_keyword"].ToString();
                model.site_email = ds.Tables[0].Rows[0]["site_email"].ToString();
                model.site_copyright = ds.Tables[0].Rows[0]["site_copyright"].ToString();
                // Counters are parsed only when non-empty, since NULL columns read as ""; a
                // non-numeric value would make int.Parse throw.
                if (ds.Tables[0].Rows[0]["tblogscount"].ToString() != "")
                {
                    model.tblogscount = int.Parse(ds.Tables[0].Rows[0]["tblogscount"].ToString());
                }
                if (ds.Tables[0].Rows[0]["yBlogsCount"].ToString() != "")
                {
                    model.yBlogsCount = int.Parse(ds.Tables[0].Rows[0]["yBlogsCount"].ToString());
                }
                if (ds.Tables[0].Rows[0]["AllBlogCount"].ToString() != "")
                {
                    model.AllBlogCount = int.Parse(ds.Tables[0].Rows[0]["AllBlogCount"].ToString());
                }
                if (ds.Tables[0].Rows[0]["CommentCount"].ToString() != "")
                {
                    model.CommentCount = int.Parse(ds.Tables[0].Rows[0]["CommentCount"].ToString());
                }
                if (ds.Tables[0].Rows[0]["UserCount"].ToString() != "")
                {
                    model.UserCount = int.Parse(ds.Tables[0].Rows[0]["UserCount"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Score_Login"].ToString() != "")
                {
                    model.Score_Login = int.Parse(ds.Tables[0].Rows[0]["Score_Login"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Score_Post"].ToString() != "")
                {
                    model.Score_Post = int.Parse(ds.Tables[0].Rows[0]["Score_Post"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Score_comment"].ToString() != "")
                {
                    model.Score_Comment = int.Parse(ds.Tables[0].Rows[0]["Score_comment"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Score_DelPost"].ToString() != "")
                {
                    model.Score_DelPost = int.Parse(ds.Tables[0].Rows[0]["Score_DelPost"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Score_Reg"].ToString() != "")
                {
                    model.Score_Reg = int.Parse(ds.Tables[0].Rows[0]["Score_Reg"].ToString());
                }
                if (ds.Tables[0].Rows[0]["is_enreg"].ToString() != "")
                {
                    model.is_enreg = int.Parse(ds.Tables[0].Rows[0]["is_enreg"].ToString());
                }
                model.site_friends = ds.Tables[0].Rows[0]["site_friends"].ToString();
                if (ds.Tables[0].Rows[0]["log_count"].ToString() != "")
                {
                    model.log_count = int.Parse(ds.Tables[0].Rows[0]["log_count"].ToString());
                }
                if (ds.Tables[0].Rows[0]["comment_count"].ToString() != "")
                {
                    model.comment_count = int.Parse(ds.Tables[0].Rows[0]["comment_count"].ToString());
                }
                if (ds.Tables[0].Rows[0]["message_count"].ToString() != "")
                {
                    model.message_count = int.Parse(ds.Tables[0].Rows[0]["message_count"].ToString());
                }
                if (ds.Tables[0].Rows[0]["user_count"].ToString() != "")
                {
                    model.user_count = int.Parse(ds.Tables[0].Rows[0]["user_count"].ToString());
                }
                model.reg_text = ds.Tables[0].Rows[0]["reg_text"].ToString();
                model.lockip = ds.Tables[0].Rows[0]["lockip"].ToString();
                if (ds.Tables[0].Rows[0]["is_code_reg"].ToString() != "")
                {
                    model.is_code_reg = int.Parse(ds.Tables[0].Rows[0]["is_code_reg"].ToString());
                }
                if (ds.Tables[0].Rows[0]["is_code_login"].ToString() != "")
                {
                    model.is_code_login = int.Parse(ds.Tables[0].Rows[0]["is_code_login"].ToString());
                }
                if (ds.Tables[0].Rows[0]["is_code_comment"].ToString() != "")
                {
                    model.is_code_comment = int.Parse(ds.Tables[0].Rows[0]["is_code_comment"].ToString());
                }
                if (ds.Tables[0].Rows[0]["is_code_addblog"].ToString() != "")
                {
                    model.is_code_addblog = int.Parse(ds.Tables[0].Rows[0]["is_code_addblog"].ToString());
                }
                if (ds.Tables[0].Rows[0]["sitecount"].ToString() != "")
                {
                    model.sitecount = int.Parse(ds.Tables[0].Rows[0]["sitecount"].ToString());
                }
             
                // Fields with no counterpart read here, such as ParentID, ParentPath and SiteDir,
                // keep the values a new mt_website starts with.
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
			// Rows come back ordered by id. strWhere must be non-null: a blank value lists all
			// rows, and anything else is used verbatim after where.
			strSql.Append("select * from t_website ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by id ");
			return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text,strSql.ToString());
		}

        public void UpdateContentNum(string contentnum)
        {
            StringBuilder strSql=new StringBuilder();
            // contentnum is stored as quoted, escaped text on every blog_config row.
            strSql.Append("update blog_config set contentnum='" + SqlEscape(contentnum) + "'");
            try
            {
                SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
            }
            catch (SqlException e)
            {
                throw new Exception(e.Message);
            }
        }


        public void UpdateVisitNum(string visitnum)
        {
            StringBuilder strSql = new StringBuilder();
            // visitnum is stored as quoted, escaped text on every blog_config row.
            strSql.Append("update blog_config set visitnum='" + SqlEscape(visitnum) + "'");
            try
            {
                SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
            }
            catch (SqlException e)
            {
                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// 更新积分设置
        /// </summary>
        /// <param name="score"></param>
        public void UpdateScore(string score)
        {
            StringBuilder strSql=new StringBuilder();
            // The score settings string goes into scoreset on every blog_config row.
            strSql.Append("update blog_config set scoreset='" + SqlEscape(score) + "'");
            try
            {
                SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
            }
            catch (SqlException e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// 更新用户数
        /// </summary>
        public void UpUserCount()
        {
            StringBuilder strSql = new StringBuilder();
            // The server adds 1 to the stored value in the same statement, so no prior read is
            // needed; every blog_config row is incremented.
            strSql.Append("update blog_config set UserCount=UserCount+1");
            try
            {
                SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
            }
            catch (SqlException e)
            {
                throw new Exception(e.Message);
            }
        }
        #endregion  BasicMethod
        #region  ExtensionMethod

        public DataTable BindWebSite(string sql)
        {
            // sql is a where condition handed to GetList, not a full query. Rows arrive ordered by
            // id, so roots appear in ascending id order.
            DataTable dt = GetList(sql).Tables[0];  //得到要显示的数据表
            // Only five columns are carried into the output table.
            DataTable dt_new = new DataTable("newClass");  //重新组织要显示的数据
            //addnew
            dt_new.Columns.Add("id", typeof(int));
            dt_new.Columns.Add("site_name", typeof(string));
            dt_new.Columns.Add("site_url", typeof(string));
            dt_new.Columns.Add("sitedir", typeof(string));
            dt_new.Columns.Add("parentid", typeof(string));
            //addnewend
            //Add 展开时的头一条记录
            DataRow dr_new;
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // A row whose ParentID text is 0 is a root. Rows whose chain of parents never
                    // reaches a root are not added at all.
                    if (dr["ParentID"].ToString().Trim() == "0")
                    {
                        //添加第一节点 Start       
                        dr_new = dt_new.NewRow();
                        dr_new["id"] = dr["id"];
                        dr_new["site_name"] = dr["site_name"];
                        dr_new["site_url"] = dr["site_url"];
                        dr_new["sitedir"] = dr["sitedir"];
                        dr_new["parentid"] = dr["parentid"];
                        // Each root is added first; BindChildData then appends its whole subtree
                        // below it at depth 1, which gives a depth-first order.
                        dt_new.Rows.Add(dr_new);
                        //添加第一节点 End        
                        //添加子节点 Start        
                        BindChildData(dt, dr["id"].ToString(), dt_new, dr_new, 1);
                        //添加子节点 End        
                    }
                }
            }
            return dt_new;
        }

        /// <summary>
        /// Appends every descendant of ClassID after the rows already in dt_new. Children are
        /// sorted by id descending, and each child is followed at once by its own children at depth
        /// n + 1.
        /// </summary>
        private void BindChildData(DataTable dt, string ClassID, DataTable dt_new, DataRow dr_new, int n)
        {
            // Select runs a DataTable filter expression over the rows already loaded; it does not
            // query the database.
            DataRow[] findRow = dt.Select("ParentID=" + ClassID, "id desc");  //通过查找取得子栏目
            for (int i = 0; i < findRow.Length; i++)
            {
                // The incoming dr_new is replaced at once; only dt_new carries results back to the
                // caller.
                dr_new = dt_new.NewRow();
                dr_new["id"] = findRow[i]["id"];
                dr_new["site_name"] = SpaceLength(n) + findRow[i]["site_name"];//设置要显示的记录，是层叠式的，并且带空格符
                dr_new["site_url"] = findRow[i]["site_url"];
                dr_new["sitedir"] = findRow[i]["sitedir"];
                dr_new["parentid"] = findRow[i]["parentid"];
                dt_new.Rows.Add(dr_new);
                // The rows must form a tree; a site that is its own ancestor would make this
                // recursion never end.
                BindChildData(dt, findRow[i]["id"].ToString(), dt_new, dr_new, n + 1);   //递归调用,添加子节点
            }
        }

        /// <summary>
        /// 根据当前的length返回一个空格的字符串
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        private string SpaceLength(int i)
        {
            string s = "";
            for (int n = 0; n < i; n++)
            {
                s += "　";
            }
            return s + "|--";
        }

        #endregion  ExtensionMethod
	}
}
