/*
 * Generates static HTML pages from per-class templates: article content pages through
 * BuildContentHtml, and paged class list pages through the two BuildListHtml overloads. Each
 * builder reads a class row and resolves the template path by replacing {sm.installpath} and
 * {sm.sitepath}. It then expands tags through Global.Analysis, navigation, the Loop analyzers
 * (skipped by the all-class list build) and TagParse. The result is written under
 * <sitedir>/Article/<classdir>, mapped through the current HTTP request. GetPage supplies the list
 * page size from the {sm:page} tag, and GetClass, GetParentPath and GetNavigation build breadcrumb
 * HTML by looking up the ancestors named in a class's parentpath.
 */
using System;
using System.Configuration ;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.UI;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Config;
using ObneLin.FrameWork.Common ;
using ObneLin.FrameWork ;
using log4net;

namespace ObneLin.CMS.Template
{
	/// <summary>
	/// 模板引擎类
	/// </summary>
	public class Engine
	{
		/// <summary>
		/// Renders a content page for each article added at or after sj, using its class's content
		/// template and file-name format, saves the path on the article, and writes the file.
		/// Articles whose class lookup returns no row are skipped.
		/// </summary>
		public static bool BuildContentHtml(DateTime sj,int count)
		{
			ILog log=log4net.LogManager.GetLogger("loginfo");
			bool flag=false;		//定义新闻页生成是否成功

			st_article s_a=new st_article();
			// sj is concatenated as text, so the condition carries DateTime.ToString in the
			// current culture.
			DataSet ds=s_a.GetList(" addtime>='"+sj+"'");			//所有文章
			int usecount=ds.Tables[0].Rows.Count ;
			if(usecount>count)
			{
				usecount=count;
			}
			st_class s_c=new st_class() ;				//定义栏目分类对象
			DataSet ds_class=null;						//定义栏目数据集
			// A missing sitedir key throws here, before the try block, so the exception reaches
			// the caller.
			string sitedir=System.Configuration.ConfigurationSettings.AppSettings["sitedir"].ToString() ;	//网站发布目录 
			/* -------------------------
				定义内容页生成的路径和网站的相对基础目录
				-------------------------*/
			try
			{
				// Any exception stops the whole loop; pages already written stay, and the method
				// still returns true if one was written before the failure.
				// Two passes: the second writes the pages again once every article of the batch has
				// its file name, so the previous/next links point at the new pages.
				for(int pass=0;pass<2;pass++)
				foreach(DataRow row in ds.Tables[0].Rows)
				{
					log.Info("classid "+row["classid"].ToString() );
					log.Info("id "+row["id"].ToString() );
					// The class is queried again for every article, even when many articles share
					// one class.
					ds_class=s_c.GetListByID(row["classid"].ToString());		//定义栏目分类数据集
					if(ds_class.Tables[0].Rows.Count>0)
					{
						#region 读取文章的内容页模板
						string contentpagetemplate=ds_class.Tables[0].Rows[0]["contentpagetemplate"].ToString(); ;//定义栏目分类的详细模板路径
						contentpagetemplate = contentpagetemplate.Replace("{sm.installpath}",SysConfig.InstallPath).Replace("{sm.sitepath}",SysConfig.SitePath) ;
						// The template path is rooted at the application's physical folder, unlike
						// the output path, which is mapped from the request URL below.
						string cpath = System.Web.HttpContext.Current.Request.PhysicalApplicationPath+"/"+contentpagetemplate ;
						string content=MyFile.ReadFile(cpath) ;//读取内容页文件
						#endregion
						#region 取得内容页生成的文件名
						string contentpageformat=ds_class.Tables[0].Rows[0]["contentpageformat"].ToString() ;			//定义栏目的生成文件名
						// The date parts come from addtime and are not zero-padded: month 3 gives
						// "3", so "{MM}/{ID}" for article 15 gives "3/15".
						contentpageformat = contentpageformat.Replace("{yyyy}",Convert.ToDateTime(row["addtime"].ToString()).Year.ToString()) ;
						contentpageformat = contentpageformat.Replace("{MM}",Convert.ToDateTime(row["addtime"].ToString()).Month.ToString()) ;
						contentpageformat = contentpageformat.Replace("{dd}",Convert.ToDateTime(row["addtime"].ToString()).Day.ToString()) ;
						contentpageformat = contentpageformat.Replace("{ID}",row["id"].ToString()) ;
						// This literal keeps its {id} placeholder and is handed to
						// ContentPage.Analysis unchanged.
						string filename="{id}.html" ;//定义新闻页生成文件名称
						// Example: sitedir "site", classdir "news", format "{ID}", id 15 gives
						// "site/Article/news/15.html"; ".html" is added only when the format lacks
						// it.
						string htmlfile= sitedir + "/Article/"+ds_class.Tables[0].Rows[0]["classdir"].ToString() + "/" + contentpageformat +(contentpageformat.EndsWith(".html")?"":".html") ;
						string htmlpath=htmlfile ;	//定义最后生成源文件名
						// sitepath is the URL prefix used in links, while htmlfile is the relative
						// path written to disk and stored on the article.
						string sitepath=SysConfig.BasePath+"/"+ sitedir + "/Article/";
						// The directory part, "site/Article/news" in the example; slashes in the
						// format add subfolders, which CreateDirectory makes next.
						string aspnetPath =htmlpath.Substring(0,htmlpath.LastIndexOf("/"));
						// "../" is resolved against the current request's virtual directory, so
						// the output location depends on which page calls this method.
						string sitefile=HttpContext.Current.Server.MapPath("../"+aspnetPath);	//新闻页生成完整的绝对目录
						MyFile.CreateDirectory(sitefile);
						#endregion
						// Both passes store the same value, since it derives only from the class
						// row and the article's own fields.
						s_a.UpdateFileName(row["id"].ToString(),htmlfile);		//更新文章的路径
						#region 解释模板的所有全局标签，循环标签，核心标签，模块标签，循环标签
						// Global tags go first and TagParse runs last, so it sees the output of
						// the navigation and loop steps.
						content=Global.Analysis(content);
						content=content.Replace("{sm.navigation}", GetNavigation(sitepath,row["classid"].ToString(),"content"));
						content = Loop.Analysis_Article(content,"",1,1);
						content = Loop.Analysis_FriendLink(content,"") ;
						content = Loop.Analysis_Column(content,row["classid"].ToString(),sitepath);//解析全局栏目标签模块
						content=TagParse.Parse(content) ;	//标签解析类调用
						string result=ContentPage.Analysis(row,content,aspnetPath,filename);
						#endregion;
						// Uses the same "../" mapping as the directory created above, so the
						// folder exists before the write.
						MyFile.WriteFile(HttpContext.Current.Server.MapPath("../"+htmlfile),result);
						// Never reset, so a failure on a later article still leaves the result
						// true.
						flag=true;
					}
				}
			}
			catch(Exception ex)
			{
				// Only the message is logged; the method then returns whatever flag held when the
				// failure happened.
				log.Info("BuildContentHtml "+ex.Message);
			}
			return flag;
		}
		#region 解析列表页标签
		/// <summary>
		/// Writes list-&lt;classid&gt;-&lt;n&gt;.html pages for one class, for n from 1 up to the
		/// smaller of the page count and htmlcount. Returns false without writing when the class
		/// has no row. Exceptions raised before the try block, such as from ToClassIdLiteral, the
		/// template read or GetPage, reach the caller.
		/// </summary>
		public static bool BuildListHtml(string classid , int htmlcount)
		{
			ILog log=log4net.LogManager.GetLogger("loginfo");
			bool flag=false;		//定义新闻页生成是否成功
			#region 根据文章id，解释该文章的内容
			st_class st_c=new st_class() ;
			st_article s_a=new st_article();
			// ToClassIdLiteral turns the condition into a plain integer, so a non-numeric classid
			// throws before the query.
			DataSet ds=st_c.GetList("classid="+ToClassIdLiteral(classid))  ;					//定义数据集，存放章列数据
			DataRow dr=null ;
			if(ds.Tables[0].Rows.Count>0)
				dr=ds.Tables[0].Rows[0] ;
			if(dr==null)
				return flag;

			string sitedir=System.Configuration.ConfigurationSettings.AppSettings["sitedir"].ToString() ;	//网站发布目录 
			
			string listpagetemplate=dr["listpagetemplate"].ToString().Replace("{sm.installpath}",SysConfig.InstallPath).Replace("{sm.sitepath}",SysConfig.SitePath) ; //定义栏目分类的详细模板路径
			string spath=HttpContext.Current.Server.MapPath("../"+listpagetemplate);//栏目内容页绝对路径
			
			string classdir= dr["classdir"].ToString() ;
			// {classid} and {page} are filled per page below: class 7, page 2 gives list-7-2.html.
			string listdir =  "list-{classid}-{page}.html";		//定义栏目分页生成文件名称
			string sitepath=SysConfig.BasePath+"/"+ sitedir + "/Article/"+classdir +"/";
			
			#endregion
			string content=MyFile.ReadFile(spath); ;			//读取栏目页文件

			// The page-independent tags are expanded once here; only List.ListPage, through
			// replaceList, runs once per page.
			content=Global.Analysis(content);
			content=content.Replace("{sm.navigation}", GetNavigation(sitepath,classid,"list"));	//导航通过替换

			content=content.Replace("{classname}",dr["classname"].ToString() ); //替换分类名称
			content = Loop.Analysis_Column(content,classid,sitepath);//解析全局栏目标签模块
			content = Loop.Analysis_Article(content,"",1,1);
			content=Loop.Analysis_FriendLink(content,"");
			content=TagParse.Parse(content) ;	//标签解析类调用
			string result="";	//用户返回调用

			int count=s_a.GetCount(classid);							//得到总数
			// The page size comes from the template's {sm:page count} attribute, or 20 when
			// absent.
			int page=GetPage(content);									//得到页面数

			try
			{
				string sitefile=HttpContext.Current.Server.MapPath("../"+sitedir+"/Article/"+classdir + "/");	//栏目内容页绝对路径
				MyFile.CreateDirectory( sitefile) ;
				int pageCount = 0 ;	//是有多少页，页数

				// Ceiling division: 45 articles at 20 per page gives 45 % 20 = 5, so 45 / 20 + 1 =
				// 3 pages. A page size of 0 throws DivideByZeroException, which the catch below
				// logs.
				if (count %page == 0 )
				{
					pageCount = count/page  ;
				}
				else
				{	// 不能整除
					pageCount =  (count /page)  +1 ;
				}
				// An empty class still gets page 1 written, so its list page exists.
				if(pageCount==0)
				{
					pageCount=1;
				}

				int perpage=htmlcount;
				//替换分页的内容
				for(int i=1 ;i<=pageCount;i++)
				{
					// With 3 pages and htmlcount 2, list-7-3.html is not written; an htmlcount of
					// 0 writes nothing yet still returns true.
					if(i<=htmlcount)
					{
						// replaceList takes the page size as its count argument and the page
						// number i as page.
						result=Engine.replaceList(content,classid,page,i,htmlcount,sitepath);
						// Both branches build the same list-<classid>-<i>.html name.
						if(i==1)
						{
							MyFile.WriteFile(sitefile +	listdir.Replace("{classid}",classid).Replace("{page}",i.ToString()) ,result) ;
						}
						else
						{
							string pagefile=listdir.Replace("{classid}",classid).Replace("{page}",i.ToString()) ;
							MyFile.WriteFile(sitefile +	pagefile,result) ;
						}
					}
				}
				flag=true;
			}
			catch(Exception ex)
			{
				log.Info("BuildListHtml"+ex.Message);
			}
			return flag;
		}
		/// <summary>
		/// Regenerates list pages for every class and updates HProgressBar after each one. Unlike
		/// the one-class overload, it skips the column, article and friend-link loops and calls
		/// List.ListPage directly. Each class has its own try block, so a failing write does not
		/// stop the others. Errors before that block, such as in GetNavigation or GetPage, end the
		/// whole run.
		/// </summary>
		public static bool BuildListHtml(int htmlcount)
		{
			ILog log=log4net.LogManager.GetLogger("loginfo");
			bool flag=false;		//定义新闻页生成是否成功
			#region 根据文章id，解释该文章的内容
			st_class st_c=new st_class();
			st_article s_a=new st_article();
			DataSet ds=st_c.GetList("") ;						//所有栏目的数据集
			// Started once before the loop; Show below updates it per class.
			ObneLin.FrameWork.HProgressBar.Start("正在生成...") ;
			DataRow dr=null ;									//栏目的所有符合条件的行集
			int dscount=ds.Tables[0].Rows.Count;				//总数
			int index=0;										//变更的
			System.Collections.IEnumerator myEnumerator = ds.Tables[0].Rows.GetEnumerator();
			while ( myEnumerator.MoveNext() )
			{
				dr = (DataRow) myEnumerator.Current ;
				string classid=dr["classid"].ToString() ;						//定义栏目ID
				//标签替换
				string sitedir=System.Configuration.ConfigurationSettings.AppSettings["sitedir"].ToString() ;	//网站发布目录 
			
				string listpagetemplate="";
				if(dr["listpagetemplate"]!=null)
					listpagetemplate=dr["listpagetemplate"].ToString().Replace("{sm.installpath}",SysConfig.InstallPath).Replace("{sm.sitepath}",SysConfig.SitePath) ; //定义栏目分类的详细模板路径
				else
					log.Info(dr["classid"].ToString());
				string spath=HttpContext.Current.Server.MapPath("../"+listpagetemplate);//栏目内容页绝对路径
			
				string classdir= dr["classdir"].ToString() ;
				string listdir =  "list-{classid}-{page}.html";		//定义栏目分页生成文件名称
				string sitepath=SysConfig.BasePath+ "/" + sitedir +"/Article/" + classdir +"/";
			
				#endregion
				string content=MyFile.ReadFile(spath); ;			//读取栏目页文件
				// d and d1 bracket the global tag expansion only so its duration can be logged.
				DateTime d=System.DateTime.Now;
				content=Global.Analysis(content);
				content=content.Replace("{classname}",dr["classname"].ToString() ); //替换分类名称
				content=content.Replace("{sm.navigation}", GetNavigation(sitepath,classid,"list"));	//导航通过替换
				content=TagParse.Parse(content) ;	//标签解析类调用
				DateTime d1=System.DateTime.Now;
				log.Info("置换全局标签的时间"+Convert.ToString(d1-d));
				log.Info("classid "+dr["classid"].ToString() );
				string result="";	//用户返回调用

				int count=s_a.GetCount(classid);							//得到总数
				int page=GetPage(content);									//得到页面数

				try
				{
					string sitefile=HttpContext.Current.Server.MapPath("../"+sitedir+"/Article/"+classdir + "/");	//栏目内容页绝对路径
					MyFile.CreateDirectory( sitefile) ;
					int pageCount = 0 ;	//是有多少页，页数

					// Same ceiling division and page-1 minimum as the one-class overload.
					if (count %page == 0 )
					{
						pageCount = count/page  ;
					}
					else
					{	// 不能整除
						pageCount =  (count /page)  +1 ;
					}
					if(pageCount==0)
					{
						pageCount=1;
					}

					int perpage=htmlcount;
					//替换分页的内容
					for(int i=1 ;i<=pageCount;i++)
					{
						if(i<=htmlcount)
						{
							DateTime d2=System.DateTime.Now;
							result=List.ListPage(content,classid,page,i,htmlcount,sitepath);
							DateTime d3=System.DateTime.Now;
							log.Info("置换分页标签的时间"+Convert.ToString(d3-d2));
							if(i==1)
							{
								MyFile.WriteFile(sitefile +	listdir.Replace("{classid}",classid).Replace("{page}",i.ToString()) ,result) ;
							}
							else
							{
								string pagefile=listdir.Replace("{classid}",classid).Replace("{page}",i.ToString()) ;
								MyFile.WriteFile(sitefile +	pagefile,result) ;
							}
						}
					}
					// Counts only classes whose pages were all written, so failures keep the
					// percentage below 100.
					index++;
					// Never reset, so the result is true if any class completed.
					flag=true;
				}
				catch(Exception ex)
				{
					log.Info("BuildListHtml"+ex.Message);
				}
				string htmlinfo="发布新闻成功。&nbsp;&nbsp;<a class=\"list_link\" href=\"javascript:history.back();\">返 回</a> &nbsp;&nbsp;&nbsp; <a class=\"list_link\" href=\"../../index.html\" target=\"_blank\">浏览首页</a>";
				// Integer percentage: 3 of 8 classes gives 300 / 8 = 37. dscount is at least 1
				// here because the body runs only for existing rows.
				ObneLin.FrameWork.HProgressBar.Show(htmlinfo,index*100/dscount);
			}
			return flag;
		}
		#endregion
		#region 根据表中某个栏目的page模块得到页数
		/// <summary>
		/// 根据查询到的内容得到page模块标签的内容。
		/// </summary>
		/// <param name="content">通过标签{sm:page}模块从该文本中得到count标签。</param>
		private static int GetPage(string content)
		{
			// Matches {sm:page attributes}...{/sm:page} case-insensitively; the attributes and
			// body are matched lazily, and the attributes may not contain ']'.
			Regex pageRegex = new Regex(@"(\{sm:page\s+(?<attributes>[^\]]*?)\}(?<text>[\s\S]*?)\{/sm:page\})",RegexOptions.Compiled | RegexOptions.IgnoreCase);
			string attributes="";
			string score="20";		//未指定分页页数默认为20条
			// With several page tags, the last one's count wins; with none, the default 20 stays.
			foreach(Match match in pageRegex.Matches(content) )
			{
				attributes=match.Groups["attributes"].ToString();
				score=Loop.TagVal(attributes,"count");
				if(score==null)
				{
					score="20";		//未指定分页页数默认为20条
				}
			}
			// A count that is not an integer makes int.Parse throw, and both BuildListHtml
			// overloads call this outside their try blocks.
			return int.Parse(score);
		}
		#endregion
		#region 替换全局标签
		/// <summary>
		/// Expands only global tags and TagParse, with no navigation, loops or paging.
		/// </summary>
		public static string replaceIndex(string content)
		{
			content=Global.Analysis(content);
			content=TagParse.Parse(content) ;	//标签解析类调用
			return content;
		}
		#endregion
		#region replaceList-替换列表中的各类型标签？？
		/// <summary>
		/// The one-class BuildListHtml passes the page size as count, the page number as page and
		/// the site URL prefix as listdir.
		/// </summary>
		public static string replaceList(string content,string classid,int count,int page,int htmlcount,string listdir)
		{
			content=List.ListPage(content,classid,count,page,htmlcount,listdir);
			return content;
		}
		#endregion
		
