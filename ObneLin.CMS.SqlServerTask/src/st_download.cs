/*
 * Reads and writes rows of the T_DownLoad table by building SQL text and passing it, with the
 * static connection string, to SqlHelper. Add inserts only the model properties that are set and
 * returns the new identity. Update rewrites every column and sets unset properties to NULL.
 * GetModel maps one row back into an mt_download, and the two GetList overloads return DataSets
 * filtered by caller-written SQL condition text. updateCount and SetFlag change counters and
 * single columns in place. The connection string is the only state the methods share, and no
 * method depends on another having been called first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using ObneLin.CMS.Model;
using System.Configuration;

namespace ObneLin.CMS.SqlServerTask
{
    /// <summary>
    /// Instances hold no fields of their own, so any instance behaves the same as any other; every
    /// method works only through the static connection string and its arguments.
    /// </summary>
    public class st_download
    {

        public st_download() { }

        /// <summary>
        /// Read once, when the class is first initialised, from the appSettings key SQLConnString;
        /// later changes to that setting are not seen by this field.
        /// </summary>
        public static readonly string sqlConnectionString = ConfigurationManager.AppSettings["SQLConnString"];

        #region  BasicMethod

        #region  BasicMethod
        /// <summary>
        /// 判断是否存在
        /// </summary>
        public bool Exists(int SoftID)
        {
            // Builds the count query with the integer inlined as text, e.g. SoftID 5 gives "select
            // count(1) from T_DownLoad where SoftID=5 ".
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from T_DownLoad");
            strSql.Append(" where SoftID=" + SoftID + " ");
            object obj = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString());
            int cmdresult;
            // A null or DBNull scalar is treated as a count of zero, so Exists answers false
            // rather than throwing.
            if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
            {
                cmdresult = 0;
            }
            else
            {
                // The count comes back as an object, so it is parsed through its string form.
                cmdresult = int.Parse(obj.ToString());
            }
            // Any count above zero, including duplicates of the same SoftID, means the row exists.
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
        public int Add(mt_download model)
        {
            // strSql1 collects column names and strSql2 collects the matching values in the same
            // order, each item followed by a comma; strSql is the final statement built from both.
            StringBuilder strSql = new StringBuilder();
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            List<SqlParameter> parameters = new List<SqlParameter>();
            object obj;
            // Each property is written only when it is non-null, so columns left null in the model
            // fall back to the table's defaults. Numeric properties such as SiteID are inlined as
            // literal text (SiteID 3 becomes "3,"), while text properties go through named
            // parameters.
            if (model.SiteID != null)
            {
                strSql1.Append("SiteID,");
                strSql2.Append(model.SiteID + ",");
            }
            // The placeholder appended to strSql2 and the SqlParameter added here share one name.
            // A parameter is added only when its placeholder is written, so the parameter list
            // always matches the placeholders in the SQL.
            if (model.SoftName != null)
            {
                strSql1.Append("SoftName,");
                strSql2.Append("@SoftName,");
                parameters.Add(new SqlParameter("@SoftName", model.SoftName));
            }
            if (model.SoftVerSion != null)
            {
                strSql1.Append("SoftVerSion,");
                strSql2.Append("@SoftVerSion,");
                parameters.Add(new SqlParameter("@SoftVerSion", model.SoftVerSion));
            }
            if (model.KeyWords != null)
            {
                strSql1.Append("KeyWords,");
                strSql2.Append("@KeyWords,");
                parameters.Add(new SqlParameter("@KeyWords", model.KeyWords));
            }
            if (model.SoftType != null)
            {
                strSql1.Append("SoftType,");
                strSql2.Append("@SoftType,");
                parameters.Add(new SqlParameter("@SoftType", model.SoftType));
            }
            if (model.Languages != null)
            {
                strSql1.Append("Languages,");
                strSql2.Append("@Languages,");
                parameters.Add(new SqlParameter("@Languages", model.Languages));
            }
            if (model.RunSystem != null)
            {
                strSql1.Append("RunSystem,");
                strSql2.Append("@RunSystem,");
                parameters.Add(new SqlParameter("@RunSystem", model.RunSystem));
            }
            if (model.Impower != null)
            {
                strSql1.Append("Impower,");
                strSql2.Append("@Impower,");
                parameters.Add(new SqlParameter("@Impower", model.Impower));
            }
            if (model.Size != null)
            {
                strSql1.Append("Size,");
                strSql2.Append("@Size,");
                parameters.Add(new SqlParameter("@Size", model.Size));
            }
            if (model.Star != null)
            {
                strSql1.Append("Star,");
                strSql2.Append("@Star,");
                parameters.Add(new SqlParameter("@Star", model.Star));
            }
            if (model.HomePage != null)
            {
                strSql1.Append("HomePage,");
                strSql2.Append("@HomePage,");
                parameters.Add(new SqlParameter("@HomePage", model.HomePage));
            }
            if (model.Contact != null)
            {
                strSql1.Append("Contact,");
                strSql2.Append("@Contact,");
                parameters.Add(new SqlParameter("@Contact", model.Contact));
            }
            if (model.Author != null)
            {
                strSql1.Append("Author,");
                strSql2.Append("@Author,");
                parameters.Add(new SqlParameter("@Author", model.Author));
            }
            if (model.Origin != null)
            {
                strSql1.Append("Origin,");
                strSql2.Append("@Origin,");
                parameters.Add(new SqlParameter("@Origin", model.Origin));
            }
            if (model.SoftTime != null)
            {
                strSql1.Append("SoftTime,");
                strSql2.Append("@SoftTime,");
                // .Value unwraps the nullable DateTime, so the parameter receives the date itself.
                parameters.Add(new SqlParameter("@SoftTime", model.SoftTime.Value));
            }
            if (model.SoftPrice != null)
            {
                strSql1.Append("SoftPrice,");
                // The decimal is written as literal text, e.g. 9.5 becomes "9.5,", with no
                // parameter.
                strSql2.Append(model.SoftPrice + ",");
            }
            if (model.AllHits != null)
            {
                strSql1.Append("AllHits,");
                strSql2.Append(model.AllHits + ",");
            }
            if (model.DayHits != null)
            {
                strSql1.Append("DayHits,");
                strSql2.Append(model.DayHits + ",");
            }
            if (model.MonthHits != null)
            {
                strSql1.Append("MonthHits,");
                strSql2.Append(model.MonthHits + ",");
            }
            if (model.WeekHits != null)
            {
                strSql1.Append("WeekHits,");
                strSql2.Append(model.WeekHits + ",");
            }
            if (model.DownCount != null)
            {
                strSql1.Append("DownCount,");
                strSql2.Append(model.DownCount + ",");
            }
            if (model.Creater != null)
            {
                strSql1.Append("Creater,");
                strSql2.Append("@Creater,");
                parameters.Add(new SqlParameter("@Creater", model.Creater));
            }
            if (model.Decode != null)
            {
                strSql1.Append("Decode,");
                strSql2.Append("@Decode,");
                parameters.Add(new SqlParameter("@Decode", model.Decode));
            }
            if (model.Good != null)
            {
                strSql1.Append("Good,");
                strSql2.Append(model.Good + ",");
            }
            if (model.bad != null)
            {
                strSql1.Append("bad,");
                strSql2.Append(model.bad + ",");
            }
            // The flag-like integers from IsTop through Points are inlined as literals in the same
            // way as the hit counters above.
            if (model.IsTop != null)
            {
                strSql1.Append("IsTop,");
                strSql2.Append(model.IsTop + ",");
            }
            if (model.Commend != null)
            {
                strSql1.Append("Commend,");
                strSql2.Append(model.Commend + ",");
            }
            if (model.Head != null)
            {
                strSql1.Append("Head,");
                strSql2.Append(model.Head + ",");
            }
            if (model.Flash != null)
            {
                strSql1.Append("Flash,");
                strSql2.Append(model.Flash + ",");
            }
            if (model.State != null)
            {
                strSql1.Append("State,");
                strSql2.Append(model.State + ",");
            }
            if (model.ClassID != null)
            {
                strSql1.Append("ClassID,");
                strSql2.Append(model.ClassID + ",");
            }
            if (model.ChannelID != null)
            {
                strSql1.Append("ChannelID,");
                strSql2.Append(model.ChannelID + ",");
            }
            if (model.SpecialID != null)
            {
                strSql1.Append("SpecialID,");
                strSql2.Append(model.SpecialID + ",");
            }
            if (model.Points != null)
            {
                strSql1.Append("Points,");
                strSql2.Append(model.Points + ",");
            }
            if (model.DownUrls != null)
            {
                strSql1.Append("DownUrls,");
                strSql2.Append("@DownUrls,");
                parameters.Add(new SqlParameter("@DownUrls", model.DownUrls));
            }
            if (model.Introduction != null)
            {
                strSql1.Append("Introduction,");
                strSql2.Append("@Introduction,");
                parameters.Add(new SqlParameter("@Introduction", model.Introduction));
            }
            if (model.Anti_virus != null)
            {
                strSql1.Append("Anti_virus,");
                strSql2.Append("@Anti_virus,");
                parameters.Add(new SqlParameter("@Anti_virus", model.Anti_virus));
            }
            // The template IDs are passed as parameters, unlike the integer IDs such as ClassID,
            // which are inlined.
            if (model.TemplateID != null)
            {
                strSql1.Append("TemplateID,");
                strSql2.Append("@TemplateID,");
                parameters.Add(new SqlParameter("@TemplateID", model.TemplateID));
            }
            if (model.WapTemplateID != null)
            {
                strSql1.Append("WapTemplateID,");
                strSql2.Append("@WapTemplateID,");
                parameters.Add(new SqlParameter("@WapTemplateID", model.WapTemplateID));
            }
            if (model.Permissions != null)
            {
                strSql1.Append("Permissions,");
                strSql2.Append("@Permissions,");
                parameters.Add(new SqlParameter("@Permissions", model.Permissions));
            }
            // GroupID, ChargeType, PitchTime and CreaterID are inlined as literals, in the same
            // way as the other integer columns.
            if (model.GroupID != null)
            {
                strSql1.Append("GroupID,");
                strSql2.Append(model.GroupID + ",");
            }
            if (model.ChargeType != null)
            {
                strSql1.Append("ChargeType,");
                strSql2.Append(model.ChargeType + ",");
            }
            if (model.PitchTime != null)
            {
                strSql1.Append("PitchTime,");
                strSql2.Append(model.PitchTime + ",");
            }
            if (model.CreaterID != null)
            {
                strSql1.Append("CreaterID,");
                strSql2.Append(model.CreaterID + ",");
            }
            if (model.ModifyDate != null)
            {
                strSql1.Append("ModifyDate,");
                strSql2.Append("@ModifyDate,");
                // ModifyDate is unwrapped with .Value for the same reason as SoftTime.
                parameters.Add(new SqlParameter("@ModifyDate", model.ModifyDate.Value));
            }
            if (model.PicUrl != null)
            {
                strSql1.Append("PicUrl,");
                strSql2.Append("@PicUrl,");
                parameters.Add(new SqlParameter("@PicUrl", model.PicUrl));
            }
            // Joins the two lists into "insert into T_DownLoad(cols) values (vals)", e.g. "insert
            // into T_DownLoad(SoftName,SiteID) values (@SoftName,3)" in the order the properties
            // were checked.
            strSql.Append("insert into T_DownLoad(");
            // Remove drops the trailing comma. If every property was null, the builder is empty
            // and Remove(-1) throws ArgumentOutOfRangeException, so at least one property must be
            // set.
            strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
            strSql.Append(")");
            // The second statement in the batch returns @@IDENTITY, the last identity value
            // generated in this session, which ExecuteScalar hands back as the scalar result.
            strSql.Append(";select @@IDENTITY");
            obj = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters.ToArray());
            // A null scalar gives 0, so callers see 0 when no identity was returned.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                // Convert.ToInt32 is used because @@IDENTITY comes back as a numeric value rather
                // than an int.
                return Convert.ToInt32(obj);
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(mt_download model)
        {
            // Unlike Add, Update writes every column. A null property sets its column to NULL, so
            // callers should start from a fully loaded model, e.g. one returned by GetModel, to
            // avoid clearing data.
            StringBuilder strSql = new StringBuilder();
            List<SqlParameter> parameters = new List<SqlParameter>();
            // Each assignment appended below ends with a comma; the last one is trimmed before the
            // WHERE clause is added.
            strSql.Append("update T_DownLoad set ");
            if (model.SiteID != null)
            {
                // Integer columns are inlined as literals here too, e.g. SiteID 3 gives
                // "SiteID=3,".
                strSql.Append("SiteID=" + model.SiteID + ",");
            }
            else
            {
                // An unset property writes an explicit NULL instead of leaving the column
                // unchanged.
                strSql.Append("SiteID= null ,");
            }
            // Text columns use parameters only when set, so parameters holds exactly the
            // placeholders that appear in the statement.
            if (model.SoftName != null)
            {
                strSql.Append("SoftName=@SoftName,");
                parameters.Add(new SqlParameter("@SoftName", model.SoftName));
            }
            else
            {
                strSql.Append("SoftName= null ,");
            }
            if (model.SoftVerSion != null)
            {
                strSql.Append("SoftVerSion=@SoftVerSion,");
                parameters.Add(new SqlParameter("@SoftVerSion", model.SoftVerSion));
            }
            else
            {
                strSql.Append("SoftVerSion= null ,");
            }
            if (model.KeyWords != null)
            {
                strSql.Append("KeyWords=@KeyWords,");
                parameters.Add(new SqlParameter("@KeyWords", model.KeyWords));
            }
            else
            {
                strSql.Append("KeyWords= null ,");
            }
            if (model.SoftType != null)
            {
                strSql.Append("SoftType=@SoftType,");
                parameters.Add(new SqlParameter("@SoftType", model.SoftType));
            }
            else
            {
                strSql.Append("SoftType= null ,");
            }
            if (model.Languages != null)
            {
                strSql.Append("Languages=@Languages,");
                parameters.Add(new SqlParameter("@Languages", model.Languages));
            }
            else
            {
                strSql.Append("Languages= null ,");
            }
            if (model.RunSystem != null)
            {
                strSql.Append("RunSystem=@RunSystem,");
                parameters.Add(new SqlParameter("@RunSystem", model.RunSystem));
            }
            else
            {
                strSql.Append("RunSystem= null ,");
            }
            if (model.Impower != null)
            {
                strSql.Append("Impower=@Impower,");
                parameters.Add(new SqlParameter("@Impower", model.Impower));
            }
            else
            {
                strSql.Append("Impower= null ,");
            }
            if (model.Size != null)
            {
                strSql.Append("Size=@Size,");
                parameters.Add(new SqlParameter("@Size", model.Size));
            }
            else
            {
                strSql.Append("Size= null ,");
            }
            if (model.Star != null)
            {
                strSql.Append("Star=@Star,");
                parameters.Add(new SqlParameter("@Star", model.Star));
            }
            else
            {
                strSql.Append("Star= null ,");
            }
            if (model.HomePage != null)
            {
                strSql.Append("HomePage=@HomePage,");
                parameters.Add(new SqlParameter("@HomePage", model.HomePage));
            }
            else
            {
                strSql.Append("HomePage= null ,");
            }
            if (model.Contact != null)
            {
                strSql.Append("Contact=@Contact,");
                parameters.Add(new SqlParameter("@Contact", model.Contact));
            }
            else
            {
                strSql.Append("Contact= null ,");
            }
            if (model.Author != null)
            {
                strSql.Append("Author=@Author,");
                parameters.Add(new SqlParameter("@Author", model.Author));
            }
            else
            {
                strSql.Append("Author= null ,");
            }
            if (model.Origin != null)
            {
                strSql.Append("Origin=@Origin,");
                parameters.Add(new SqlParameter("@Origin", model.Origin));
            }
            else
            {
                strSql.Append("Origin= null ,");
            }
            // SoftTime is unwrapped with .Value, as in Add.
            if (model.SoftTime != null)
            {
                strSql.Append("SoftTime=@SoftTime,");
                parameters.Add(new SqlParameter("@SoftTime", model.SoftTime.Value));
            }
            else
            {
                strSql.Append("SoftTime= null ,");
            }
            // The hit counters are overwritten with the model's values, so counts added by
            // updateCount after the model was loaded are replaced.
            if (model.SoftPrice != null)
            {
                strSql.Append("SoftPrice=" + model.SoftPrice + ",");
            }
            else
            {
                strSql.Append("SoftPrice= null ,");
            }
            if (model.AllHits != null)
            {
                strSql.Append("AllHits=" + model.AllHits + ",");
            }
            else
            {
                strSql.Append("AllHits= null ,");
            }
            if (model.DayHits != null)
            {
                strSql.Append("DayHits=" + model.DayHits + ",");
            }
            else
            {
                strSql.Append("DayHits= null ,");
            }
            if (model.MonthHits != null)
            {
                strSql.Append("MonthHits=" + model.MonthHits + ",");
            }
            else
            {
                strSql.Append("MonthHits= null ,");
            }
            if (model.WeekHits != null)
            {
                strSql.Append("WeekHits=" + model.WeekHits + ",");
            }
            else
            {
                strSql.Append("WeekHits= null ,");
            }
            if (model.DownCount != null)
            {
                strSql.Append("DownCount=" + model.DownCount + ",");
            }
            else
            {
                strSql.Append("DownCount= null ,");
            }
            if (model.Creater != null)
            {
                strSql.Append("Creater=@Creater,");
                parameters.Add(new SqlParameter("@Creater", model.Creater));
            }
            else
            {
                strSql.Append("Creater= null ,");
            }
            if (model.Decode != null)
            {
                strSql.Append("Decode=@Decode,");
                parameters.Add(new SqlParameter("@Decode", model.Decode));
            }
            else
            {
                strSql.Append("Decode= null ,");
            }
            if (model.Good != null)
            {
                strSql.Append("Good=" + model.Good + ",");
            }
            else
            {
                strSql.Append("Good= null ,");
            }
            if (model.bad != null)
            {
                strSql.Append("bad=" + model.bad + ",");
            }
            else
            {
                strSql.Append("bad= null ,");
            }
            if (model.IsTop != null)
            {
                strSql.Append("IsTop=" + model.IsTop + ",");
            }
            else
            {
                strSql.Append("IsTop= null ,");
            }
            if (model.Commend != null)
            {
                strSql.Append("Commend=" + model.Commend + ",");
            }
            else
            {
                strSql.Append("Commend= null ,");
            }
            if (model.Head != null)
            {
                strSql.Append("Head=" + model.Head + ",");
            }
            else
            {
                strSql.Append("Head= null ,");
            }
            if (model.Flash != null)
            {
                strSql.Append("Flash=" + model.Flash + ",");
            }
            else
            {
                strSql.Append("Flash= null ,");
            }
            if (model.State != null)
            {
                strSql.Append("State=" + model.State + ",");
            }
            else
            {
                strSql.Append("State= null ,");
            }
            if (model.ClassID != null)
            {
                strSql.Append("ClassID=" + model.ClassID + ",");
            }
            else
            {
                strSql.Append("ClassID= null ,");
            }
            if (model.ChannelID != null)
            {
                strSql.Append("ChannelID=" + model.ChannelID + ",");
            }
            else
            {
                strSql.Append("ChannelID= null ,");
            }
            if (model.SpecialID != null)
            {
                strSql.Append("SpecialID=" + model.SpecialID + ",");
            }
            else
            {
                strSql.Append("SpecialID= null ,");
            }
            if (model.Points != null)
            {
                strSql.Append("Points=" + model.Points + ",");
            }
            else
            {
                strSql.Append("Points= null ,");
            }
            if (model.DownUrls != null)
            {
                strSql.Append("DownUrls=@DownUrls,");
                parameters.Add(new SqlParameter("@DownUrls", model.DownUrls));
            }
            else
            {
                strSql.Append("DownUrls= null ,");
            }
            if (model.Introduction != null)
            {
                strSql.Append("Introduction=@Introduction,");
                parameters.Add(new SqlParameter("@Introduction", model.Introduction));
            }
            else
            {
                strSql.Append("Introduction= null ,");
            }
            if (model.Anti_virus != null)
            {
                strSql.Append("Anti_virus=@Anti_virus,");
                parameters.Add(new SqlParameter("@Anti_virus", model.Anti_virus));
            }
            else
            {
                strSql.Append("Anti_virus= null ,");
            }
            if (model.TemplateID != null)
            {
                strSql.Append("TemplateID=@TemplateID,");
                parameters.Add(new SqlParameter("@TemplateID", model.TemplateID));
            }
            else
            {
                strSql.Append("TemplateID= null ,");
            }
            if (model.WapTemplateID != null)
            {
                strSql.Append("WapTemplateID=@WapTemplateID,");
                parameters.Add(new SqlParameter("@WapTemplateID", model.WapTemplateID));
            }
            else
            {
                strSql.Append("WapTemplateID= null ,");
            }
            if (model.Permissions != null)
            {
                strSql.Append("Permissions=@Permissions,");
                parameters.Add(new SqlParameter("@Permissions", model.Permissions));
            }
            else
            {
                strSql.Append("Permissions= null ,");
            }
            if (model.GroupID != null)
            {
                strSql.Append("GroupID=" + model.GroupID + ",");
            }
            else
            {
                strSql.Append("GroupID= null ,");
            }
            if (model.ChargeType != null)
            {
                strSql.Append("ChargeType=" + model.ChargeType + ",");
            }
            else
            {
                strSql.Append("ChargeType= null ,");
            }
            if (model.PitchTime != null)
            {
                strSql.Append("PitchTime=" + model.PitchTime + ",");
            }
            else
            {
                strSql.Append("PitchTime= null ,");
            }
            if (model.CreaterID != null)
            {
                strSql.Append("CreaterID=" + model.CreaterID + ",");
            }
            else
            {
                strSql.Append("CreaterID= null ,");
            }
            // ModifyDate is not filled in automatically; the caller's value, or NULL, is stored.
            if (model.ModifyDate != null)
            {
                strSql.Append("ModifyDate=@ModifyDate,");
                parameters.Add(new SqlParameter("@ModifyDate", model.ModifyDate.Value));
            }
            else
            {
                strSql.Append("ModifyDate= null ,");
            }
            // PicUrl is always the last assignment, so its trailing comma is the last comma in the
            // SQL text.
            if (model.PicUrl != null)
            {
                strSql.Append("PicUrl=@PicUrl,");
                parameters.Add(new SqlParameter("@PicUrl", model.PicUrl));
            }
            else
            {
                strSql.Append("PicUrl= null ,");
            }
            // Finds the trailing comma after the PicUrl assignment. Parameter values are not part
            // of the text, so commas inside them cannot move this position. E.g. "...PicUrl= null
            // ," becomes "...PicUrl= null ".
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);
            // Only the row whose SoftID matches the model's SoftID is updated; SoftID itself is
            // never changed.
            strSql.Append(" where SoftID=" + model.SoftID + "");
            // Returns true when at least one row changed and false when no row has that SoftID.
            int rows = SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters.ToArray());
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
        public void Delete(int SoftID)
        {

            // Deletes the row for one SoftID, with the integer inlined into the WHERE clause.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from T_DownLoad ");
            strSql.Append(" where SoftID=" + SoftID + "");
            // The statement runs through ExecuteScalar and its result is discarded, so callers
            // cannot tell whether a row was removed.
            SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString());
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public void DeleteList(string SoftIDlist)
        {
            // Accepts only text made of digits, commas and whitespace; null or anything else, such
            // as "1;2", returns without deleting.
            if (SoftIDlist == null || !Regex.IsMatch(SoftIDlist, @"^[\d,\s]+$"))
            {
                return;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from T_DownLoad ");
            // The list is placed inside IN (...) as given, e.g. "3, 7,12" gives "where SoftID in
            // (3, 7,12)".
            strSql.Append(" where SoftID in (" + SoftIDlist + ")  ");
            // The result is not returned, so callers are not told how many rows were deleted.
            SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public mt_download GetModel(int SoftID)
        {

            // Selects the same column list as GetList, limited to the first row for that SoftID.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1  ");
            strSql.Append(" SoftID,SiteID,SoftName,SoftVerSion,KeyWords,SoftType,Languages,RunSystem,Impower,Size,Star,HomePage,Contact,Author,Origin,SoftTime,SoftPrice,AllHits,DayHits,MonthHits,WeekHits,DownCount,Creater,Decode,Good,bad,IsTop,Commend,Head,Flash,State,ClassID,ChannelID,SpecialID,Points,DownUrls,Introduction,Anti_virus,TemplateID,WapTemplateID,Permissions,GroupID,ChargeType,PitchTime,CreaterID,ModifyDate,PicUrl ");
            strSql.Append(" from T_DownLoad ");
            strSql.Append(" where SoftID=" + SoftID + "");
            // The model is created before the query runs but is returned only when a row is found.
            mt_download model = new mt_download();
            DataSet ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
            // No matching row returns null rather than an empty model, so callers must check for
            // null.
            if (ds.Tables[0].Rows.Count > 0)
            {

                // For numeric and date columns a database NULL reads as DBNull, whose string form
                // is empty. The check therefore skips NULLs and leaves the property at its
                // default.
                if (ds.Tables[0].Rows[0]["SoftID"].ToString() != "")
                {
                    model.SoftID = int.Parse(ds.Tables[0].Rows[0]["SoftID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["SiteID"].ToString() != "")
                {
                    model.SiteID = int.Parse(ds.Tables[0].Rows[0]["SiteID"].ToString());
                }
                // For text columns the row indexer returns DBNull, not null, for a database NULL,
                // so this check always passes. A NULL column becomes an empty string, and a later
                // Update writes that empty string back instead of NULL.
                if (ds.Tables[0].Rows[0]["SoftName"] != null)
                {
                    model.SoftName = ds.Tables[0].Rows[0]["SoftName"].ToString();
                }
                if (ds.Tables[0].Rows[0]["SoftVerSion"] != null)
                {
                    model.SoftVerSion = ds.Tables[0].Rows[0]["SoftVerSion"].ToString();
                }
                if (ds.Tables[0].Rows[0]["KeyWords"] != null)
                {
                    model.KeyWords = ds.Tables[0].Rows[0]["KeyWords"].ToString();
                }
                if (ds.Tables[0].Rows[0]["SoftType"] != null)
                {
                    model.SoftType = ds.Tables[0].Rows[0]["SoftType"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Languages"] != null)
                {
                    model.Languages = ds.Tables[0].Rows[0]["Languages"].ToString();
                }
                if (ds.Tables[0].Rows[0]["RunSystem"] != null)
                {
                    model.RunSystem = ds.Tables[0].Rows[0]["RunSystem"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Impower"] != null)
                {
                    model.Impower = ds.Tables[0].Rows[0]["Impower"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Size"] != null)
                {
                    model.Size = ds.Tables[0].Rows[0]["Size"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Star"] != null)
                {
                    model.Star = ds.Tables[0].Rows[0]["Star"].ToString();
                }
                if (ds.Tables[0].Rows[0]["HomePage"] != null)
                {
                    model.HomePage = ds.Tables[0].Rows[0]["HomePage"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Contact"] != null)
                {
                    model.Contact = ds.Tables[0].Rows[0]["Contact"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Author"] != null)
                {
                    model.Author = ds.Tables[0].Rows[0]["Author"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Origin"] != null)
                {
                    model.Origin = ds.Tables[0].Rows[0]["Origin"].ToString();
                }
                if (ds.Tables[0].Rows[0]["SoftTime"].ToString() != "")
                {
                    // Dates are converted to a string and parsed back with DateTime.Parse, so both
                    // steps use the current culture's date format.
                    model.SoftTime = DateTime.Parse(ds.Tables[0].Rows[0]["SoftTime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["SoftPrice"].ToString() != "")
                {
                    // SoftPrice is parsed back to a decimal through its string form, in the same
                    // way.
                    model.SoftPrice = decimal.Parse(ds.Tables[0].Rows[0]["SoftPrice"].ToString());
                }
                if (ds.Tables[0].Rows[0]["AllHits"].ToString() != "")
                {
                    model.AllHits = int.Parse(ds.Tables[0].Rows[0]["AllHits"].ToString());
                }
                if (ds.Tables[0].Rows[0]["DayHits"].ToString() != "")
                {
                    model.DayHits = int.Parse(ds.Tables[0].Rows[0]["DayHits"].ToString());
                }
                if (ds.Tables[0].Rows[0]["MonthHits"].ToString() != "")
                {
                    model.MonthHits = int.Parse(ds.Tables[0].Rows[0]["MonthHits"].ToString());
                }
                if (ds.Tables[0].Rows[0]["WeekHits"].ToString() != "")
                {
                    model.WeekHits = int.Parse(ds.Tables[0].Rows[0]["WeekHits"].ToString());
                }
                if (ds.Tables[0].Rows[0]["DownCount"].ToString() != "")
                {
                    model.DownCount = int.Parse(ds.Tables[0].Rows[0]["DownCount"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Creater"] != null)
                {
                    model.Creater = ds.Tables[0].Rows[0]["Creater"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Decode"] != null)
                {
                    model.Decode = ds.Tables[0].Rows[0]["Decode"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Good"].ToString() != "")
                {
                    model.Good = int.Parse(ds.Tables[0].Rows[0]["Good"].ToString());
                }
                if (ds.Tables[0].Rows[0]["bad"].ToString() != "")
                {
                    model.bad = int.Parse(ds.Tables[0].Rows[0]["bad"].ToString());
                }
                // The flag columns are read back as integers, matching the literals that Add and
                // Update write.
                if (ds.Tables[0].Rows[0]["IsTop"].ToString() != "")
                {
                    model.IsTop = int.Parse(ds.Tables[0].Rows[0]["IsTop"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Commend"].ToString() != "")
                {
                    model.Commend = int.Parse(ds.Tables[0].Rows[0]["Commend"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Head"].ToString() != "")
                {
                    model.Head = int.Parse(ds.Tables[0].Rows[0]["Head"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Flash"].ToString() != "")
                {
                    model.Flash = int.Parse(ds.Tables[0].Rows[0]["Flash"].ToString());
                }
                if (ds.Tables[0].Rows[0]["State"].ToString() != "")
                {
                    model.State = int.Parse(ds.Tables[0].Rows[0]["State"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ClassID"].ToString() != "")
                {
                    model.ClassID = int.Parse(ds.Tables[0].Rows[0]["ClassID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ChannelID"].ToString() != "")
                {
                    model.ChannelID = int.Parse(ds.Tables[0].Rows[0]["ChannelID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["SpecialID"].ToString() != "")
                {
                    model.SpecialID = int.Parse(ds.Tables[0].Rows[0]["SpecialID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Points"].ToString() != "")
                {
                    model.Points = int.Parse(ds.Tables[0].Rows[0]["Points"].ToString());
                }
                if (ds.Tables[0].Rows[0]["DownUrls"] != null)
                {
                    model.DownUrls = ds.Tables[0].Rows[0]["DownUrls"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Introduction"] != null)
                {
                    model.Introduction = ds.Tables[0].Rows[0]["Introduction"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Anti_virus"] != null)
                {
                    model.Anti_virus = ds.Tables[0].Rows[0]["Anti_virus"].ToString();
                }
                if (ds.Tables[0].Rows[0]["TemplateID"] != null)
                {
                    // TemplateID and WapTemplateID are read back as strings, matching the string
                    // parameters that Add and Update pass.
                    model.TemplateID = ds.Tables[0].Rows[0]["TemplateID"].ToString();
                }
                if (ds.Tables[0].Rows[0]["WapTemplateID"] != null)
                {
                    model.WapTemplateID = ds.Tables[0].Rows[0]["WapTemplateID"].ToString();
                }
                if (ds.Tables[0].Rows[0]["Permissions"] != null)
                {
                    model.Permissions = ds.Tables[0].Rows[0]["Permissions"].ToString();
                }
                if (ds.Tables[0].Rows[0]["GroupID"].ToString() != "")
                {
                    model.GroupID = int.Parse(ds.Tables[0].Rows[0]["GroupID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ChargeType"].ToString() != "")
                {
                    model.ChargeType = int.Parse(ds.Tables[0].Rows[0]["ChargeType"].ToString());
                }
                if (ds.Tables[0].Rows[0]["PitchTime"].ToString() != "")
                {
                    model.PitchTime = int.Parse(ds.Tables[0].Rows[0]["PitchTime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["CreaterID"].ToString() != "")
                {
                    model.CreaterID = int.Parse(ds.Tables[0].Rows[0]["CreaterID"].ToString());
                }
                // ModifyDate follows the same empty-string check and culture-based parse as
                // SoftTime.
                if (ds.Tables[0].Rows[0]["ModifyDate"].ToString() != "")
                {
                    model.ModifyDate = DateTime.Parse(ds.Tables[0].Rows[0]["ModifyDate"].ToString());
                }
                if (ds.Tables[0].Rows[0]["PicUrl"] != null)
                {
                    model.PicUrl = ds.Tables[0].Rows[0]["PicUrl"].ToString();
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
            // Returns every matching row with all columns in one DataSet table, with no ordering.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select SoftID,SiteID,SoftName,SoftVerSion,KeyWords,SoftType,Languages,RunSystem,Impower,Size,Star,HomePage,Contact,Author,Origin,SoftTime,SoftPrice,AllHits,DayHits,MonthHits,WeekHits,DownCount,Creater,Decode,Good,bad,IsTop,Commend,Head,Flash,State,ClassID,ChannelID,SpecialID,Points,DownUrls,Introduction,Anti_virus,TemplateID,WapTemplateID,Permissions,GroupID,ChargeType,PitchTime,CreaterID,ModifyDate,PicUrl ");
            strSql.Append(" FROM T_DownLoad ");
            // strWhere is inserted as raw SQL condition text, e.g. "State=1" gives "... FROM
            // T_DownLoad  where State=1". Empty or whitespace text returns the whole table, and a
            // null strWhere throws when Trim is called.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of zero or less adds no TOP clause, so all matching rows are returned.
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" SoftID,SiteID,SoftName,SoftVerSion,KeyWords,SoftType,Languages,RunSystem,Impower,Size,Star,HomePage,Contact,Author,Origin,SoftTime,SoftPrice,AllHits,DayHits,MonthHits,WeekHits,DownCount,Creater,Decode,Good,bad,IsTop,Commend,Head,Flash,State,ClassID,ChannelID,SpecialID,Points,DownUrls,Introduction,Anti_virus,TemplateID,WapTemplateID,Permissions,GroupID,ChargeType,PitchTime,CreaterID,ModifyDate,PicUrl ");
            strSql.Append(" FROM T_DownLoad ");
            // The condition works as in the one-argument overload, including throwing on a null
            // strWhere.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // ORDER BY is always appended, so filedOrder must hold a column list such as "SoftID
            // desc"; empty text leaves a bare "order by" in the SQL.
            strSql.Append(" order by " + filedOrder);
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// 软件下载，自动统计点击量
        /// </summary>
        public void updateCount(string softid)
        {
            StringBuilder strSql = new StringBuilder();
            // Increments the weekly, monthly and total hit counters in one statement; DayHits and
            // DownCount are left unchanged. A counter that is NULL stays NULL, because NULL+1 is
            // NULL in SQL.
            strSql.Append("update  T_DownLoad set WeekHits=WeekHits+1,MonthHits=MonthHits+1,AllHits=AllHits+1");
            strSql.Append(" where SoftID=@SoftID ");
            // softid is sent as a parameter. A null softid becomes DBNull, and since SoftID=NULL
            // matches no row, nothing is updated.
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), new SqlParameter("@SoftID", (object)softid ?? DBNull.Value));
        }

        /// <summary>
        /// 软件下载设置状态
        /// </summary>
        public void SetFlag(string softid, string name, int value, string a_strUserName)
        {
            // softid must be digits, commas and whitespace, and name must be letters, digits or
            // underscores only. If either is null or fails its pattern, the method returns without
            // changing anything.
            if (softid == null || name == null || !Regex.IsMatch(softid, @"^[\d,\s]+$") || !Regex.IsMatch(name, @"^\w+$"))
            {
                return;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_DownLoad set ");
            // The column name and the integer are inlined. E.g. name "IsTop", value 1 and softid
            // "4,9" give "update T_DownLoad set IsTop=1 where SoftID in (4,9)".
            strSql.Append(name + "=" + value);
            strSql.Append(" where SoftID in (" + softid + ")");
            // The number of rows affected is not returned, so callers cannot tell how many IDs
            // matched.
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        #endregion  BasicMethod

        #endregion  BasicMethod
    }
}
