/*
 * Keeps administrator accounts in T_Admin: adding, updating and deleting them, setting and
 * checking passwords, testing whether a user name exists, and loading one account by user name.
 * Each method builds SQL text and runs it through SqlHelper with the SQLConnString setting. String
 * values are passed through MakeParameter, and integer ids and counters are written into the text.
 * Passwords are stored and compared exactly as the caller passes them, except that IsLogin trims
 * them first. No instance state is kept, so methods can be called in any order.
 */
using System;
using System.Configuration;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ObneLin.CMS.Config;
using ObneLin.CMS.IDbTask;
using ObneLin.CMS.Model;
namespace ObneLin.CMS.SqlServerTask
{
	/// <summary>
	/// 数据访问类:st_admin
	/// </summary>
	public class st_admin
	{
		public st_admin()
		{}
		#region  BasicMethod
        /// <summary>
        /// Same app setting as the shipping-mode class; read once when the type is first used.
        /// </summary>
        public static readonly string sqlConnectionString = System.Configuration.ConfigurationManager.AppSettings["SQLConnString"];

        /// <summary>
        /// A null value becomes an empty string, so each string column gets a value.
        /// </summary>
        private static SqlParameter MakeParameter(string name, string value)
        {
            return new SqlParameter(name, (object)value ?? string.Empty);
        }
        
