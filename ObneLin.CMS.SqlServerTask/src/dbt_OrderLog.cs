/*
 * Stores and reads order log entries in the T_OrderLog table. It builds SQL text from an
 * mt_OrderLog model, or from loose strings, and passes it to SqlHelper with a connection string
 * read from app settings. Add and Update write every column whether or not the values are null.
 * Text is quoted with each apostrophe doubled, and LogDate and RecordType are written as they
 * print. AddLog is a shortcut that leaves the three status columns empty and stamps the current
 * local time. Only Add writes its statement to the "hdsinfo" log4net logger before running it.
 */
using System;
using System.Data;
using System.Text;
using System.Configuration;
using log4net;
using ObneLin.CMS.Model;

namespace ObneLin.CMS.SqlServerTask
{
	/// <summary>
	/// mt_OrderLog
	/// </summary>
	public class dbt_OrderLog
	{
		public static readonly string sqlConnectionString =ConfigurationManager.AppSettings["SQLConnString"];
        /// <summary>
        /// Per-instance logger; Add is its only user.
        /// </summary>
        private log4net.ILog logger = log4net.LogManager.GetLogger("hdsinfo");    
        
		public dbt_OrderLog()
		{}

		/// <summary>
		/// Doubles each apostrophe so the value stays inside its quotes; null comes back as null.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(ObneLin.CMS.Model.mt_OrderLog model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_OrderLog(");
			strSql.Append("OrderId,OrderStatus,ShippingStatus,PayStatus,LogContent,LogUser,LogDate,RecordType");
			strSql.Append(")");
			strSql.Append(" values (");
			// A null text field adds nothing between the quotes, so it is stored as the empty
			// string '' rather than SQL NULL.
			strSql.Append("'" + EscapeSql(model.OrderId) + "',");
			strSql.Append("'" + EscapeSql(model.OrderStatus) + "',");
			strSql.Append("'" + EscapeSql(model.ShippingStatus) + "',");
			strSql.Append("'" + EscapeSql(model.PayStatus) + "',");
			strSql.Append("'" + EscapeSql(model.LogContent) + "',");
			strSql.Append("'" + EscapeSql(model.LogUser) + "',");
			// LogDate is quoted in the current culture's date format, and RecordType goes in
			// unquoted as a number.
			strSql.Append("'"+model.LogDate+"',");
			strSql.Append(""+model.RecordType+"");
			strSql.Append(")");
			strSql.Append(";select @@IDENTITY");

            // Logged before execution, so the statement shows up in the log even when the query
            // then fails.
            logger.Info("orderlog" + strSql.ToString());
			object obj = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString());
			// A null scalar result gives 1 here, not 0; otherwise the identity value from the
			// insert is converted to int.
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
		public void Update(ObneLin.CMS.Model.mt_OrderLog model)
		{
			// Every column is overwritten, including blanks from null fields; nothing is returned,
			// so callers cannot tell whether any row had this ID.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_OrderLog set ");
			strSql.Append("OrderId='" + EscapeSql(model.OrderId) + "',");
			strSql.Append("OrderStatus='" + EscapeSql(model.OrderStatus) + "',");
			strSql.Append("ShippingStatus='" + EscapeSql(model.ShippingStatus) + "',");
			strSql.Append("PayStatus='" + EscapeSql(model.PayStatus) + "',");
			strSql.Append("LogContent='" + EscapeSql(model.LogContent) + "',");
			strSql.Append("LogUser='" + EscapeSql(model.LogUser) + "',");
			strSql.Append("LogDate='"+model.LogDate+"',");
			strSql.Append("RecordType="+model.RecordType+"");
			strSql.Append(" where ID="+model.ID+" ");

		    SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
			
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
			
			// Like Update, this returns nothing whether or not a row was removed.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete T_OrderLog ");
			strSql.Append(" where ID="+ID+" ");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());		
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public ObneLin.CMS.Model.mt_OrderLog GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// There is no top clause; if several rows share the ID, only the first is mapped.
			strSql.Append("select   ");
			strSql.Append(" ID,OrderId,OrderStatus,ShippingStatus,PayStatus,LogContent,LogUser,LogDate,RecordType ");
			strSql.Append(" from T_OrderLog ");
			strSql.Append(" where ID="+ID+" ");
			ObneLin.CMS.Model.mt_OrderLog model=new ObneLin.CMS.Model.mt_OrderLog();
			DataSet ds=SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
			if(ds.Tables[0].Rows.Count>0)
			{
				if(ds.Tables[0].Rows[0]["ID"].ToString()!="")
				{
					model.ID=int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
				}
				// Text columns are assigned without checks, so DBNull becomes ""; ID, LogDate and
				// RecordType are parsed only when their text is non-empty.
				model.OrderId=ds.Tables[0].Rows[0]["OrderId"].ToString();
				model.OrderStatus=ds.Tables[0].Rows[0]["OrderStatus"].ToString();
				model.ShippingStatus=ds.Tables[0].Rows[0]["ShippingStatus"].ToString();
				model.PayStatus=ds.Tables[0].Rows[0]["PayStatus"].ToString();
				model.LogContent=ds.Tables[0].Rows[0]["LogContent"].ToString();
				model.LogUser=ds.Tables[0].Rows[0]["LogUser"].ToString();
				if(ds.Tables[0].Rows[0]["LogDate"].ToString()!="")
				{
					model.LogDate=DateTime.Parse(ds.Tables[0].Rows[0]["LogDate"].ToString());
				}
				if(ds.Tables[0].Rows[0]["RecordType"].ToString()!="")
				{
					model.RecordType=int.Parse(ds.Tables[0].Rows[0]["RecordType"].ToString());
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
			strSql.Append("select ID,OrderId,OrderStatus,ShippingStatus,PayStatus,LogContent,LogUser,LogDate,RecordType ");
			strSql.Append(" FROM T_OrderLog ");
			// strWhere is appended as given; blank text means no filter, and null throws on Trim.
			if(strWhere.Trim()!="")
			{
                strSql.Append(" where " + strWhere);
			}
			return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
		}

		#endregion  BasicMethod

        #region  ExtensionMethod
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int AddLog(string strOrderId, string LogInfo, string strUserName, string strRecordType)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into T_OrderLog(");
            strSql.Append("OrderId,OrderStatus,ShippingStatus,PayStatus,LogContent,LogUser,LogDate,RecordType");
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append("'" + EscapeSql(strOrderId) + "',");
            // The three status columns always receive empty string literals.
            strSql.Append("'" + string.Empty + "',");
            strSql.Append("'" + string.Empty + "',");
            strSql.Append("'" + string.Empty + "',");
            strSql.Append("'" + EscapeSql(LogInfo) + "',");
            strSql.Append("'" + EscapeSql(strUserName) + "',");
            // The local time at the moment of the call, formatted by the current culture.
            strSql.Append("'" + DateTime.Now + "',");
            // Unlike Add, RecordType is quoted here because it arrives as a string.
            strSql.Append("'" + EscapeSql(strRecordType) + "'");
            strSql.Append(")");
            strSql.Append(";select @@IDENTITY");
            object obj = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString());
            // As in Add, a null scalar result yields 1.
            if (obj == null)
            {
                return 1;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }
        #endregion  ExtensionMethod
	}
}
