/*
 * Reads and writes T_COMMENT rows through SqlHelper, using SQLConnString for the connection and
 * the Auditstate app setting as the audit state GetValue filters on. There are two insert paths.
 * Add fills the articleId/addtime/State column set and returns the new identity. AddR fills the
 * GoodsId/commenttime/commentcont column set with AuditState '0'. Update records an audit decision
 * on a comment by id. GetList joins comments with t_goods for audit management, and GetValue lists
 * one goods item's comments in the configured audit state. UpdateCommentcount recounts the
 * comments stored against a T_article row.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ObneLin.CMS.Model;
using ObneLin.CMS.SqlServerTask;
using System.Configuration;


namespace ObneLin.CMS.SqlServerTask
{
    /// <summary>
    /// 数据访问类:st_comment
    /// </summary>
    public class st_Comment
    {
        public st_Comment()
        { }
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public static readonly string sqlConnectionString = System.Configuration.ConfigurationManager.AppSettings["SQLConnString"];
        /// <summary>
        /// 数据库审核字符串
        /// </summary>
        public static readonly string Auditstate = System.Configuration.ConfigurationManager.AppSettings["Auditstate"];
        #region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(ObneLin.CMS.Model.mt_comment model)
        {
            // Counts the comments by one user on one article. Any count above zero returns true,
            // and a null or DBNull scalar counts as zero.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from T_COMMENT");
            strSql.Append(" where articleId=@articleId and UserName=@UserName ");
            SqlParameter[] parameters = {
                new SqlParameter("@articleId", model.articleid ?? ""),
                new SqlParameter("@UserName", model.username ?? "")
                     };
            object obj = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
            int cmdresult;
            if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
            {
                cmdresult = 0;
            }
            else
            {
                cmdresult = int.Parse(obj.ToString());
            }
            if (cmdresult == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(ObneLin.CMS.Model.mt_comment model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into T_COMMENT(");
            strSql.Append("articleId,UserName,addtime,commentgrade,content,State,audittime,auditid,IpAddress,type");
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append("@articleId,");
            strSql.Append("@UserName,");
            // addtime, audittime and type are written as quoted literals using their ToString
            // text. The date text that reaches the server is whatever those values produce.
            strSql.Append("'" + model.addtime + "',");
            strSql.Append("@commentgrade,");
            strSql.Append("@content,");
            strSql.Append("@State,");
            strSql.Append("'" + model.audittime + "',");
            strSql.Append("@auditid,");
            strSql.Append("@IpAddress,");
            strSql.Append("'" + model.type + "'");
            strSql.Append(")");
            // The INSERT and "select @@IDENTITY" run in one batch to return the new comment id. A
            // null scalar gives 1.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
                new SqlParameter("@articleId", model.articleid ?? ""),
                new SqlParameter("@UserName", model.username ?? ""),
                new SqlParameter("@commentgrade", model.commentgrade ?? ""),
                new SqlParameter("@content", model.content ?? ""),
                new SqlParameter("@State", model.state ?? ""),
                new SqlParameter("@auditid", model.auditid ?? ""),
                new SqlParameter("@IpAddress", model.ipaddress ?? "")
                     };
            object obj = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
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
        /// Stores a comment against a goods item: model.articleid becomes GoodsId, model.content
        /// becomes commentcont, and AuditState is fixed at '0'. Each comment added here starts in
        /// that state until Update changes it.
        /// </summary>
        public void AddR(ObneLin.CMS.Model.mt_comment model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into T_COMMENT(");
            strSql.Append("GoodsId,UserName,commenttime, commentgrade, commentcont,IpAddress,AuditState");
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append("@GoodsId,");
            strSql.Append("@UserName,");
            strSql.Append("'" + model.addtime + "',");
            strSql.Append("@commentgrade,");
            strSql.Append("@commentcont,");
            strSql.Append("@IpAddress,");
            strSql.Append("'0'");
            strSql.Append(")");
            SqlParameter[] parameters = {
                new SqlParameter("@GoodsId", model.articleid ?? ""),
                new SqlParameter("@UserName", model.username ?? ""),
                new SqlParameter("@commentgrade", model.commentgrade ?? ""),
                new SqlParameter("@commentcont", model.content ?? ""),
                new SqlParameter("@IpAddress", model.ipaddress ?? "")
                     };

            // The result of ExecuteNonQuery is stored but never used, and the method returns
            // nothing.
            object obj = SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// Sets AuditState, stamps AuditTime with the current local time, and stores the UserName
        /// argument as AuditId for the comment with the given id.
        /// </summary>
        public void Update(string id, string UserName, string AuditState)
        {
            // The timestamp is the short date and long time strings of the current culture joined
            // by a space. It is embedded in quotes in the SQL text, so the server must be able to
            // parse that culture's format.
            string nowtime = System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToLongTimeString();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_COMMENT set ");
            strSql.Append("AuditState=@AuditState,");
            strSql.Append("AuditTime='" + nowtime + "',");
            strSql.Append("AuditId=@AuditId");
            strSql.Append(" where id=@id");
            SqlParameter[] parameters = {
                new SqlParameter("@AuditState", AuditState ?? ""),
                new SqlParameter("@AuditId", UserName ?? ""),
                new SqlParameter("@id", id ?? "")
                     };
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// 更新一底层条数据的评论数
        /// </summary>
        public void UpdateCommentcount(string id)
        {
            // Recomputes T_article.commenthits as the number of T_Comment rows whose articleid
            // equals id. One @id parameter serves both the subquery and the outer WHERE.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_article set ");
            strSql.Append("commenthits=(select count(*) from T_Comment where articleid=@id) where  id=@id");
            SqlParameter[] parameters = {
                new SqlParameter("@id", id ?? "")
                     };
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(string id)
        {

            // Deletes the comment with the given id. A null id is sent as "".
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete T_COMMENT ");
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
                new SqlParameter("@id", id ?? "")
                     };
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ObneLin.CMS.Model.mt_comment GetModel(int id)
        {

            // id is an int, so it is written directly into the SQL, and "top 1" limits the result
            // to a single row.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 id,GoodsId,UserName,commenttime, commentgrade, Content, AuditState, AuditTime, AuditId,IpAddress from T_COMMENT ");
            strSql.Append(" where id=" + id + " ");
            ObneLin.CMS.Model.mt_comment model = new ObneLin.CMS.Model.mt_comment();
            DataSet ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Only id, goodsid (stored in articleid), UserName and commentgrade are copied
                // into the model. The other selected columns are not mapped.
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                model.articleid = ds.Tables[0].Rows[0]["goodsid"].ToString();
                model.username = ds.Tables[0].Rows[0]["UserName"].ToString();
                model.commentgrade = ds.Tables[0].Rows[0]["commentgrade"].ToString();
                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 审核管理时获取评论列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // Joins t_goods to T_COMMENT on goodsid so each comment carries its goods name. The
            // inner join leaves out comments with no matching goods row.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select b.id,b.goodsid,a.goodsname,b.UserName,b.commenttime,b.commentgrade,b.commentcont,b.IpAddress,b.auditstate ");
            strSql.Append(" from t_goods a,T_COMMENT b where a.goodsid = b.goodsid ");
            if (strWhere.Trim() != "")
            {
                // strWhere follows an opening quote, and no closing quote is added, so the
                // caller's text must supply it. For example, "1'" gives "and b.auditstate = '1'".
                strSql.Append(" and b.auditstate = '" + strWhere );
            }
            // Newest comments come first.
            strSql.Append(" order by commenttime DESC");
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }


        /// <summary>
        /// 获得数据
        /// </summary>
        public DataSet GetReport()
        {
            // Returns every column of every comment, with no filter and no ordering.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM T_COMMENT ");
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }
        //获取评论表中的详细
        public DataSet GetValue(string id)
        {
            // Lists one goods item's comments whose auditstate equals the configured Auditstate
            // value, newest first. The goods id is bound as @goodsid, while the audit state is
            // embedded as a quoted literal.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select UserName,commentgrade,commentcont,commenttime ");
            strSql.Append(" FROM T_COMMENT where goodsid=");
            strSql.Append("@goodsid ");
            strSql.Append("and auditstate = '" + Auditstate + "'");
            strSql.Append(" order by commenttime DESC");
            SqlParameter[] parameters = {
                new SqlParameter("@goodsid", id ?? "")
                     };
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }
        #endregion  BasicMethod
    }
}