        /// <summary>
        /// 增加一挑数据
        /// </summary>
        public int Add(ObneLin.CMS.Model.mt_admin model)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("insert into T_Admin(");
            // The eight columns line up in order with the eight values below; the id is generated
            // and handed back by SCOPE_IDENTITY.
            sb.Append("username,password,lastloginip,lastlogintime,logintimes,roleid,truename,siteid");
            sb.Append(")");
            sb.Append(" values (");
            sb.Append("@username,");
            sb.Append("@password,");
            sb.Append("@lastloginip,");
            sb.Append("@lastlogintime,");
            sb.Append(model.logintimes + ",");
            sb.Append(model.roleid + ",");
            sb.Append("@truename,");
            sb.Append("@siteid");
            sb.Append(")");
            sb.Append(";select SCOPE_IDENTITY()");
            SqlParameter[] p = {
                MakeParameter("@username", model.username),
                MakeParameter("@password", model.password),
                MakeParameter("@lastloginip", model.lastloginip),
                MakeParameter("@truename", model.TrueName),
                MakeParameter("@siteid", model.SiteID),
                new SqlParameter("@lastlogintime", model.lastlogintime)
                               };
            object obj;
            // The catch rethrows the same exception, so a failure reaches the caller unchanged.
            try
            {
                obj = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, sb.ToString(), p);
            }
            catch
            {
                throw;
            }
            // Converts the identity from the scalar into the new account's id.
            return Convert.ToInt32(obj);
        }
		/// <summary>
		/// 更新一挑数据
		/// </summary>
		public void Update(ObneLin.CMS.Model.mt_admin model)
		{
			// The password is not written here; SetPassword is the only method that changes it.
			// The row is picked by model.id.
			StringBuilder sb= new StringBuilder();
			sb.Append("update T_Admin set ");
			sb.Append("username=@username,");
            sb.Append("TrueName=@truename,");
            sb.Append("lastloginip=@lastloginip,");
            sb.Append("lastlogintime=@lastlogintime,");
            sb.Append("logintimes=" + model.logintimes + ",");
			sb.Append("roleid=" + model.roleid + ",");
            sb.Append("siteid=@siteid");
			sb.Append(" where ID=" + model.id+"");
            SqlParameter[] p = {
                MakeParameter("@username", model.username),
                MakeParameter("@truename", model.TrueName),
                MakeParameter("@lastloginip", model.lastloginip),
                MakeParameter("@siteid", model.SiteID),
                new SqlParameter("@lastlogintime", model.lastlogintime)
                               };
			try
			{
				SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text,sb.ToString(), p);
			}
			catch{ throw; }
		}
		/// <summary>
		/// 设置一挑数据
		/// </summary>
		public void SetPassword(string username,string pwd)
		{
			StringBuilder sb= new StringBuilder();
			sb.Append("update T_Admin set ");
            sb.Append("password=@password");
			// Every row with this user name gets the new password, and an unknown name changes
			// nothing.
			sb.Append(" where username=@username");
            SqlParameter[] p = {
                MakeParameter("@password", pwd),
                MakeParameter("@username", username)
                               };
			try
			{
				SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text,sb.ToString(), p);
			}
			catch{ throw; }
		}
		/// <summary>
		/// 测试密码
		/// </summary>
		public bool TestPwd(string username,string pwd)
		{
		     StringBuilder sb= new StringBuilder();
            // Compares the name and password exactly as given, with no trimming, unlike IsLogin.
            sb.Append("select count(1) from T_Admin where username=@username and password=@password");
            SqlParameter[] p = {
                MakeParameter("@username", username),
                MakeParameter("@password", pwd)
                               };
            object obj = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, sb.ToString(), p);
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
		/// 删除一挑数据
		/// </summary>
		public void Delete(int ID)
		{
			
			StringBuilder sb= new StringBuilder();
			sb.Append("delete T_Admin ");
			// ID is an int, so it goes straight into the statement text.
			sb.Append(" where ID="+ID);
			try
			{
				SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text,sb.ToString());
			}
			catch{ throw; }
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder sb=new StringBuilder();
			sb.Append("select * from T_Admin ");
			// strWhere is raw SQL. An empty or all-blank string lists every account, a null
			// strWhere throws at Trim, and results are sorted by ID.
			if(strWhere.Trim()!="")
			{
				sb.Append(" where "+strWhere);
			}
			sb.Append(" order by ID ");
			return  SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text,sb.ToString());
		}

        /// <summary>
        /// 检查登陆是否成功
        /// </summary>
        public bool IsLogin(string UserName, string Pwd)
        {
            // Spaces at both ends are removed before comparing, so " admin " matches "admin"; a
            // null argument throws here.
            string userName = UserName.Trim();
            string pwd = Pwd.Trim();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from T_Admin");
            strSql.Append(" where username= @username and password=@password ");

            SqlParameter[] p ={
				new SqlParameter("@username", SqlDbType.NVarChar, 50),
				new SqlParameter("@password", SqlDbType.NVarChar, 50)                    
                              };
            p[0].Value = userName;
            p[1].Value = pwd;

            // Convert.ToInt32 turns a null scalar into 0, which counts as a failed login.
            int cmdresult = Convert.ToInt32(SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString(), p));
            return (cmdresult == 0 ? false : true);
        }

        /// <summary>
        /// 用户是否存在
        /// </summary>
        public bool ExistsUser(string UserName)
        {
            // The name is trimmed first, as in IsLogin; any count above zero means it exists.
            string userName = UserName.Trim();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from T_Admin where UserName=@username");
            SqlParameter[] p = {
                MakeParameter("@username", userName)
                               };
            object obj = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString(), p);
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
		/// 得到一个对象实体
		/// </summary>
		public ObneLin.CMS.Model.mt_admin GetModel(string username)
		{
			
			StringBuilder strSql=new StringBuilder();
			// select * is used, so every column read below must exist in T_Admin; if several rows
			// share the name, only the first is mapped.
			strSql.Append("select * from T_Admin ");
            strSql.Append(" where username=@username");
            SqlParameter[] p = {
                MakeParameter("@username", username)
                               };
			ObneLin.CMS.Model.mt_admin model=new ObneLin.CMS.Model.mt_admin();
            DataSet ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString(), p);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // id, lastlogintime, logintimes and roleid are parsed only when not NULL;
                // otherwise the model's defaults stay.
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
				{
                    model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
				}
                model.username = ds.Tables[0].Rows[0]["username"].ToString();
                // The stored password text is loaded into the model as it is.
                model.password = ds.Tables[0].Rows[0]["password"].ToString();
                model.lastloginip = ds.Tables[0].Rows[0]["lastloginip"].ToString();
                if (ds.Tables[0].Rows[0]["lastlogintime"].ToString() != "")
				{
                    model.lastlogintime = DateTime.Parse(ds.Tables[0].Rows[0]["lastlogintime"].ToString());
				}
                if (ds.Tables[0].Rows[0]["logintimes"].ToString() != "")
				{
                    model.logintimes = int.Parse(ds.Tables[0].Rows[0]["logintimes"].ToString());
				}
                if (ds.Tables[0].Rows[0]["roleid"].ToString() != "")
				{
                    model.roleid = int.Parse(ds.Tables[0].Rows[0]["roleid"].ToString());
				}
                if (ds.Tables[0].Rows[0]["siteid"].ToString() != "")
				{
                    model.SiteID = ds.Tables[0].Rows[0]["siteid"].ToString();
				}
				return model;
			}
			else
			{
				// No account with this user name.
				return null;
			}
		}

		#endregion  BasicMethod
	}
}
