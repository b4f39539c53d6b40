/*
 * Builds SQL text for three front-end listings (friend links, site classes and photos) and runs
 * each through a new sCommon's GetSql, returning the resulting DataSet. Caller-supplied numbers
 * pass through ToNumber first, so only integer text or "0" is spliced into the row limits and
 * class filters. ShowColumn is the one method that may run two queries: it reads the requested
 * class row, then uses that row to decide which related classes to list.
 */
using System.Linq;
using System.Text;
using System.Data;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Config;



namespace ObneLin.CMS.BLL
{
    public class Builder
    {

        /// <summary>
        /// 显示友情链接
        /// </summary>
        /// <param name="classid"></param>
        /// <param name="type"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public System.Data.DataSet ShowFriendLinks(string classid, string type, string count)
        {
            StringBuilder Sql = new StringBuilder();
            // The classid and type arguments are ignored here; only count, which sets the row
            // limit, shapes the query, and links come back ordered by orderid.
            Sql.Append("select top " + ToNumber(count) + " * from t_links where 1=1 order by orderid ");
            sCommon sscom = new sCommon();
            return sscom.GetSql(Sql.ToString());
        }

        public System.Data.DataSet ShowColumn(string classid, string type, string count)
        {
            StringBuilder Sql = new StringBuilder();
            string Sql1 = "";
            sCommon sscom = new sCommon();
            DataSet ds;
            Sql.Append("select top " + ToNumber(count) + " * from t_class where classid=" + ToNumber(classid) + " order by orderid desc ");
            ds = sscom.GetSql(Sql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A class whose child column is "0" lists its siblings (rows with the same
                // parentid); any other value lists its own children. Example: classid 5 with child
                // 0 and parentid 2 queries parentid=2. With no matching row Sql1 stays empty and
                // the empty first DataSet is returned.
                if (ds.Tables[0].Rows[0]["child"].ToString() == "0")
                {
                    Sql1 = "select top " + ToNumber(count) + " * from t_class where parentid=" + ds.Tables[0].Rows[0]["parentid"].ToString() + " order by orderid desc ";
                }
                else
                {
                    Sql1 = "select top " + ToNumber(count) + " * from t_class where parentid=" + ToNumber(classid) + " order by orderid desc ";
                }
            }
            return Sql1 == "" ? ds : sscom.GetSql(Sql1);
        }
        public System.Data.DataSet ShowPhoto(string classid, string type, string count)
        {
            StringBuilder Sql = new StringBuilder();
            Sql.Append("select top " + ToNumber(count) + " * from t_photo a,t_photoalbums b where a.albumsid=b.id ");
            // Only the exact string "0" means no class filter.
            if (classid != "0")
            {
                Sql.Append(" and  classid=" + ToNumber(classid));
            }
            // Any type other than these four adds neither a filter nor an ordering.
            if (type == "new")
            {
                Sql.Append(" order by a.id desc");
            }
            else if (type == "hot")
            {
                Sql.Append(" order by hits desc");
            }
            else if (type == "flash")
            {
                Sql.Append(" and flash=1 order by a.id desc");
            }
            else if (type == "commend")
            {
                Sql.Append(" and commend=1 order by a.id desc");
            }
            sCommon sscom = new sCommon();
            return sscom.GetSql(Sql.ToString());
        }

        /// <summary>
        /// Turns text into integer text, falling back to "0" for null or non-integer input; for
        /// example "12" stays "12" while "12a" gives "0", which makes a top clause return no rows.
        /// </summary>
        private static string ToNumber(string value)
        {
            int number;
            return int.TryParse(value, out number) ? number.ToString() : "0";
        }
    }
}
