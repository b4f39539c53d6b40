/*
 * Data access for articles in t_article, blog posts in t_post and per-user counters in blog_user
 * and blog_config on SQL Server. Each method builds one SQL text by concatenation and runs it
 * through SqlHelper or a SqlDataAdapter against the shared sqlConnectionString read from app
 * settings. Text values are wrapped in quotes after SqlText doubles their single quotes, and
 * numbers that arrive as strings go through SqlNumber, which turns anything non-numeric into 0.
 * Many article queries share one category filter: the class itself plus every class whose
 * comma-separated parentpath lists its id. Most write methods rethrow a SqlException as a plain
 * Exception carrying only its message.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ObneLin.CMS.IDbTask;
using log4net;
namespace ObneLin.CMS.SqlServerTask
{
	/// <summary>
	/// 数据访问类:st_article
	/// </summary>
	public class st_article
	{
        /// <summary>
        /// Logger named "loginfo"; within this class only Update uses it, to record its full SQL
        /// text.
        /// </summary>
        private ILog logger = LogManager.GetLogger("loginfo");
		public st_article()
		{
		}
		#region  BasicMethod

		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select max(PostID) from t_post");
			// Reads the largest PostID from t_post. On an empty table MAX yields DBNull, whose
			// text is "", so the method returns 1; a maximum of 57 returns 57.
			object obj = ObneLin.CMS.IDbTask.SqlHelper.ExecuteScalar(sqlConnectionString,CommandType.Text,strSql.ToString());
			if (obj==null || obj.ToString()=="")
			{return 1;
			}
			else
			{
				return int.Parse(obj.ToString());
			}
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(ObneLin.CMS.Model.mt_article model)
		{
			StringBuilder strSql=new StringBuilder();
			// The column list and the values appended below must stay in the same order, one value
			// per column, 35 in all; adding a column means adding its value at the matching
			// position.
			strSql.Append("insert into t_article(");
			strSql.Append("Title,forecolor,Content,Author,source,link,UserID,addtime,ClassID,IpAddress,IsHide,iscomment,showword,CatagoryID,TotalViews,IsTop,imgFile,");
			strSql.Append("type,tagid,tagname,ClassName,isbest,ischeck ,catagoryname,ispic,flash,commend,html,filename,lastmodifytime,head,keyword,specialid,siteid,Editor");
			strSql.Append(")");
			strSql.Append(" values (");
			strSql.Append("'"+ SqlText(model.Title) +"',");
			strSql.Append("'"+ SqlText(model.ForeColor) +"',");
			strSql.Append("'"+ SqlText(model.Content) +"',");
			strSql.Append("'"+ SqlText(model.Author) +"',");
			strSql.Append("'"+ SqlText(model.Source) +"',");
			strSql.Append("'"+ SqlText(model.Link) +"',");
			strSql.Append("'"+ model.UserID +"',");
			strSql.Append("'"+ SqlText(model.AddTime) +"',");
			strSql.Append("'"+ model.ClassID +"',");
			strSql.Append("'"+ SqlText(model.IpAddress) +"',");
			strSql.Append("'"+ model.IsHide +"',");
			// These fields go in without quotes, so their text form must already be a literal SQL
			// Server accepts; the quoted non-text fields instead rely on SQL Server converting the
			// quoted string to the column type.
			strSql.Append(""+ model.IsComment +",");
			strSql.Append(""+ model.ShowWord +",");
			strSql.Append("'"+ model.CatagoryID +"',");
			strSql.Append("'"+ model.TotalViews +"',");
			strSql.Append("'"+ model.IsTop +"',");
			strSql.Append("'"+ SqlText(model.ImgFile) +"',");
			strSql.Append(""+ model.Type +",");
			strSql.Append("'"+ SqlText(model.TagID) +"',");
			strSql.Append("'"+ SqlText(model.TagName) +"',");
			strSql.Append("'"+ SqlText(model.ClassName) +"',");
			strSql.Append(""+ model.IsBest +",");
			strSql.Append(""+ model.IsCheck +",");
            strSql.Append("'" + SqlText(model.CatagoryName) + "',");
			strSql.Append("'"+ model.IsPic +"',");
			strSql.Append(""+ model.Flash +",");
			strSql.Append(""+ model.Commend +",");
			strSql.Append(""+ model.Html +",");
			strSql.Append("'"+ SqlText(model.FileName) +"',");
			// Convert.ToString turns these values into text whatever their type, and SqlText then
			// maps a null result to an empty string.
			strSql.Append("'"+ SqlText(Convert.ToString(model.LastModifyTime)) +"',");
			strSql.Append("'"+ SqlText(Convert.ToString(model.Head)) +"',");
			strSql.Append("'"+ SqlText(model.KeyWord) +"',");
			strSql.Append("'"+ model.SpecialID +"',");
			strSql.Append("'"+ model.SiteID +"',");
			strSql.Append("'"+ SqlText(model.Editor) +"'");
			strSql.Append(")");
			int result=0;
			try
			{
				// The appended select @@identity runs in the same batch as the insert, so
				// ExecuteScalar returns the identity value just generated, which Add hands back as
				// the new article's id.
				result = Convert.ToInt32(ObneLin.CMS.IDbTask.SqlHelper.ExecuteScalar(sqlConnectionString,CommandType.Text,strSql.ToString()+" select  @@identity"));
			}
			catch (SqlException e)
			{
				// Only the message survives; the SqlException's type, error number and stack trace
				// are not passed on, so callers can only catch Exception here.
				throw new Exception(e.Message);
			}
			return result;
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(ObneLin.CMS.Model.mt_article model,int ID)
		{
			// Writes every column that Add inserts except filename and siteid; filename is changed
			// only through UpdateFileName. Unlike Add, every value here is quoted. The row is
			// chosen by the ID argument, not by anything in the model.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update t_article set ");
			strSql.Append("Title='"+ SqlText(model.Title) +"',");
			strSql.Append("forecolor='"+ SqlText(model.ForeColor) +"',");
			strSql.Append("Content='"+ SqlText(model.Content) +"',");
			strSql.Append("Author='"+ SqlText(model.Author) +"',");
			strSql.Append("source='"+ SqlText(model.Source) +"',");
			strSql.Append("link='"+ SqlText(model.Link) +"',");
			strSql.Append("userid='"+ model.UserID +"',");
			strSql.Append("addtime='"+ SqlText(model.AddTime) +"',");
			strSql.Append("ClassID='"+ model.ClassID +"',");
			strSql.Append("IpAddress='"+ SqlText(model.IpAddress) +"',");
			strSql.Append("IsHide='"+ model.IsHide +"',");
			strSql.Append("iscomment='"+ model.IsComment +"',");
			strSql.Append("showword='"+ model.ShowWord +"',");
			strSql.Append("CatagoryID='"+ model.CatagoryID +"',");
			strSql.Append("TotalViews='"+ model.TotalViews +"',");
			strSql.Append("IsTop='"+ model.IsTop +"',");
			strSql.Append("imgFile='"+ SqlText(model.ImgFile) +"',");
			strSql.Append("type='"+ model.Type +"',");
			strSql.Append("TagID='"+ SqlText(model.TagID) +"',");
			strSql.Append("TagName='"+ SqlText(model.TagName) +"',");
			strSql.Append("classname='"+ SqlText(model.ClassName) +"',");
			strSql.Append("isbest='"+ model.IsBest +"',");
			strSql.Append("ischeck='"+ model.IsCheck +"',");
            strSql.Append("catagoryname='" + SqlText(model.CatagoryName) + "',");
			strSql.Append("ispic='"+ model.IsPic +"',");
			strSql.Append("flash='"+ model.Flash +"',");
			strSql.Append("commend='"+ model.Commend +"',");
			strSql.Append("html='"+ model.Html +"',");
			strSql.Append("lastmodifytime='"+ SqlText(Convert.ToString(model.LastModifyTime)) +"',");
			strSql.Append("head='"+ SqlText(Convert.ToString(model.Head)) +"',");
			strSql.Append("keyword='"+ SqlText(model.KeyWord) +"',");
			strSql.Append("SpecialID='"+ model.SpecialID +"',");
            strSql.Append("Editor='" + SqlText(model.Editor) + "'");
			strSql.Append(" where ID="+ID);
			try
			{
                // The whole statement, article content included, is logged at Info level before it
                // runs, so it appears in the log even when execution fails.
                logger.Info(strSql.ToString());
                ObneLin.CMS.IDbTask.SqlHelper.ExecuteNonQuery(sqlConnectionString,CommandType.Text,strSql.ToString());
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
			StringBuilder strSql=new StringBuilder();
			// T-SQL accepts DELETE without FROM; an id that matches no row simply deletes nothing.
			strSql.Append("delete t_article ");
			strSql.Append(" where id="+id);
			try
			{
				ObneLin.CMS.IDbTask.SqlHelper.ExecuteNonQuery(sqlConnectionString,CommandType.Text,strSql.ToString());
			}
			catch (SqlException e)
			{
				throw new Exception(e.Message);
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * from t_article ");
			// strWhere is pasted in as a raw SQL predicate, so the caller must pass a complete
			// condition with its own quoting. An empty or all-space string means no filter, while
			// null throws when Trim is called.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by id desc ");
			return ObneLin.CMS.IDbTask.SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
		}
		public DataSet GetListByTop(string strWhere,string count)
		{
			StringBuilder strSql=new StringBuilder();
            // A count that SqlNumber cannot parse becomes 0, and TOP 0 returns an empty table.
            strSql.Append("select top " + SqlNumber(count) + " * from t_article ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by id desc ");
			return ObneLin.CMS.IDbTask.SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
		}
        public DataSet GetListByTop(string strWhere, int n)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top " + n + " * from t_article ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Unlike the string-count overload, which sorts by id, this one returns the newest
            // rows by addtime.
            strSql.Append(" order by addtime desc ");
            return ObneLin.CMS.IDbTask.SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }
        public DataSet GetArticle(string classid, string orders, string count)
        {
            return ObneLin.CMS.IDbTask.SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, "select top 2 * from t_article");
        }
		public DataSet GetArticle(string classid,string count)
		{
			StringBuilder strSql=new StringBuilder();

			// "0" means every class. The test compares the raw string, so a value such as "abc"
			// still adds the filter, and SqlNumber turns it into class 0.
			if(classid!="0")
			{
				// Both parentpath and the pattern are wrapped in commas, so class 5 matches a
				// parentpath of "1,5" (",1,5," LIKE '%,5,%') but not "1,15".
				strSql.Append(" classid="+SqlNumber(classid)+" or classid in (SELECT classid FROM t_class WHERE ',' + parentpath + ',' LIKE '%,"+SqlNumber(classid)+",%')");
			}
			String strsql="select top "+SqlNumber(count)+" * from t_article";
			if(strSql.Length>0)
			{
				strsql+=" where "+strSql.ToString();
			}
			return ObneLin.CMS.IDbTask.SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strsql);
		}
		public DataSet GetArticle(int classid,int specialid,int istop,int flash,int commend,int head,string orders,string count)
		{
			StringBuilder strSql=new StringBuilder();
			// Only articles with ischeck=1 are returned. An id of 0 skips its filter, and each
			// flag filters only when it is exactly 1.
			strSql.Append("select top "+SqlNumber(count)+" * from t_article where ischeck=1 ");
			if(classid!=0)
			{
				strSql.Append(" and ( classid="+classid+" or classid in (SELECT classid FROM t_class WHERE ',' + parentpath + ',' LIKE '%,"+classid+",%') )");
			}
			if(specialid!=0)
			{
				strSql.Append(" and specialid="+specialid);
			}
			if(istop==1)
			{
				strSql.Append(" and istop=1");
			}
			if(flash==1)
			{
				strSql.Append(" and flash=1");
			}
			if(commend==1)
			{
				strSql.Append(" and commend=1");
			}
			if(head==1)
			{
				strSql.Append(" and head=1");
			}
			// Any orders value other than "new" or "hot" adds no ORDER BY, so TOP takes rows in
			// whatever order SQL Server produces.
			if(orders=="new")
			{
				strSql.Append(" order by addtime desc");
			}
			else if(orders=="hot")
			{
				strSql.Append(" order by TotalViews desc");
			}
			return ObneLin.CMS.IDbTask.SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
		}
		public DataSet GetArticle(string classid,string specialid,string istop,string flash,string commend,string head,string orders,string count)
		{
			StringBuilder strSql=new StringBuilder();
			// Same filters as the int overload, but the ids arrive as strings, are compared with
			// "0"/"1" as text, and go through SqlNumber before reaching the SQL.
			strSql.Append("select top "+SqlNumber(count)+" * from t_article where ischeck=1 ");
			if(classid!="0")
			{
				strSql.Append(" and ( classid="+SqlNumber(classid)+" or classid in (SELECT classid FROM t_class WHERE ',' + parentpath + ',' LIKE '%,"+SqlNumber(classid)+",%') )");
			}
			if(specialid!="0")
			{
				strSql.Append(" and specialid="+SqlNumber(specialid));
			}
			if(istop=="1")
			{
				strSql.Append(" and istop=1");
			}
			if(flash=="1")
			{
				strSql.Append(" and flash=1");
			}
			if(commend=="1")
			{
				strSql.Append(" and commend=1");
			}
			if(head=="1")
			{
				strSql.Append(" and head=1");
			}
			if(orders=="new")
			{
				strSql.Append(" order by addtime desc");
			}
			else if(orders=="hot")
			{
				strSql.Append(" order by TotalViews desc");
			}
			return ObneLin.CMS.IDbTask.SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
		}
		//获取带有图片的新闻
		public DataSet GetArticle(string classid,string specialid,string istop,string flash,string commend,string head,string orders,string count,string type)
		{
			StringBuilder strSql=new StringBuilder();
			// imgfile!='' leaves out both empty and NULL image paths, because a comparison with
			// NULL is not true. Any type other than "pic" behaves like the previous overload.
			if(type=="pic")
			{
				strSql.Append("select top "+SqlNumber(count)+" * from t_article where ischeck=1 and imgfile!='' ");
			}
			else
			{
				strSql.Append("select top "+SqlNumber(count)+" * from t_article where ischeck=1  ");
			}

			if(classid!="0")
			{
				strSql.Append(" and ( classid="+SqlNumber(classid)+" or classid in (SELECT classid FROM t_class WHERE ',' + parentpath + ',' LIKE '%,"+SqlNumber(classid)+",%') )");
			}
			if(specialid!="0")
			{
				strSql.Append(" and specialid="+SqlNumber(specialid));
			}
			if(istop=="1")
			{
				strSql.Append(" and istop=1");
			}
			if(flash=="1")
			{
				strSql.Append(" and flash=1");
			}
			if(commend=="1")
			{
				strSql.Append(" and commend=1");
			}
			if(head=="1")
			{
				strSql.Append(" and head=1");
			}
			if(orders=="new")
			{
				strSql.Append(" order by addtime desc");
			}
			else if(orders=="hot")
			{
				strSql.Append(" order by TotalViews desc");
			}
			return ObneLin.CMS.IDbTask.SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
		}
		public DataSet GetArticle(string classid,string specialid,string istop,string flash,string commend,string head,string orders,string count,string type,int PageSize,int CurrentPage,ref int RecordCount,ref int PageCount)
		{
			StringBuilder strSql=new StringBuilder();
			// Builds only the WHERE part. It is appended to the table name and passed to
			// sCommon.GetListPage, together with key column id and the sort clause, which is empty
			// when orders is neither "new" nor "hot".
			strSql.Append(" where ischeck=1 ");
            string strSort;
            sCommon cCommon;
			if(type=="pic")
			{
				strSql.Append(" and imgfile!='' ");
			}

			if(classid!="0")
			{
				strSql.Append(" and (classid="+SqlNumber(classid)+" or classid in (SELECT classid FROM t_class WHERE ',' + parentpath + ',' LIKE '%,"+SqlNumber(classid)+",%'))");
			}
			if(specialid!="0")
			{
				strSql.Append(" and specialid="+SqlNumber(specialid));
			}
			if(istop=="1")
			{
				strSql.Append(" and istop=1");
			}
			if(flash=="1")
			{
				strSql.Append(" and flash=1");
			}
			if(commend=="1")
			{
				strSql.Append(" and commend=1");
			}
			if(head=="1")
			{
				strSql.Append(" and head=1");
			}
			strSort="";
			if(orders=="new")
			{
				strSort=" order by addtime desc";
			}
			else if(orders=="hot")
			{
				strSort=" order by TotalViews desc";
			}
             cCommon = new sCommon();

            // RecordCount and PageCount are passed by ref so GetListPage can set them for the
            // caller along with the returned page.
            return cCommon.GetListPage("id", "*", "t_article " + strSql.ToString(), strSort, PageSize, CurrentPage, ref RecordCount, ref PageCount);
		}
		public DataSet GetArticle(int classid,string articleid,string orders,string count)
		{
			StringBuilder strSql=new StringBuilder();
			DataSet myDS=null;
			// First step: look up the keyword of the given article; a non-numeric articleid
			// becomes 0.
			string sqlstring="select keyword from t_article where id="+SqlNumber(articleid);
			DataSet mydataset=SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,sqlstring);
			string keyword="";
			if(mydataset.Tables[0].Rows.Count>0)
			{
				keyword=mydataset.Tables[0].Rows[0][0].ToString();
			}
			// Returns null, not an empty DataSet, when the article does not exist or has no
			// keyword, so callers must check for null.
			if(keyword!="")      //如果有关键字
			{
				// The whole keyword string is matched as one substring of the title. SqlText
				// escapes only quotes, so % or _ in a keyword still act as LIKE wildcards, and the
				// source article itself matches if its own title contains the keyword.
				strSql.Append("select top "+SqlNumber(count)+" * from t_article where ischeck=1 and title like '%"+SqlText(keyword)+"%'");
				if(classid!=0)
				{
					strSql.Append(" and ( classid="+classid+" or classid in (SELECT classid FROM t_class WHERE ',' + parentpath + ',' LIKE '%,"+classid+",%') )");
				}
				if(orders=="new")
				{
					strSql.Append(" order by addtime desc");
				}
				else if(orders=="hot")
				{
					strSql.Append(" order by TotalViews desc");
				}
				myDS=ObneLin.CMS.IDbTask.SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
			}
			return myDS;
		}
		public System.Data.DataSet GetOnePostByUserID(int UserID,int StartIndex,int PageSize)
		{
			string sql = "select * from t_post where UserID="+UserID+" and type in (0,1) order by PostID desc";
            DataSet sqlds = new DataSet();
			System.Data.SqlClient.SqlDataAdapter sqlda = new System.Data.SqlClient.SqlDataAdapter(sql,sqlConnectionString);
			// Fill with a start record and a maximum count reads the ordered result and keeps only
			// that window in table t_post: StartIndex 20 and PageSize 10 give rows 21 to 30. Fill
			// opens and closes the connection itself.
			sqlda.Fill(sqlds,StartIndex,PageSize,"t_post");
			return sqlds;
		}
		public DataSet GetOnePostByUserID(int UserID,int catagoryid,int StartIndex,int PageSize)
		{
			// Same paging as the previous overload, with the result further limited to one
			// catagoryid.
			string sql = "select * from t_post where UserID="+UserID+" and type in (0,1) and catagoryid="+catagoryid+" order by PostID desc";
			DataSet sqlds = new DataSet();
			System.Data.SqlClient.SqlDataAdapter sqlda = new System.Data.SqlClient.SqlDataAdapter(sql,sqlConnectionString);
			sqlda.Fill(sqlds,StartIndex,PageSize,"t_post");
			return sqlds;
		}
		public DataSet GetOnePostByPostID(int PostID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * from t_post where PostID="+PostID+"");
			return SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
		}
		public string GetPostCount(string UserName)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(*)  from t_post where Author='"+SqlText(UserName)+"'");
			// count(*) always yields a number, so the empty-string branch returning "0" only
			// guards an unexpected empty value.
			string all=SqlHelper.ExecuteScalar(sqlConnectionString,CommandType.Text,strSql.ToString()).ToString();
			if(all==string.Empty)
			{
				return "0";
			}
			else
			{
				return all;
			}
		}
		public int  GetCount(string ClassID)
		{
			int result=0;
			// Counts articles in the class and in every class below it, using the same
			// comma-wrapped parentpath match as GetArticle; a non-numeric ClassID counts class 0.
			string strWhere=" classid="+SqlNumber(ClassID)+" or classid in (SELECT classid FROM t_class WHERE ',' + parentpath + ',' LIKE '%,"+SqlNumber(ClassID)+",%')";
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(*)  from t_article where " + strWhere);
			object obj=SqlHelper.ExecuteScalar(sqlConnectionString,CommandType.Text,strSql.ToString());
			if (obj==null || obj.ToString()=="")
			{
				result=0;
			}
			else
			{
				result=Convert.ToInt32(obj.ToString());
			}
			return result;
		}

		public string GetSiteCount()
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(*)  from t_post where type='1'");
			// Returns "" rather than "0" in the empty case, unlike GetPostCount.
			string all=SqlHelper.ExecuteScalar(sqlConnectionString,CommandType.Text,strSql.ToString()).ToString();
			if(all==string.Empty)
			{
				return "";
			}
			else
			{
				return all;
			}
		}


		public DataSet GetBlogPost(int v)
		{
			StringBuilder strSql=new StringBuilder();
			DataSet blogPost;
			// Ranks users by how many t_post rows they have, joined to blog_user for domain, name
			// and blog name. A positive v keeps the top v; 0 returns every user with posts. v must
			// not be negative, since it goes straight into TOP.
			if(v!=0)
			{
				strSql.Append("select top "+v+" t_post.userid,blog_user.userdomain,blog_user.username,blog_user.blogname,count(*) as sl from blog_user,t_post ");
				strSql.Append(" where blog_user.userid=t_post.userid");
				strSql.Append(" group by t_post.userid,blog_user.userdomain,blog_user.username,blog_user.blogname order by sl desc");
				blogPost= SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
			}
			else
			{
				strSql.Append("select distinct t_post.userid,blog_user.userdomain,blog_user.username,blog_user.blogname,count(*) as sl from blog_user,t_post ");
				strSql.Append(" where blog_user.userid=t_post.userid");
				strSql.Append(" group by t_post.userid,blog_user.userdomain,blog_user.username,blog_user.blogname order by sl desc");
				blogPost= SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
			}
			return blogPost;
		}

		public DataSet GetNewPost(int v, int type)
		{
			StringBuilder strSql=new StringBuilder();
            // The newest v posts of one type, each with its author's name and blog, ordered by
            // postdate.
            strSql.Append("select top " + v + " t_post.postid,t_post.title,blog_user.username,blog_user.userid,blog_user.blogname,t_post.postdate,t_post.filename,t_post.picfilename from blog_user,t_post ");
			strSql.Append(" where blog_user.userid=t_post.userid and t_post.type='"+type+"'");
			strSql.Append(" order by t_post.PostDate desc");
			DataSet newPost= SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
			return newPost;
		}

		public DataSet GetHotPost(int v)
		{
			StringBuilder strSql=new StringBuilder();
			// The v posts with the most totalviews, each with its author's name and blog.
			strSql.Append("select top "+v+" t_post.postid,t_post.title,blog_user.username,blog_user.blogname,t_post.filename,t_post.postdate from blog_user,t_post ");
			strSql.Append(" where blog_user.userid=t_post.userid ");
			strSql.Append(" order by t_post.totalviews desc");
			DataSet newPost= SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
			return newPost;
		}
		
		public void UpdateCommentHits(int PostID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update t_post set ");
			// The increment runs inside one UPDATE statement in the database, so the count is not
			// read into C# and written back.
			strSql.Append("CommentHits=CommentHits+1");
			strSql.Append(" where PostID="+PostID);
			try
			{
				SqlHelper.ExecuteNonQuery(sqlConnectionString,CommandType.Text,strSql.ToString());
			}
			catch(SqlException e)
			{
				throw new Exception(e.Message);
			}
		}
		public void UpdateCommentHits(string username)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update blog_user set ");
			strSql.Append("Comment_count=Comment_count+1");
			// Adds one to Comment_count on every blog_user row with this username; an unknown name
			// updates nothing and raises no error.
			strSql.Append(" where username='"+SqlText(username)+"'");
			try
			{
				SqlHelper.ExecuteNonQuery(sqlConnectionString,CommandType.Text,strSql.ToString());
			}
			catch(SqlException e)
			{
				throw new Exception(e.Message);
			}
		}
		public string GetBlogNameByPostID(int PostID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select blogname  from t_post,blog_user where t_post.userid=blog_user.userid");
			strSql.Append(" and  PostID="+PostID+"");
			// Convert.ToString turns a missing row (null) or a NULL blogname (DBNull) into "",
			// which this method reports as "-1".
			string aa=Convert.ToString(SqlHelper.ExecuteScalar(sqlConnectionString,CommandType.Text,strSql.ToString()));
			if(aa==string.Empty)
			{
				return "-1";
			}
			else
			{
				return aa;
			}
		}
		public string GetBlogTitleByPostID(int PostID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select title  from t_post ");
			strSql.Append(" where  PostID="+PostID+"");
			// Same lookup pattern as GetBlogNameByPostID, but a missing post or title yields "".
			string aa=Convert.ToString(SqlHelper.ExecuteScalar(sqlConnectionString,CommandType.Text,strSql.ToString()));
			if(aa==string.Empty)
			{
				return "";
			}
			else
			{
				return aa;
			}
		}
		public DataSet GetBlogAuthorAndPostDateByPostID(int PostID)
		{
			StringBuilder strSql=new StringBuilder();
			// Returns the author's username and the postdate; a post with no matching blog_user
			// row gives an empty table.
			strSql.Append("select blog_user.username,t_post.postdate  from t_post,blog_user where t_post.userid=blog_user.userid");
			strSql.Append(" and  PostID="+PostID+"");
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
		}
		public void UpdateFileName(string PostID,string filename)
		{
			StringBuilder strSql=new StringBuilder();
			// Updates t_article by its ID column, not t_post. A non-numeric PostID becomes 0 and
			// so targets id 0.
			strSql.Append("update t_article set filename='"+SqlText(filename)+"' ");
			strSql.Append(" where ID="+SqlNumber(PostID)+"");
			try
			{
				SqlHelper.ExecuteNonQuery(sqlConnectionString,CommandType.Text,strSql.ToString());
			}
			catch(SqlException e)
			{
				throw new Exception(e.Message);
			}
		}
		public string GetFileName(int PostID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  filename from t_post ");
			strSql.Append(" where PostID="+PostID+"");
			// Reads from t_post; a missing row or an empty or NULL filename all give "".
			object obj=SqlHelper.ExecuteScalar(sqlConnectionString,CommandType.Text,strSql.ToString());
			if(obj==null || obj.ToString()=="")
			{return "";
			}
			else
			{
				return obj.ToString();
			}
		}

		
		public System.Data.DataSet GetClassPost(int classID,int StartIndex,int PageSize)
		{
			// The int is quoted and then compared with classid, relying on SQL Server to convert
			// the string. Paging works as in GetOnePostByUserID.
			string sql = "select * from t_post where classid='" + classID +"' order by PostID desc";
            DataSet sqlds = new DataSet();
			System.Data.SqlClient.SqlDataAdapter sqlda = new System.Data.SqlClient.SqlDataAdapter(sql,sqlConnectionString);
			sqlda.Fill(sqlds,StartIndex,PageSize,"t_post");
			return sqlds;
		}

		public void UpdateTotalViews(string ID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update t_article set ");
			// Increments the article's view count in one statement; a non-numeric ID becomes 0.
			strSql.Append("totalviews=totalviews+1");
			strSql.Append(" where id="+SqlNumber(ID));
			try
			{
				SqlHelper.ExecuteNonQuery(sqlConnectionString,CommandType.Text,strSql.ToString());
			}
			catch(SqlException e)
			{
				throw new Exception(e.Message);
			}
		}

		public DataSet GetCalendar(int year, int month, string username)
		{
			StringBuilder strSql=new StringBuilder();
			// Returns one row per day that has posts by this author in the given year and month,
			// with the count in num: two posts on day 3 give num=2, d=3. Days without posts
			// produce no row.
			strSql.Append("select count(postid) as num,year(postDate) as y,month(postDate) as m, day(postDate) as d from t_post");
			strSql.Append(" where author='"+SqlText(username)+"' and year(postdate)='"+year+"' and month(postdate)='"+month+"'");
			strSql.Append(" group by year(postDate),month(postDate),day(postdate) order by year(postDate),month(postDate),day(postdate)");
			return SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
		}
		public int GetCatagoryCount(string username,int catagoryid)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(postid) as num from t_post");
			strSql.Append(" where author='"+SqlText(username)+"' and catagoryid="+catagoryid+"");
			string p=Convert.ToString(SqlHelper.ExecuteScalar(sqlConnectionString,CommandType.Text,strSql.ToString()));
			int n=0;
			// An empty result maps to 0; otherwise the count text is converted to int.
			if(p!="" &&p!=null) 
				n=Convert.ToInt32(p);
			return n;
		}

		public int GetToDayPostCount()
		{
			StringBuilder strSql=new StringBuilder();
			// Midnight of the server's current local date, written without zero padding, so month
			// 3 and day 7 give "...-3-7 00:00:00"; SQL Server converts this string when comparing
			// it with postdate.
			string datemin=System.DateTime.Now.Year+"-"+System.DateTime.Now.Month+"-"+System.DateTime.Now.Day+" 00:00:00";
			strSql.Append("select count(postid)  from t_post");
			strSql.Append(" where type='1' and postdate>='"+datemin+"'");
			string aa=Convert.ToString(SqlHelper.ExecuteScalar(sqlConnectionString,CommandType.Text,strSql.ToString()));
			int all=0;
			if(aa!="" && aa!=null)
			{all=Convert.ToInt32(aa);}
			return all;
		}


		public void UpAllBlogCount()
		{
			StringBuilder strSql=new StringBuilder();
			// Two statements in one batch. Neither has a WHERE clause, so each increments its
			// counter on every blog_config row.
			strSql.Append("update blog_config set AllBlogCount=AllBlogCount+1;update blog_config set photo_count=photo_count+1");
			try
			{
				SqlHelper.ExecuteNonQuery(sqlConnectionString,CommandType.Text,strSql.ToString());
			}
			catch(SqlException e)
			{
				throw new Exception(e.Message);
			}
		}

		public void UpdateIsBest(int postid, int isbest)
		{
			StringBuilder strSql=new StringBuilder();
			// Sets isbest on a t_post row; an unknown postid changes nothing.
			strSql.Append("update t_post set isbest="+isbest+" where postid="+postid);
			try
			{
				SqlHelper.ExecuteNonQuery(sqlConnectionString,CommandType.Text,strSql.ToString());
			}
			catch(SqlException e)
			{
				throw new Exception(e.Message);
			}
		}

		public void UpdateCheck(int id, int ischeck)
		{
			StringBuilder strSql=new StringBuilder();
			// ischeck decides visibility for the GetArticle overloads, which return only rows with
			// ischeck=1.
			strSql.Append("update t_article set ischeck="+ischeck+" where id="+id);
			try
			{
				SqlHelper.ExecuteNonQuery(sqlConnectionString,CommandType.Text,strSql.ToString());
			}
			catch(SqlException e)
			{
				throw new Exception(e.Message);
			}
		}
		public DataSet GetContentByUserName(int n,string username)
		{
			StringBuilder strSql=new StringBuilder();
			// The author's latest n posts by postid; n goes straight into TOP.
			strSql.Append("select top "+n+" * from t_post where author='"+SqlText(username)+"' order by postid desc");
			DataSet ds;
			ds= SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
			return ds;
		}

		public DataSet GetNextOrFront(string id, string classid,string type)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select top 1 id,title,forecolor,html,filename from t_article where classid="+SqlNumber(classid));
			// Within one class, with ids 4, 7 and 9, id 7 with "front" yields 4 and "next" yields
			// 9. At either end the table is empty, and any other type adds neither the id
			// condition nor an order, returning some row from the class.
			if(type=="front")
			{
				strSql.Append(" and id<"+SqlNumber(id));
				strSql.Append(" order by id desc");
			}
			else if(type=="next")
			{
				strSql.Append(" and id>"+SqlNumber(id));
				strSql.Append(" order by id");
			}
			DataSet ds= SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
			return ds;
		}

		/// <summary>
		/// 转义字符串中的单引号
		/// </summary>
		private static string SqlText(string value)
		{
			// Doubling each single quote lets the value sit inside a '...' literal, so it's
			// becomes it''s. Null becomes an empty string.
			return value==null ? "" : value.Replace("'","''");
		}

		/// <summary>
		/// 取得数字形式的参数
		/// </summary>
		private static string SqlNumber(string value)
		{
			long number;
			// Trims and parses as a 64-bit integer, returning its canonical text: " 42 " gives
			// "42" and "-3" gives "-3". Null, "12abc" or a value beyond the long range gives "0".
			if(value!=null && long.TryParse(value.Trim(),out number))
			{
				return number.ToString();
			}
			return "0";
		}

		//获取链接全局变量
		
		public static readonly string sqlConnectionString = System.Configuration.ConfigurationManager.AppSettings["SQLConnString"];

		#endregion  BasicMethod
	}
}
