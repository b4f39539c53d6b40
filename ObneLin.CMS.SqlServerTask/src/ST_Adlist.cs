/*
 * Reads and writes advertisement rows in the t_adlist table through SqlHelper, with a new
 * connection for each call. Add and Update share one parameter array built from an MT_Adlist, in
 * which null fields are replaced by 0, empty text or the current time, so those columns receive
 * these values rather than SQL NULL. GetModel goes through GetList with an id filter and maps the
 * first row back, turning empty columns into null ints through ToInt.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Configuration;
using ObneLin.CMS.Model;

namespace ObneLin.CMS.SqlServerTask
{
    /// <summary>
    /// 数据访问类:ST_Adlist (广告 t_adlist)
    /// </summary>
    public class ST_Adlist
    {
        /// <summary>
        /// Read once, when the class is first used, from the SQLConnString app setting; every
        /// method here passes it to SqlHelper.
        /// </summary>
        public static readonly string sqlConnectionString = ConfigurationManager.AppSettings["SQLConnString"];
        public ST_Adlist()
        { }

        /// <summary>
        /// Add and Update both bind from this array, so a column added to either statement needs
        /// its parameter here. A null startime becomes DateTime.Now at the moment the array is
        /// built: saving an ad with no start time stamps the save time.
        /// </summary>
        private static SqlParameter[] Parameters(MT_Adlist model)
        {
            return new SqlParameter[] {
                new SqlParameter("@boardid", model.boardid ?? 0),
                new SqlParameter("@title", model.title ?? ""),
                new SqlParameter("@url", model.url ?? ""),
                new SqlParameter("@picurl", model.picurl ?? ""),
                new SqlParameter("@Readme", model.Readme ?? ""),
                new SqlParameter("@AdCode", model.AdCode ?? ""),
                new SqlParameter("@height", model.height ?? 0),
                new SqlParameter("@width", model.width ?? 0),
                new SqlParameter("@topmargin", model.topmargin ?? 0),
                new SqlParameter("@sidemargin", model.sidemargin ?? 0),
                new SqlParameter("@startime", model.startime ?? DateTime.Now),
                new SqlParameter("@Type", model.Type),
                new SqlParameter("@isFlash", model.isFlash ?? 0),
                new SqlParameter("@IsLock", model.IsLock ?? 0),
                new SqlParameter("@SiteID", model.SiteID ?? ""),
                new SqlParameter("@id", model.id)
            };
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(MT_Adlist model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into t_adlist(boardid,title,url,picurl,Readme,AdCode,height,width,topmargin,sidemargin,startime,Type,isFlash,IsLock,SiteID)");
            strSql.Append(" values (@boardid,@title,@url,@picurl,@Readme,@AdCode,@height,@width,@topmargin,@sidemargin,@startime,@Type,@isFlash,@IsLock,@SiteID)");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), Parameters(model));
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(MT_Adlist model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update t_adlist set boardid=@boardid,title=@title,url=@url,picurl=@picurl,Readme=@Readme,AdCode=@AdCode,height=@height,width=@width,");
            strSql.Append("topmargin=@topmargin,sidemargin=@sidemargin,startime=@startime,Type=@Type,isFlash=@isFlash,IsLock=@IsLock,SiteID=@SiteID");
            strSql.Append(" where id=@id");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), Parameters(model));
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int id)
        {
            // Removes the row with this id; an id with no row changes nothing and raises no error.
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, "delete from t_adlist where id=@id", new SqlParameter("@id", id));
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public MT_Adlist GetModel(int id)
        {
            // The id is an int, so the text filter built here holds only digits and perhaps a
            // minus sign; zero rows returns null.
            DataSet ds = GetList("id=" + id);
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            DataRow dr = ds.Tables[0].Rows[0];
            MT_Adlist model = new MT_Adlist();
            // id is parsed directly because a row found by id has one; the other numeric columns
            // go through ToInt, so a NULL column becomes a null property rather than an exception.
            model.id = int.Parse(dr["id"].ToString());
            model.boardid = ToInt(dr["boardid"]);
            model.title = dr["title"].ToString();
            model.url = dr["url"].ToString();
            model.picurl = dr["picurl"].ToString();
            model.Readme = dr["Readme"].ToString();
            model.AdCode = dr["AdCode"].ToString();
            model.height = ToInt(dr["height"]);
            model.width = ToInt(dr["width"]);
            model.topmargin = ToInt(dr["topmargin"]);
            model.sidemargin = ToInt(dr["sidemargin"]);
            // A NULL startime reads as "" and leaves the property as the new model set it, whereas
            // Parameters sends DateTime.Now for a null startime on the next Update.
            if (dr["startime"].ToString() != "")
            {
                model.startime = DateTime.Parse(dr["startime"].ToString());
            }
            // Type is the only numeric field mapped with ?? 0, so a NULL Type reads as 0.
            model.Type = ToInt(dr["Type"]) ?? 0;
            model.isFlash = ToInt(dr["isFlash"]);
            model.IsLock = ToInt(dr["IsLock"]);
            model.SiteID = dr["SiteID"].ToString();
            return model;
        }

        /// <summary>
        /// DBNull.Value.ToString() is "", so a NULL column gives null; any other text must parse as
        /// an int or int.Parse throws FormatException.
        /// </summary>
        private static int? ToInt(object o)
        {
            if (o.ToString() == "") return null;
            return int.Parse(o.ToString());
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * FROM t_adlist ");
            // strWhere must not be null because Trim is called on it; a blank or whitespace-only
            // filter returns the whole table.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }
    }
}
