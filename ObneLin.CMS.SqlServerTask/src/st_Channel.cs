/*
 * Writes and reads channel rows of T_Channel by building SQL text from a mt_Channel model and
 * sending it through SqlHelper. Add and Update visit the model properties one by one and include
 * only those that are non-null. Numeric and flag properties are written as bare literals, and text
 * properties are quoted after EscapeSql doubles their single quotes. Add returns the new identity,
 * Update and Delete match on ChannelID, and the two GetList overloads return a DataSet filtered by
 * caller-supplied where text. The connection string is the only state the methods share.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Configuration;
using ObneLin.CMS.Model;
namespace ObneLin.CMS.SqlServerTask
{
    /// <summary>
    /// mt_Channel
    /// </summary>
    public class st_Channel
    {
        /// <summary>
        /// Read once from the SQLConnString app setting; every method passes it to SqlHelper.
        /// </summary>
        public static readonly string sqlConnectionString = ConfigurationManager.AppSettings["SQLConnString"];
        public st_Channel()
        { }

        /// <summary>
        /// Doubles single quotes so a value can sit inside '...', for example Tom's becomes Tom''s.
        /// Null is returned as null, which then concatenates as the empty literal ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(ObneLin.CMS.Model.mt_Channel model)
        {
            // strSql1 collects column names and strSql2 the values in the same order, each
            // followed by a comma that is trimmed once all properties have been visited.
            StringBuilder strSql = new StringBuilder();
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            // A null property leaves its column out of the insert entirely rather than writing
            // NULL into it.
            if (model.orders != null)
            {
                strSql1.Append("orders,");
                // Numeric properties are written as their text form without quotes, for example
                // orders 3 adds 3, to the values list.
                strSql2.Append("" + model.orders + ",");
            }
            if (model.ColorModes != null)
            {
                strSql1.Append("ColorModes,");
                strSql2.Append("" + model.ColorModes + ",");
            }
            if (model.FontModes != null)
            {
                strSql1.Append("FontModes,");
                strSql2.Append("" + model.FontModes + ",");
            }
            // Text properties are wrapped in single quotes after escaping, for example ChannelName
            // News adds 'News', to the values list.
            if (model.ChannelName != null)
            {
                strSql1.Append("ChannelName,");
                strSql2.Append("'" + EscapeSql(model.ChannelName) + "',");
            }
            if (model.Caption != null)
            {
                strSql1.Append("Caption,");
                strSql2.Append("'" + EscapeSql(model.Caption) + "',");
            }
            if (model.ChannelDir != null)
            {
                strSql1.Append("ChannelDir,");
                strSql2.Append("'" + EscapeSql(model.ChannelDir) + "',");
            }
            if (model.StopChannel != null)
            {
                strSql1.Append("StopChannel,");
                strSql2.Append("" + model.StopChannel + ",");
            }
            if (model.IsHidden != null)
            {
                strSql1.Append("IsHidden,");
                strSql2.Append("" + model.IsHidden + ",");
            }
            if (model.LinkTarget != null)
            {
                strSql1.Append("LinkTarget,");
                strSql2.Append("" + model.LinkTarget + ",");
            }
            if (model.ChannelType != null)
            {
                strSql1.Append("ChannelType,");
                strSql2.Append("" + model.ChannelType + ",");
            }
            if (model.ChannelUrl != null)
            {
                strSql1.Append("ChannelUrl,");
                strSql2.Append("'" + EscapeSql(model.ChannelUrl) + "',");
            }
            if (model.modules != null)
            {
                strSql1.Append("modules,");
                strSql2.Append("" + model.modules + ",");
            }
            if (model.ModuleName != null)
            {
                strSql1.Append("ModuleName,");
                strSql2.Append("'" + EscapeSql(model.ModuleName) + "',");
            }
            // BindDomain is written unquoted like the other numeric properties, while DomainName
            // just below is quoted text.
            if (model.BindDomain != null)
            {
                strSql1.Append("BindDomain,");
                strSql2.Append("" + model.BindDomain + ",");
            }
            if (model.DomainName != null)
            {
                strSql1.Append("DomainName,");
                strSql2.Append("'" + EscapeSql(model.DomainName) + "',");
            }
            if (model.ChannelSkin != null)
            {
                strSql1.Append("ChannelSkin,");
                strSql2.Append("" + model.ChannelSkin + ",");
            }
            if (model.IsCreateHtml != null)
            {
                strSql1.Append("IsCreateHtml,");
                strSql2.Append("" + model.IsCreateHtml + ",");
            }
            if (model.HtmlExtName != null)
            {
                strSql1.Append("HtmlExtName,");
                strSql2.Append("'" + EscapeSql(model.HtmlExtName) + "',");
            }
            if (model.StopUpload != null)
            {
                strSql1.Append("StopUpload,");
                strSql2.Append("" + model.StopUpload + ",");
            }
            if (model.MaxFileSize != null)
            {
                strSql1.Append("MaxFileSize,");
                strSql2.Append("" + model.MaxFileSize + ",");
            }
            if (model.UpFileType != null)
            {
                strSql1.Append("UpFileType,");
                strSql2.Append("'" + EscapeSql(model.UpFileType) + "',");
            }
            if (model.IsAuditing != null)
            {
                strSql1.Append("IsAuditing,");
                strSql2.Append("" + model.IsAuditing + ",");
            }
            if (model.AppearGrade != null)
            {
                strSql1.Append("AppearGrade,");
                strSql2.Append("" + model.AppearGrade + ",");
            }
            if (model.PostGrade != null)
            {
                strSql1.Append("PostGrade,");
                strSql2.Append("" + model.PostGrade + ",");
            }
            if (model.LeastString != null)
            {
                strSql1.Append("LeastString,");
                strSql2.Append("" + model.LeastString + ",");
            }
            if (model.MaxString != null)
            {
                strSql1.Append("MaxString,");
                strSql2.Append("" + model.MaxString + ",");
            }
            if (model.PaginalNum != null)
            {
                strSql1.Append("PaginalNum,");
                strSql2.Append("" + model.PaginalNum + ",");
            }
            if (model.LeastHotHist != null)
            {
                strSql1.Append("LeastHotHist,");
                strSql2.Append("" + model.LeastHotHist + ",");
            }
            if (model.Channel_Setting != null)
            {
                strSql1.Append("Channel_Setting,");
                strSql2.Append("'" + EscapeSql(model.Channel_Setting) + "',");
            }
            // The property ListPageNames is stored in the column listpagenames; ContentPageNames
            // and SpecialPageNames below follow the same pattern.
            if (model.ListPageNames != null)
            {
                strSql1.Append("listpagenames,");
                strSql2.Append("'" + EscapeSql(model.ListPageNames) + "',");
            }
            if (model.ContentPageNames != null)
            {
                strSql1.Append("contentpagenames,");
                strSql2.Append("'" + EscapeSql(model.ContentPageNames) + "',");
            }
            if (model.SpecialPageNames != null)
            {
                strSql1.Append("specialpagenames,");
                strSql2.Append("'" + EscapeSql(model.SpecialPageNames) + "',");
            }
            if (model.setEditor != null)
            {
                strSql1.Append("setEditor,");
                strSql2.Append("'" + EscapeSql(model.setEditor) + "',");
            }
            if (model.DomainPath != null)
            {
                strSql1.Append("DomainPath,");
                strSql2.Append("'" + EscapeSql(model.DomainPath) + "',");
            }
            // SiteID is written inside quotes as its text form. Only Add sets it: Update never
            // touches siteid, and neither GetList overload selects it.
            if (model.SiteID != null)
            {
                strSql1.Append("siteid,");
                strSql2.Append("'" + model.SiteID + "',");
            }

            strSql.Append("insert into T_Channel(");
            // If every property is null the builder is empty, Length - 1 is -1 and Remove throws,
            // so at least one property must be set.
            strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
            strSql.Append(")");
            strSql.Append(" values (");
            // Example: orders 3 and ChannelName News give insert into
            // T_Channel(orders,ChannelName) values (3,'News'), followed by select @@IDENTITY in
            // the same batch.
            strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
            strSql.Append(")");
            strSql.Append(";select @@IDENTITY");
            // The scalar is @@IDENTITY, the last identity value generated in the session, which
            // can include one generated by a trigger fired by this insert.
            object obj = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString());
            // A null scalar yields 1 instead of an id, so a caller cannot tell it from a real
            // ChannelID of 1.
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
        public void Update(ObneLin.CMS.Model.mt_Channel model)
        {
            StringBuilder strSql = new StringBuilder();
            // Uses the same property order and null rule as Add; each included property becomes
            // column=value followed by a comma, and the method returns nothing.
            strSql.Append("update T_Channel set ");
            if (model.orders != null)
            {
                strSql.Append("orders=" + model.orders + ",");
            }
            if (model.ColorModes != null)
            {
                strSql.Append("ColorModes=" + model.ColorModes + ",");
            }
            if (model.FontModes != null)
            {
                strSql.Append("FontModes=" + model.FontModes + ",");
            }
            // Text assignments are quoted and escaped, for example ChannelName O'Hara becomes
            // ChannelName='O''Hara'.
            if (model.ChannelName != null)
            {
                strSql.Append("ChannelName='" + EscapeSql(model.ChannelName) + "',");
            }
            if (model.Caption != null)
            {
                strSql.Append("Caption='" + EscapeSql(model.Caption) + "',");
            }
            if (model.ChannelDir != null)
            {
                strSql.Append("ChannelDir='" + EscapeSql(model.ChannelDir) + "',");
            }
            if (model.StopChannel != null)
            {
                strSql.Append("StopChannel=" + model.StopChannel + ",");
            }
            if (model.IsHidden != null)
            {
                strSql.Append("IsHidden=" + model.IsHidden + ",");
            }
            if (model.LinkTarget != null)
            {
                strSql.Append("LinkTarget=" + model.LinkTarget + ",");
            }
            if (model.ChannelType != null)
            {
                strSql.Append("ChannelType=" + model.ChannelType + ",");
            }
            if (model.ChannelUrl != null)
            {
                strSql.Append("ChannelUrl='" + EscapeSql(model.ChannelUrl) + "',");
            }
            if (model.modules != null)
            {
                strSql.Append("modules=" + model.modules + ",");
            }
            if (model.ModuleName != null)
            {
                strSql.Append("ModuleName='" + EscapeSql(model.ModuleName) + "',");
            }
            if (model.BindDomain != null)
            {
                strSql.Append("BindDomain=" + model.BindDomain + ",");
            }
            if (model.DomainName != null)
            {
                strSql.Append("DomainName='" + EscapeSql(model.DomainName) + "',");
            }
            if (model.ChannelSkin != null)
            {
                strSql.Append("ChannelSkin=" + model.ChannelSkin + ",");
            }
            if (model.IsCreateHtml != null)
            {
                strSql.Append("IsCreateHtml=" + model.IsCreateHtml + ",");
            }
            if (model.HtmlExtName != null)
            {
                strSql.Append("HtmlExtName='" + EscapeSql(model.HtmlExtName) + "',");
            }
            if (model.StopUpload != null)
            {
                strSql.Append("StopUpload=" + model.StopUpload + ",");
            }
            if (model.MaxFileSize != null)
            {
                strSql.Append("MaxFileSize=" + model.MaxFileSize + ",");
            }
            if (model.UpFileType != null)
            {
                strSql.Append("UpFileType='" + EscapeSql(model.UpFileType) + "',");
            }
            if (model.IsAuditing != null)
            {
                strSql.Append("IsAuditing=" + model.IsAuditing + ",");
            }
            if (model.AppearGrade != null)
            {
                strSql.Append("AppearGrade=" + model.AppearGrade + ",");
            }
            if (model.PostGrade != null)
            {
                strSql.Append("PostGrade=" + model.PostGrade + ",");
            }
            if (model.LeastString != null)
            {
                strSql.Append("LeastString=" + model.LeastString + ",");
            }
            if (model.MaxString != null)
            {
                strSql.Append("MaxString=" + model.MaxString + ",");
            }
            if (model.PaginalNum != null)
            {
                strSql.Append("PaginalNum=" + model.PaginalNum + ",");
            }
            if (model.LeastHotHist != null)
            {
                strSql.Append("LeastHotHist=" + model.LeastHotHist + ",");
            }
            if (model.Channel_Setting != null)
            {
                strSql.Append("Channel_Setting='" + EscapeSql(model.Channel_Setting) + "',");
            }
            // These three page-name columns are spelled in mixed case here and in lower case in
            // Add and GetList.
            if (model.ListPageNames != null)
            {
                strSql.Append("ListPageNames='" + EscapeSql(model.ListPageNames) + "',");
            }
            if (model.ContentPageNames != null)
            {
                strSql.Append("ContentPageNames='" + EscapeSql(model.ContentPageNames) + "',");
            }
            if (model.SpecialPageNames != null)
            {
                strSql.Append("SpecialPageNames='" + EscapeSql(model.SpecialPageNames) + "',");
            }
            if (model.setEditor != null)
            {
                strSql.Append("setEditor='" + EscapeSql(model.setEditor) + "',");
            }
            if (model.DomainPath != null)
            {
                strSql.Append("DomainPath='" + EscapeSql(model.DomainPath) + "',");
            }
            // If no property is set there is no comma, so LastIndexOf returns -1 and Remove
            // throws; an update needs at least one non-null property.
            int n = strSql.ToString().LastIndexOf(",");
            strSql.Remove(n, 1);
            // Example: orders 2, ChannelName News and ChannelID 4 give update T_Channel set
            // orders=2,ChannelName='News' where ChannelID=4. ChannelID is never in the set list,
            // and an id that matches nothing changes no row without any error.
            strSql.Append(" where ChannelID=" + model.ChannelID + "");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int ChannelID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from T_Channel ");
            // Removes the row whose ChannelID matches. No count is returned, so an unknown id goes
            // unnoticed.
            strSql.Append(" where ChannelID=" + ChannelID + "");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // The select list includes ChannelID, which Add never writes, and leaves out siteid.
            strSql.Append("select ChannelID,orders,ColorModes,FontModes,ChannelName,Caption,ChannelDir,StopChannel,IsHidden,LinkTarget,ChannelType,ChannelUrl,modules,ModuleName,BindDomain,DomainName,ChannelSkin,IsCreateHtml,HtmlExtName,StopUpload,MaxFileSize,UpFileType,IsAuditing,AppearGrade,PostGrade,LeastString,MaxString,PaginalNum,LeastHotHist,Channel_Setting,listpagenames,contentpagenames,specialpagenames,setEditor,domainPath ");
            strSql.Append(" FROM T_Channel ");
            // strWhere must be non-null. Blank text returns every row; anything else is used
            // verbatim after where.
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
            // A Top of zero or less omits the top clause, while Top 5 limits the result to five
            // rows.
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" ChannelID,orders,ColorModes,FontModes,ChannelName,Caption,ChannelDir,StopChannel,IsHidden,LinkTarget,ChannelType,ChannelUrl,modules,ModuleName,BindDomain,DomainName,ChannelSkin,IsCreateHtml,HtmlExtName,StopUpload,MaxFileSize,UpFileType,IsAuditing,AppearGrade,PostGrade,LeastString,MaxString,PaginalNum,LeastHotHist,Channel_Setting,listpagenames,contentpagenames,specialpagenames,setEditor,domainPath ");
            strSql.Append(" FROM T_Channel ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is placed after order by unchanged, so it must be a non-empty column list
            // such as "orders asc".
            strSql.Append(" order by " + filedOrder);
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        #endregion  BasicMethod
    }
}