		#region 解释内容页的标签
		/// <summary>
		/// Renders a content page from an article id and class id. It runs the column loop with
		/// class "0", puts the GetClass(cid) breadcrumb in place of the website.nav tag, and calls
		/// ContentPage.Analysis with an empty directory and file name.
		/// </summary>
		public static string replaceContent(string content,string id,string cid)
		{
			#region 全局标签替换
			content=Global.Analysis(content);
			#endregion
			
			#region 获取栏目列表标题结构标签
			content=Loop.Analysis_Column(content,"0")	;
			#endregion
	
			#region 获取快速导航标签
			content=content.Replace("{#flycms:website.nav#}",GetClass(cid));
			#endregion
		
			#region 解析文章循环标签模块
			content = Loop.Analysis_Article(content,cid,1,1);
			#endregion
				
			#region 解析友链标签
			content = Loop.Analysis_FriendLink(content,"") ;
			#endregion

			#region 根据标签{#flycms:content value=sj#}替换为时间,{#flycms:content value=cid#}

			content=ContentPage.Analysis(id,content,"","");
			#endregion
			
			return content;
		}
		#endregion

		#region 栏目快速导航
		/// <summary>
		/// 栏目快速导航
		/// </summary>
		public static string GetClass(string id)
		{
			System.Text.StringBuilder sb=new StringBuilder();
			sb.Append("<a href='");
			sb.Append("index.html");
			sb.Append("' title='");
			sb.Append("首页");
			sb.Append("'>");
			sb.Append("首页");
			sb.Append("</a>");
			sb.Append(">");

			if(id!="0")
			{
				st_class ac=new st_class();
				DataSet ds=ac.GetListByID(id);
				string line="";
				int count=ds.Tables[0].Rows.Count;
				DataSet dsTmp=null;
				DataRow drTmp=null;
				DataRow row=null;
				if(count>0)
				{
					row=ds.Tables[0].Rows[0];
					line=row["parentpath"].ToString();
					// The loop skips the first and last entries: "0,3,7" links only class 3, and a
					// path of exactly two entries adds nothing after home.
					string[] eachline=line.Split(',');
					if(eachline.Length >1)
					{
						//父级有多于1个才运行
						
						for(int i = 1 ; i<eachline.Length-1;i++)
						{
							// Each listed ancestor id needs a class row, since Rows[0] is read
							// without a count check.
							dsTmp=ac.GetListByID(eachline[i]);
							drTmp=dsTmp.Tables[0].Rows[0] ;
			
							sb.Append("<a href='");
							sb.Append("list.aspx?classid="+drTmp["classid"].ToString());
							sb.Append("' title='");
							sb.Append(drTmp["classname"].ToString());
							sb.Append("'>");
							sb.Append(drTmp["classname"].ToString());
							sb.Append("</a>");
							sb.Append(">");
						}	
						
					}
					else
					{
						// When parentpath has no comma, the class itself is linked through
						// list.aspx.
						sb.Append("<a href='");
						sb.Append("list.aspx?classid="+row["classid"].ToString());
						sb.Append("' title='");
						sb.Append(row["classname"].ToString());
						sb.Append("'>");
						sb.Append(row["classname"].ToString());
						sb.Append("</a>");
						sb.Append(">");				
					}
					
				}
			}
			return sb.ToString();
		}
		/// <summary>
		/// 栏目快速导航
		/// </summary>
		public static string GetClass(string listdir,string id)
		{
			System.Text.StringBuilder sb=new StringBuilder();
			sb.Append("<a href='");
			sb.Append(SysConfig.BasePath+"\\index.html");
			sb.Append("' title='");
			sb.Append("首页");
			sb.Append("'>");
			sb.Append("首页");
			sb.Append("</a>");
			sb.Append(">");

			if(id!="0")
			{
				st_class ac=new st_class();
				DataSet ds=ac.GetListByID(id);
				string line="";
				int count=ds.Tables[0].Rows.Count;
				DataSet dsTmp=null;
				DataRow drTmp=null;
				DataRow row=null;
				if(count>0)
				{
					row=ds.Tables[0].Rows[0];
					line=row["parentpath"].ToString();
					string[] eachline=line.Split(',');
					if(eachline.Length >1)
					{
						//父级有多于1个才运行
						
						for(int i = 1 ; i<eachline.Length-1;i++)
						{
							dsTmp=ac.GetListByID(eachline[i]);
							drTmp=dsTmp.Tables[0].Rows[0] ;
			
							sb.Append("<a href='");
							// The Replace calls apply only to the file-name literal, so listdir is
							// appended unchanged: listdir "/a/" and class 3 give
							// "/a/list-3-1.html".
							sb.Append(listdir+"list-{classid}-{page}.html".Replace("{classid}",drTmp["classid"].ToString()).Replace("{page}","1"));
							sb.Append("' title='");
							sb.Append(drTmp["classname"].ToString());
							sb.Append("'>");
							sb.Append(drTmp["classname"].ToString());
							sb.Append("</a>");
							sb.Append(">");
						}	
						
					}
					else
					{
						sb.Append("<a href='");
						sb.Append(listdir+"list-{classid}-{page}.html".Replace("{classid}",row["classid"].ToString()).Replace("{page}","1"));
						sb.Append("' title='");
						sb.Append(row["classname"].ToString());
						sb.Append("'>");
						sb.Append(row["classname"].ToString());
						sb.Append("</a>");
						sb.Append(">");				
					}
					
				}
			}
			return sb.ToString();
		}
		#endregion
		#region 栏目导航
		/// <summary>
		/// 栏目快速导航
		/// </summary>
		private static string GetParentPath(DataRow dr,string listdir)
		{
			st_class ac=new st_class();
			System.Text.StringBuilder sb=new StringBuilder();
			string line="";
			DataSet dsTmp=null;
			DataRow drTmp=null;
			line=dr["parentpath"].ToString();
			string[] eachline=line.Split(',');
			for(int i = 1 ; i<eachline.Length-1;i++)
			{
				dsTmp=ac.GetListByID(eachline[i]);
				drTmp=dsTmp.Tables[0].Rows[0] ;
			
				sb.Append("<a href='");
				sb.Append(SysConfig.BasePath+"/"+SysConfig.SitePath+"/Article/"+drTmp["classdir"].ToString()+"/"+"list-{classid}-{page}.html".Replace("{classid}",drTmp["classid"].ToString()).Replace("{page}","1"));
				sb.Append("' title='");
				sb.Append(drTmp["classname"].ToString());
				sb.Append("'>");
				sb.Append(drTmp["classname"].ToString());
				sb.Append("</a>");
				sb.Append(">");
			}
			return sb.ToString();
		}
		#endregion
		#region 栏目导航
		/// <summary>
		/// 栏目快速导航
		/// </summary>
		public static string GetNavigation(string listdir,string id,string type)
		{
			st_class ac=new st_class();
			DataSet ds= ac.GetList("classid="+ToClassIdLiteral(id));
			string result="";
			if(ds.Tables[0].Rows.Count>0)
			{
				DataRow dr=ds.Tables[0].Rows[0];
				if(type=="list")
				{
					string nav = dr["listnavigation"].ToString() ;
					nav=nav.Replace("{sm.installpath}",ObneLin.CMS.Config.SysConfig.InstallPath) ;
					nav=nav.Replace("{sm.sitepath}",ObneLin.CMS.Config.SysConfig.SitePath) ;
					// {ParentPath} becomes the ancestor links, and {url} becomes the class's first
					// list page, for example listdir plus "list-7-1.html".
					nav=nav.Replace("{ParentPath}",GetParentPath(dr,listdir)) ;
					nav=nav.Replace("{url}",listdir+"list-{classid}-{page}.html".Replace("{classid}",dr["classid"].ToString()).Replace("{page}","1")) ;						
					result=nav ;
				}
				else if(type=="content")
				{
					string nav = dr["contentnavigation"].ToString() ;
					nav=nav.Replace("{sm.installpath}",ObneLin.CMS.Config.SysConfig.InstallPath) ;
					nav=nav.Replace("{sm.sitepath}",ObneLin.CMS.Config.SysConfig.SitePath) ;
					nav=nav.Replace("{ParentPath}",GetParentPath(dr,listdir)) ;
					nav=nav.Replace("{url}",listdir+"list-{classid}-{page}.html".Replace("{classid}",dr["classid"].ToString()).Replace("{page}","1")) ;						
					result=nav ;
				}
			}
			return result;
		}

		/// <summary>
		/// 将栏目ID转换为查询条件中的数值文本
		/// </summary>
		private static string ToClassIdLiteral(string id)
		{
			long value=long.Parse(id.Trim(),System.Globalization.NumberStyles.Integer,System.Globalization.CultureInfo.InvariantCulture);
			return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}

		#endregion

	}
}
