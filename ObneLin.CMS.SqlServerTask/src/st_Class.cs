using System;
using System.Data;
using System.Text;
using System.Configuration;
using System.Data.SqlClient;
using ObneLin.CMS.IDbTask;
using ObneLin.CMS.Model;

namespace ObneLin.CMS.SqlServerTask
{
	/// <summary>
	/// 数据访问类:Class
	/// </summary>
	public class st_class:It_class
	{
        public static readonly string sqlConnectionString = System.Configuration.ConfigurationManager.AppSettings["SQLConnString"];
		#region  BasicMethod
            /// <summary>
            /// 获取最大的分类id
            /// </summary>
            /// <returns></returns>
		private int GetMaxClassID()
		{
			string sql="select max(ClassID)+1 from t_Class";
            object ob = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, sql);
			if (ob==null || ob.ToString()=="")
			{
				return 1;
			}
			else
			{
				return Convert.ToInt32(ob.ToString());
			}
		}		
		private int GetMaxRootID()
		{
			string sql="select isnull(max(RootID),0) from t_Class";
            object ob = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, sql);
			if (ob==null)
			{
				return 1;
			}
			else
			{
				return Convert.ToInt32(ob.ToString());
			}			
		}
		private int GetClassLastOrderID(int ParentID)
		{
			string sql="select Max(OrderID) From t_Class where ParentID=" + ParentID;
			int ID=0;
			try
			{
                ID = Convert.ToInt32(SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, sql));
			}
			catch
			{
			}
			return ID;
		}
        private int GetClassPrevID(int ParentID, int OrderID)
        {
            string sql = "select ClassID from t_Class where ParentID=" + ParentID + " and OrderID=" + OrderID;
            int ID = 0;
            try
            {
                ID = Convert.ToInt32(SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, sql));
            }
            catch
            {
            }
            return ID;
        }
        private int GetClassLargeOrderID(string ParentPath, int OrderID)
        {
            string sql = "select Max(OrderID) as OrderID From t_Class where ParentPath like '" + ParentPath + ",%'";
            SqlDataReader Rs = null;
            try
            {
                Rs = SqlHelper.ExecuteReader(sqlConnectionString, CommandType.Text, sql);
                if (Rs.Read())
                {
                    int k = Convert.ToInt32(Rs["OrderID"].ToString());
                    if (k > OrderID)
                    {
                        OrderID = k;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (Rs != null) Rs.Close();
            }
            return OrderID;
        }
        private mt_class GetDBClassByParentID(int ParentID)
        {
            string sql = "select * from t_Class where ClassID=" + ParentID;
            SqlDataReader Rs;
            mt_class ParentModel = new mt_class();
            try
            {
                Rs = SqlHelper.ExecuteReader(sqlConnectionString, CommandType.Text, sql);
                if (Rs.Read())
                {
                    ParentModel.RootID =Convert.ToInt32( Rs["RootID"].ToString());
                    ParentModel.ClassName = Rs["ClassName"].ToString();
                    ParentModel.Depth =Convert.ToInt32( Rs["Depth"].ToString());
                    ParentModel.ParentPath = Rs["ParentPath"].ToString();
                    ParentModel.Child = Convert.ToInt32(Rs["Child"]);
                    ParentModel.ParentPath = ParentModel.ParentPath;
                    ParentModel.OrderID = Convert.ToInt32(Rs["OrderID"].ToString());
                    if (ParentModel.Child > 0)
                    {
                        ParentModel.OrderID = GetClassLastOrderID(ParentID);
                        ParentModel.PrevID = GetClassPrevID(ParentID, ParentModel.OrderID);
                        ParentModel.OrderID = GetClassLargeOrderID(ParentModel.ParentPath, ParentModel.OrderID);
                    }
                    else
                    {
                        ParentModel.PrevID = 0;
                    }
                }
                Rs.Close();
            }
            catch
            {
            }
            return ParentModel;
        }
        private void UpdateDBClassChild(int ParentID)
        {
            try
            {
                string sql = "update t_Class set Child=Child+1 where ClassID=" + ParentID;
                SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, sql);
            }
            catch
            {
            }
        }
        private int GetClassPrevID(int MaxRootID)
        {
            string sql = "select ClassID from t_Class where RootID=" + MaxRootID + " and Depth=0";
            int ID = 0;
            try
            {
                ID = Convert.ToInt32(SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, sql));
            }
            catch
            {
            }
            return ID;
        }
                /// <summary>
		/// 增加一条数据
        /// model:类的实例化对象
		/// </summary>
		public int Insert(mt_class model)
		{
			model.ClassID = GetMaxClassID();
            model.RootID = GetMaxRootID()+1;
			int RootID=GetMaxRootID();
            mt_class ParentModel = new mt_class();
			if (model.ParentID>0)
			{
                ParentModel = GetDBClassByParentID(model.ParentID);
                model.RootID = ParentModel.RootID;
                model.Depth = ParentModel.Depth + 1;
                model.ParentPath = ParentModel.ParentPath + model.ClassID + ",";
                model.OrderID = ParentModel.OrderID;
                model.PrevID = ParentModel.PrevID;
			}
			else
			{
				if (RootID>0)
				{
					model.PrevID=GetClassPrevID(RootID); 
				}
				else
				{
					model.PrevID=0;
				}
				model.Depth=0;
                model.OrderID = 0;
                model.ParentPath = "0," + model.ClassID + ",";
				
			}
      		int rowsAffected=-1;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into t_Class(");
            strSql.Append("ClassID,ChannelID,ClassName,ClassType,OpenType,ParentID,ParentPath,Depth,RootID,Child,arrChildID,PrevID,NextID,OrderID,Readme,Setting,LinkUrl,ClassPicUrl,ClassDir,ParentDir,SkinID,TemplateID,ShowOnTop,ShowOnIndex,IsElite,EnableAdd,EnableProtect,MaxPerPage,DefaultItemTemplate,DefaultItemSkin,ItemListOrderType,ItemOpenType,ItemCount,ClassPurview,EnableComment,CheckComment,PresentExp,listpagetemplate,contentpagetemplate,contentpageformat,ListNavigation,ContentNavigation,siteid");
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append("" + model.ClassID + ",");
            strSql.Append("@ChannelID,");
            strSql.Append("@ClassName,");
            strSql.Append("" + model.ClassType + ",");
            strSql.Append("" + model.OpenType + ",");
            strSql.Append("" + model.ParentID + ",");
            strSql.Append("'" + model.ParentPath + "',");
            strSql.Append("" + model.Depth + ",");
            strSql.Append("" + model.RootID + ",");
            strSql.Append("" + model.Child + ",");
            strSql.Append("@arrChildID,");
            strSql.Append("" + model.PrevID + ",");
            strSql.Append("" + model.NextID + ",");
            strSql.Append("" + model.OrderID + ",");
            strSql.Append("@Readme,");
            strSql.Append("" + model.Setting + ",");
            strSql.Append("@LinkUrl,");
            strSql.Append("@ClassPicUrl,");
            strSql.Append("@ClassDir,");
            strSql.Append("@ParentDir,");
            strSql.Append("" + model.SkinID + ",");
            strSql.Append("" + model.TemplateID + ",");
            strSql.Append("" + (model.ShowOnTop == 1 ? "1," : "0,"));
            strSql.Append("" + model.ShowOnIndex + ",");
            strSql.Append("" + (model.IsElite == 1 ? "1," : "0,"));
            strSql.Append("" + (model.EnableAdd == 1 ? "1," : "0,"));
            strSql.Append("" + (model.EnableProtect == 1 ? "1," : "0,"));
            strSql.Append("" + model.MaxPerPage + ",");
            strSql.Append("" + model.DefaultItemTemplate + ",");
            strSql.Append("" + model.DefaultItemSkin + ",");
            strSql.Append("" + model.ItemListOrderType + ",");
            strSql.Append("" + model.ItemOpenType + ",");
            strSql.Append("" + model.ItemCount + ",");
            strSql.Append("" + model.ClassPurview + ",");
            strSql.Append("" + (model.EnableComment == 1 ? "1," : "0,"));
            strSql.Append("" + (model.CheckComment == 1 ? "1," : "0,"));
            strSql.Append("" + model.PresentExp + ",");
            strSql.Append("@ListPageTemplate,");
            strSql.Append("@ContentPageTemplate,");
            strSql.Append("@ContentPageFormat,");
            strSql.Append("@ListNavigation,");
            strSql.Append("@ContentNavigation,");
            strSql.Append("@SiteID");
            strSql.Append(")");
            SqlParameter[] parameters ={
					new SqlParameter("@ChannelID", (object)model.ChannelID ?? ""),
					new SqlParameter("@ClassName", (object)model.ClassName ?? ""),
					new SqlParameter("@arrChildID", (object)model.arrChildID ?? ""),
					new SqlParameter("@Readme", (object)model.Readme ?? ""),
					new SqlParameter("@LinkUrl", (object)model.LinkUrl ?? ""),
					new SqlParameter("@ClassPicUrl", (object)model.ClassPicUrl ?? ""),
					new SqlParameter("@ClassDir", (object)model.ClassDir ?? ""),
					new SqlParameter("@ParentDir", (object)model.ParentDir ?? ""),
					new SqlParameter("@ListPageTemplate", (object)model.ListPageTemplate ?? ""),
					new SqlParameter("@ContentPageTemplate", (object)model.ContentPageTemplate ?? ""),
					new SqlParameter("@ContentPageFormat", (object)model.ContentPageFormat ?? ""),
					new SqlParameter("@ListNavigation", (object)model.ListNavigation ?? ""),
					new SqlParameter("@ContentNavigation", (object)model.ContentNavigation ?? ""),
					new SqlParameter("@SiteID", (object)model.SiteID ?? "")};
			try
			{
                rowsAffected = SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
                if (model.PrevID > 0)
                {
                    string sql = "update t_Class set NextID=" + model.ClassID + " where ClassID=" + model.PrevID + "";
                    SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, sql);
                }
                if (model.ParentID > 0)
                {
                    this.UpdateDBClassChild(model.ParentID);
                    string sql1 = "update t_Class set OrderID=" + model.OrderID + "+1 where ClassID=" + model.ClassID + "";
                    SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, sql1);
                }
			}
			catch(SqlException ex)
			{
				throw new Exception(ex.Message);
			}
			return rowsAffected;
		}        
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public int Update(mt_class model, int ParentID, string ClassID)
		{
			int rowsAffected=-1;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Class set ");
            strSql.Append("ClassID=@ClassID,");
            strSql.Append("ChannelID=@ChannelID,");
            strSql.Append("ClassName=@ClassName,");
            strSql.Append("ClassType=@ClassType,");
            strSql.Append("OpenType=@OpenType,");
            strSql.Append("ParentID=@ParentID,");
            strSql.Append("ParentPath=@ParentPath,");
            strSql.Append("Depth=@Depth,");
            strSql.Append("RootID=@RootID,");
            strSql.Append("Child=@Child,");
            strSql.Append("arrChildID=@arrChildID,");
            strSql.Append("PrevID=@PrevID,");
            strSql.Append("NextID=@NextID,");
            strSql.Append("OrderID=@OrderID,");
            strSql.Append("Readme=@Readme,");
            strSql.Append("Setting=@Setting,");
            strSql.Append("LinkUrl=@LinkUrl,");
            strSql.Append("ClassPicUrl=@ClassPicUrl,");
            strSql.Append("ClassDir=@ClassDir,");
            strSql.Append("ParentDir=@ParentDir,");
            strSql.Append("SkinID=@SkinID,");
            strSql.Append("TemplateID=@TemplateID,");
            strSql.Append("ShowOnTop=@ShowOnTop,");
            strSql.Append("ShowOnIndex=@ShowOnIndex,");
            strSql.Append("IsElite=@IsElite,");
            strSql.Append("EnableAdd=@EnableAdd,");
            strSql.Append("EnableProtect=@EnableProtect,");
            strSql.Append("MaxPerPage=@MaxPerPage,");
            strSql.Append("DefaultItemTemplate=@DefaultItemTemplate,");
            strSql.Append("DefaultItemSkin=@DefaultItemSkin,");
            strSql.Append("ItemListOrderType=@ItemListOrderType,");
            strSql.Append("ItemOpenType=@ItemOpenType,");
            strSql.Append("ItemCount=@ItemCount,");
            strSql.Append("ClassPurview=@ClassPurview,");
            strSql.Append("EnableComment=@EnableComment,");
            strSql.Append("CheckComment=@CheckComment,");
            strSql.Append("PresentExp=@PresentExp,");
            strSql.Append("ListPageTemplate=@ListPageTemplate,");
            strSql.Append("ContentPageTemplate=@ContentPageTemplate,");
            strSql.Append("ContentPageFormat=@ContentPageFormat,");
            strSql.Append("ListNavigation=@ListNavigation,");
            strSql.Append("ContentNavigation=@ContentNavigation");
            strSql.Append(" where ClassID=@ClassID");
            SqlParameter[] parameters ={
					new SqlParameter("@ClassID", SqlDbType.Int,4),
					new SqlParameter("@ChannelID", SqlDbType.Int,4),
					new SqlParameter("@ClassName", SqlDbType.NVarChar),
					new SqlParameter("@ClassType", SqlDbType.Int,4),
					new SqlParameter("@OpenType", SqlDbType.Int,4),
					new SqlParameter("@ParentID", SqlDbType.Int,4),
					new SqlParameter("@ParentPath", SqlDbType.NVarChar),
					new SqlParameter("@Depth", SqlDbType.Int,4),
					new SqlParameter("@RootID", SqlDbType.Int,4),
					new SqlParameter("@Child", SqlDbType.Int,4),
					new SqlParameter("@arrChildID", SqlDbType.NText),
					new SqlParameter("@PrevID", SqlDbType.Int,4),
					new SqlParameter("@NextID", SqlDbType.Int,4),
					new SqlParameter("@OrderID", SqlDbType.Int,4),
					new SqlParameter("@Readme", SqlDbType.NVarChar),
					new SqlParameter("@Setting", SqlDbType.Int,4),
					new SqlParameter("@LinkUrl", SqlDbType.NVarChar),
					new SqlParameter("@ClassPicUrl", SqlDbType.NVarChar),
					new SqlParameter("@ClassDir", SqlDbType.NVarChar),
					new SqlParameter("@ParentDir", SqlDbType.NText),
					new SqlParameter("@SkinID", SqlDbType.Int,4),
					new SqlParameter("@TemplateID", SqlDbType.Int,4),
					new SqlParameter("@ShowOnTop", SqlDbType.Bit,1),
					new SqlParameter("@ShowOnIndex", SqlDbType.Bit,1),
					new SqlParameter("@IsElite", SqlDbType.Bit,1),
					new SqlParameter("@EnableAdd", SqlDbType.Bit,1),
					new SqlParameter("@EnableProtect", SqlDbType.Bit,1),
					new SqlParameter("@MaxPerPage", SqlDbType.Int,4),
					new SqlParameter("@DefaultItemTemplate", SqlDbType.Int,4),
					new SqlParameter("@DefaultItemSkin", SqlDbType.Int,4),
					new SqlParameter("@ItemListOrderType", SqlDbType.Int,4),
					new SqlParameter("@ItemOpenType", SqlDbType.Int,4),
					new SqlParameter("@ItemCount", SqlDbType.Int,4),
					new SqlParameter("@ClassPurview", SqlDbType.VarChar,1),
					new SqlParameter("@EnableComment", SqlDbType.Bit,1),
					new SqlParameter("@CheckComment", SqlDbType.Bit,1),
					new SqlParameter("@PresentExp", SqlDbType.Int,4),
					new SqlParameter("@ListPageTemplate", SqlDbType.NVarChar),
					new SqlParameter("@ContentPageTemplate", SqlDbType.NVarChar),
					new SqlParameter("@ContentPageFormat", SqlDbType.NVarChar),
					new SqlParameter("@ListNavigation", SqlDbType.NVarChar),
					new SqlParameter("@ContentNavigation", SqlDbType.NVarChar)};
            parameters[0].Value = model.ClassID;
            parameters[1].Value = model.ChannelID;
            parameters[2].Value = model.ClassName;
            parameters[3].Value = model.ClassType;
            parameters[4].Value = model.OpenType;
            parameters[5].Value = model.ParentID;
            mt_class ParentModel = new mt_class();
            if (ParentID > 0)
            {
                ParentModel = GetDBClassByParentID(ParentID);
                model.RootID = ParentModel.RootID;
                model.Depth = ParentModel.Depth + 1;
                model.ParentPath = ParentModel.ParentPath + model.ClassID + ",";
                model.OrderID = ParentModel.OrderID;
                model.PrevID = ParentModel.PrevID;
            }
            else
            {
                model.ParentPath = "0," + model.ClassID + ",";
            }
            parameters[6].Value = model.ParentPath;
            parameters[7].Value = model.Depth;
            parameters[8].Value = model.RootID;
            parameters[9].Value = model.Child;
            parameters[10].Value = model.arrChildID;
            parameters[11].Value = model.PrevID;
            parameters[12].Value = model.NextID;
            parameters[13].Value = model.OrderID;
            parameters[14].Value = model.Readme;
            parameters[15].Value = model.Setting;
            parameters[16].Value = model.LinkUrl;
            parameters[17].Value = model.ClassPicUrl;
            parameters[18].Value = model.ClassDir;
            parameters[19].Value = model.ParentDir;
            parameters[20].Value = model.SkinID;
            parameters[21].Value = model.TemplateID;
            parameters[22].Value = model.ShowOnTop;
            parameters[23].Value = model.ShowOnIndex;
            parameters[24].Value = model.IsElite;
            parameters[25].Value = model.EnableAdd;
            parameters[26].Value = model.EnableProtect;
            parameters[27].Value = model.MaxPerPage;
            parameters[28].Value = model.DefaultItemTemplate;
            parameters[29].Value = model.DefaultItemSkin;
            parameters[30].Value = model.ItemListOrderType;
            parameters[31].Value = model.ItemOpenType;
            parameters[32].Value = model.ItemCount;
            parameters[33].Value = model.ClassPurview;
            parameters[34].Value = model.EnableComment;
            parameters[35].Value = model.CheckComment;
            parameters[36].Value = model.PresentExp;
            parameters[37].Value = model.ListPageTemplate;
            parameters[38].Value = model.ContentPageTemplate;
            parameters[39].Value = model.ContentPageFormat;
            parameters[40].Value = model.ListNavigation;
            parameters[41].Value = model.ContentNavigation;

			try
			{
                rowsAffected = SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
			}
			catch(SqlException ex)
			{
				throw new Exception(ex.Message);
			}
			return rowsAffected;
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(int ID)
		{
			
			int rowsAffected=-1;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete t_Class ");
            strSql.Append(" where classid=@ID");
            SqlParameter[] parameters ={new SqlParameter("@ID", SqlDbType.Int,4)
			};
            parameters[0].Value = ID;
			try
			{
              rowsAffected = SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
			}
			catch(SqlException ex)
			{
				throw new Exception(ex.Message);
			}
			return rowsAffected;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataTable GetClassList(int ChannelID, int ClassID)
		{
			string sql="select * from t_Class where ChannelID="+ChannelID+"";
            sql += " order by rootid,orderid";
            DataTable dt = new DataTable();
			try
			{
                dt = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, sql).Tables[0];
			}
			catch(SqlException ex)
			{
				throw new Exception(ex.Message);
			}

			return dt;

		}
        public DataSet GetClassDs(int ClassID)
        {
            string sql = "select * from t_Class where parentid=" + ClassID + "";
            sql += " order by rootid,orderid";
            DataSet ds = new DataSet();
            try
            {
                ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, sql);
            }
            catch (SqlException ex)
            {
                throw new Exception(ex.Message);
            }

            return ds;

        }

        public DataSet GetClassNameByClassID(int ClassID)
        {
            string sql = "select * from t_Class where classid=" + ClassID + "";
            sql += " order by rootid,orderid";
            DataSet ds = new DataSet();
            try
            {
                ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, sql);
            }
            catch (SqlException ex)
            {
                throw new Exception(ex.Message);
            }

            return ds;

        }

        public DataTable GetClass(String ChannelID)
        {
            string sql = "select ClassID,ClassName,ParentID,child,classdir,linkurl from t_Class where ChannelID=@ChannelID";
            DataTable dt = new DataTable();
            try
            {
                dt = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, sql, new SqlParameter("@ChannelID", ChannelID)).Tables[0];
            }
            catch (SqlException ex)
            {
                throw new Exception(ex.Message);
            }

            return dt;
        }

        public DataTable GetClass(string siteid,String ChannelID)
        {
            string sql = "select ClassID,ClassName,ParentID,child,classdir,linkurl from t_Class where siteid=@siteid and  ChannelID=@ChannelID";
            DataTable dt = new DataTable();
            try
            {
                dt = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, sql, new SqlParameter("@siteid", siteid), new SqlParameter("@ChannelID", ChannelID)).Tables[0];
            }
            catch (SqlException ex)
            {
                throw new Exception(ex.Message);
            }

            return dt;
        }
        public DataTable GetClassBySiteid(String siteid)
        {
            string sql = "select ClassID,ClassName,ParentID,child,classdir,linkurl from t_Class where siteid=@siteid";
            DataTable dt = new DataTable();
            try
            {
                dt = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, sql, new SqlParameter("@siteid", siteid)).Tables[0];
            }
            catch (SqlException ex)
            {
                throw new Exception(ex.Message);
            }

            return dt;
        }
       
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetClassListdt(string strWhere)
        {
            string sql = "";
            sql += "select ClassID,ClassName,ParentID,child ";
            sql += " FROM t_Class ";
            if (strWhere.Trim() != "")
            {
                sql = sql + " where " + strWhere;
            }
            DataTable dt = new DataTable();
            try
            {
                dt = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, sql).Tables[0];
            }
            catch (SqlException ex)
            {
                throw new Exception(ex.Message);
            }

            return dt;
        }
		/// <summary>
        /// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * ");
			strSql.Append(" FROM t_Class ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
		}

		#endregion getmethod

		#region  ExtensionMethod

        /// <summary>
        /// 删除fenlei
        /// </summary>
        /// <param name="ClassID"></param>
        public void DelClass(int ClassID)
        {
            mt_class ClassModel = new mt_class();
            string sql = "select * from t_Class where ClassID=" + ClassID + "";
            SqlDataReader Rs = SqlHelper.ExecuteReader(sqlConnectionString, CommandType.Text, sql);
            while (Rs.Read())
            {
                ClassModel.ParentID = Convert.ToInt32(Rs["ParentID"]);
                ClassModel.ParentPath = Rs["ParentPath"].ToString();
                ClassModel.OrderID = Convert.ToInt32(Rs["OrderID"]);
                ClassModel.RootID = Convert.ToInt32(Rs["RootID"]);
                ClassModel.Depth = Convert.ToInt32(Rs["Depth"]);
                ClassModel.NextID = Convert.ToInt32(Rs["NextID"]);
                ClassModel.PrevID = Convert.ToInt32(Rs["PrevID"]);
            }
            Rs.Close();
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, "update t_Class set Child=Child-1 where ClassID=" + ClassModel.ParentID);
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, "update t_Class set PrevID=" + ClassModel.PrevID + " where ClassID=" + ClassModel.NextID);
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, "update t_Class set NextID=" + ClassModel.NextID + " where ClassID=" + ClassModel.PrevID);
            int ChildNum;
            ChildNum = System.Convert.ToInt32(SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, "select count(1) as ChildNum from t_Class where ParentID=" + ClassID + "").ToString());
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, "delete t_Class where ClassID=" + ClassID + "");
        }
                /// <summary>
        /// 工具绑定DATATABLE
        /// </summary>
        /// <param name="ChannelID"></param>
        /// <returns></returns>
        public DataTable BindClassToDropList(string ChannelID)
        {
            DataTable dt = GetClass( ChannelID);
            DataTable newdt = new DataTable("newClass");
            DataColumn dc = new DataColumn();

            dc = new DataColumn("ClassID", typeof(int));
            newdt.Columns.Add(dc);
            dc = new DataColumn("ClassName", typeof(string));
            newdt.Columns.Add(dc);
            dc = new DataColumn("child", typeof(string));
            newdt.Columns.Add(dc);
            dc = new DataColumn("parentid", typeof(string));
            newdt.Columns.Add(dc);
            dc = new DataColumn("classdir", typeof(string));
            newdt.Columns.Add(dc);
            dc = new DataColumn("linkurl", typeof(string));
            newdt.Columns.Add(dc);

            DataRow dr_Root;
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["ParentID"].ToString().Trim() == "0")
                    {
                        dr_Root = newdt.NewRow();
                        dr_Root["ClassID"] = dr["ClassID"];
                        dr_Root["ClassName"] = dr["ClassName"];
                        dr_Root["child"] = dr["child"];
                        dr_Root["parentid"] = dr["parentid"];
                        dr_Root["classdir"] = dr["classdir"];
                        dr_Root["linkurl"] = dr["linkurl"];
                        newdt.Rows.Add(dr_Root);

                        BindChildData(dt, dr["ClassID"].ToString(), newdt, dr_Root, 1);
                    }
                }
            }
            return newdt;


        }
        /// <summary>
        ///  工具绑定DATATABLE
        /// </summary>
        /// <param name="ChannelID"></param>
        /// <returns></returns>
        public DataTable BindClassToDropList(string siteid, string ChannelID)
        {
            DataTable dt=null;
            if (ChannelID != "0")
            {
                dt = GetClass(siteid, ChannelID);
            }
            else
            {
                dt = GetClassBySiteid(siteid);
            }
            DataTable newdt = new DataTable("newClass");
            DataColumn dc = new DataColumn();

            dc = new DataColumn("ClassID", typeof(int));
            newdt.Columns.Add(dc);
            dc = new DataColumn("ClassName", typeof(string));
            newdt.Columns.Add(dc);
            dc = new DataColumn("child", typeof(string));
            newdt.Columns.Add(dc);
            dc = new DataColumn("parentid", typeof(string));
            newdt.Columns.Add(dc);
            dc = new DataColumn("classdir", typeof(string));
            newdt.Columns.Add(dc);
            dc = new DataColumn("linkurl", typeof(string));
            newdt.Columns.Add(dc);
            DataRow dr_Root;
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["ParentID"].ToString().Trim() == "0")
                    {
                        dr_Root = newdt.NewRow();
                        dr_Root["ClassID"] = dr["ClassID"];
                        dr_Root["ClassName"] = dr["ClassName"];
                        dr_Root["child"] = dr["child"];
                        dr_Root["parentid"] = dr["parentid"];
                        dr_Root["classdir"] = dr["classdir"];
                        dr_Root["linkurl"] = dr["linkurl"];
                        newdt.Rows.Add(dr_Root);

                        BindChildData(dt, dr["ClassID"].ToString(), newdt, dr_Root, 1);
                    }
                }
            }
            return newdt;


        }
        /// <summary>
        /// 按类型获取栏目列表
        /// </summary>
        /// <param name="type">parent 取父栏目路径下的栏目，self 取本栏目路径下的栏目，child 取直接子栏目</param>
        /// <param name="cid">cid为id号</param>
        /// <returns></returns>
        public DataSet GetList(string type, string cid,string count)
        {
            string sql1 = "select * from t_class where classid=@cid";
            DataSet leixing = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, sql1, new SqlParameter("@cid", cid));
            string dd = leixing.Tables[0].Rows[0]["parentid"].ToString();
            StringBuilder sb = new StringBuilder();

            sb.Append("select top (@count) * from t_class where 1=1 ");
            if (type == "parent")
            {
                sb.Append(" and  parentpath LIKE '%," + dd + ",%' order by orderid");

            }

            else if (type == "self")
            {
                sb.Append(" and  parentpath LIKE '%,' + @cid + ',%' order by orderid");

            }

            else if (type == "child")
            {
                sb.Append(" and parentid=@cid order by orderid");
            }


            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, sb.ToString(), new SqlParameter("@count", Convert.ToInt32(count)), new SqlParameter("@cid", cid));
        }
        /// <summary>
        /// 填充数据到新DATATABLE
        /// </summary>
        /// <param name="dt">源</param>
        /// <param name="ClassID">当前节点</param>
        /// <param name="dt_new">目标</param>
        /// <param name="dr_new">中间变量</param>
        /// <param name="n">级数值自定义</param>
        private void BindChildData(DataTable dt, string ClassID, DataTable dt_new, DataRow dr_new, int n)
        {

            DataRow[] drs;
            drs = dt.Select("ParentID=" + ClassID, "ClassID desc");
            for (int i = 0; i < drs.Length; i++)
            {
                dr_new = dt_new.NewRow();

                dr_new["ClassID"] = drs[i]["ClassID"];
                dr_new["ClassName"] = SpaceLength(n) + drs[i]["ClassName"];
                dr_new["child"] = drs[i]["child"];
                dr_new["parentid"] = drs[i]["parentid"];
                dr_new["classid"] = drs[i]["classid"];
                dr_new["classdir"] = drs[i]["classdir"];
                dr_new["linkurl"] = drs[i]["linkurl"];
                dt_new.Rows.Add(dr_new);

                BindChildData(dt, drs[i]["ClassID"].ToString(), dt_new, dr_new, n + 1);

            }
        }
        private string SpaceLength(int i)
        {
            string tempStr = "";
            for (int j = 0; j < i; j++)
            {
                tempStr += "　";
            }
            return tempStr += "|--";
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public mt_class GetModel(string ClassID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select   ");
            strSql.Append(" ClassID,ChannelID,ClassName,ClassType,OpenType,ParentID,ParentPath,Depth,RootID,Child,arrChildID,PrevID,NextID,OrderID,Readme,Setting,LinkUrl,ClassPicUrl,ClassDir,ParentDir,SkinID,TemplateID,ShowOnTop,ShowOnIndex,IsElite,EnableAdd,EnableProtect,MaxPerPage,DefaultItemTemplate,DefaultItemSkin,ItemListOrderType,ItemOpenType,ItemCount,ClassPurview,EnableComment,CheckComment,PresentExp ");
            strSql.Append(" from T_CLASS ");
            strSql.Append(" where ClassID=@ClassID ");

            mt_class model = new mt_class();
            DataSet ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString(), new SqlParameter("@ClassID", ClassID));
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["ClassID"].ToString() != "")
                {
                    model.ClassID = int.Parse(ds.Tables[0].Rows[0]["ClassID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ChannelID"].ToString() != "")
                {
                    model.ChannelID = ds.Tables[0].Rows[0]["ChannelID"].ToString();
                }
                model.ClassName = ds.Tables[0].Rows[0]["ClassName"].ToString();
                if (ds.Tables[0].Rows[0]["ClassType"].ToString() != "")
                {
                    model.ClassType = int.Parse(ds.Tables[0].Rows[0]["ClassType"].ToString());
                }
                if (ds.Tables[0].Rows[0]["OpenType"].ToString() != "")
                {
                    model.OpenType = int.Parse(ds.Tables[0].Rows[0]["OpenType"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ParentID"].ToString() != "")
                {
                    model.ParentID = int.Parse(ds.Tables[0].Rows[0]["ParentID"].ToString());
                }
                model.ParentPath = ds.Tables[0].Rows[0]["ParentPath"].ToString();
                if (ds.Tables[0].Rows[0]["Depth"].ToString() != "")
                {
                    model.Depth = int.Parse(ds.Tables[0].Rows[0]["Depth"].ToString());
                }
                if (ds.Tables[0].Rows[0]["RootID"].ToString() != "")
                {
                    model.RootID = int.Parse(ds.Tables[0].Rows[0]["RootID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Child"].ToString() != "")
                {
                    model.Child = int.Parse(ds.Tables[0].Rows[0]["Child"].ToString());
                }
                model.arrChildID = ds.Tables[0].Rows[0]["arrChildID"].ToString();
                if (ds.Tables[0].Rows[0]["PrevID"].ToString() != "")
                {
                    model.PrevID = int.Parse(ds.Tables[0].Rows[0]["PrevID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["NextID"].ToString() != "")
                {
                    model.NextID = int.Parse(ds.Tables[0].Rows[0]["NextID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["OrderID"].ToString() != "")
                {
                    model.OrderID = int.Parse(ds.Tables[0].Rows[0]["OrderID"].ToString());
                }
                model.Readme = ds.Tables[0].Rows[0]["Readme"].ToString();
                if (ds.Tables[0].Rows[0]["Setting"].ToString() != "")
                {
                    model.Setting = int.Parse(ds.Tables[0].Rows[0]["Setting"].ToString());
                }
                model.LinkUrl = ds.Tables[0].Rows[0]["LinkUrl"].ToString();
                model.ClassPicUrl = ds.Tables[0].Rows[0]["ClassPicUrl"].ToString();
                model.ClassDir = ds.Tables[0].Rows[0]["ClassDir"].ToString();
                model.ParentDir = ds.Tables[0].Rows[0]["ParentDir"].ToString();
                if (ds.Tables[0].Rows[0]["SkinID"].ToString() != "")
                {
                    model.SkinID = int.Parse(ds.Tables[0].Rows[0]["SkinID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["TemplateID"].ToString() != "")
                {
                    model.TemplateID = int.Parse(ds.Tables[0].Rows[0]["TemplateID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ShowOnTop"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["ShowOnTop"].ToString() == "1") || (ds.Tables[0].Rows[0]["ShowOnTop"].ToString().ToLower() == "true"))
                    {
                        model.ShowOnTop = 1;
                    }
                    else
                    {
                        model.ShowOnTop = 0;
                    }
                }
                if (ds.Tables[0].Rows[0]["ShowOnIndex"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["ShowOnIndex"].ToString() == "1") || (ds.Tables[0].Rows[0]["ShowOnIndex"].ToString().ToLower() == "true"))
                    {
                        model.ShowOnIndex = 1;
                    }
                    else
                    {
                        model.ShowOnIndex =0;
                    }
                }
                if (ds.Tables[0].Rows[0]["IsElite"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["IsElite"].ToString() == "1") || (ds.Tables[0].Rows[0]["IsElite"].ToString().ToLower() == "true"))
                    {
                        model.IsElite = 1;
                    }
                    else
                    {
                        model.IsElite = 0;
                    }
                }
                if (ds.Tables[0].Rows[0]["EnableAdd"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["EnableAdd"].ToString() == "1") || (ds.Tables[0].Rows[0]["EnableAdd"].ToString().ToLower() == "true"))
                    {
                        model.EnableAdd = 1;
                    }
                    else
                    {
                        model.EnableAdd = 0;
                    }
                }
                if (ds.Tables[0].Rows[0]["EnableProtect"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["EnableProtect"].ToString() == "1") || (ds.Tables[0].Rows[0]["EnableProtect"].ToString().ToLower() == "true"))
                    {
                        model.EnableProtect = 1;
                    }
                    else
                    {
                        model.EnableProtect = 0;
                    }
                }
                if (ds.Tables[0].Rows[0]["MaxPerPage"].ToString() != "")
                {
                    model.MaxPerPage = int.Parse(ds.Tables[0].Rows[0]["MaxPerPage"].ToString());
                }
                if (ds.Tables[0].Rows[0]["DefaultItemTemplate"].ToString() != "")
                {
                    model.DefaultItemTemplate = int.Parse(ds.Tables[0].Rows[0]["DefaultItemTemplate"].ToString());
                }
                if (ds.Tables[0].Rows[0]["DefaultItemSkin"].ToString() != "")
                {
                    model.DefaultItemSkin = int.Parse(ds.Tables[0].Rows[0]["DefaultItemSkin"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ItemListOrderType"].ToString() != "")
                {
                    model.ItemListOrderType = int.Parse(ds.Tables[0].Rows[0]["ItemListOrderType"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ItemOpenType"].ToString() != "")
                {
                    model.ItemOpenType = int.Parse(ds.Tables[0].Rows[0]["ItemOpenType"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ItemCount"].ToString() != "")
                {
                    model.ItemCount = int.Parse(ds.Tables[0].Rows[0]["ItemCount"].ToString());
                }

                if (ds.Tables[0].Rows[0]["ClassPurview"].ToString() != "")
                {
                    model.ClassPurview = int.Parse(ds.Tables[0].Rows[0]["ClassPurview"].ToString());
                }
                if (ds.Tables[0].Rows[0]["EnableComment"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["EnableComment"].ToString() == "1") || (ds.Tables[0].Rows[0]["EnableComment"].ToString().ToLower() == "true"))
                    {
                        model.EnableComment = 1;
                    }
                    else
                    {
                        model.EnableComment = 0;
                    }
                }
                if (ds.Tables[0].Rows[0]["CheckComment"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["CheckComment"].ToString() == "1") || (ds.Tables[0].Rows[0]["CheckComment"].ToString().ToLower() == "true"))
                    {
                        model.CheckComment = 1;
                    }
                    else
                    {
                        model.CheckComment = 0;
                    }
                }
                if (ds.Tables[0].Rows[0]["PresentExp"].ToString() != "")
                {
                    model.PresentExp = int.Parse(ds.Tables[0].Rows[0]["PresentExp"].ToString());
                }

                return model;
            }
            else
            {
                return null;
            }
        }

        #region 模板标签数据操作
        /// <summary>
        /// 获取Post下的所有信息的filename字段
        /// </summary>
        /// <param name="classID"></param>
        /// <returns></returns>
        public string GetFileName(int classID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  filename from t_post ");
            strSql.Append(" where PostID=" + classID);
            object ob = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString());
            if (ob == null || ob.ToString() == "")
            {
                return "";
            }
            else
            {
                return ob.ToString();
            }
        }

        /// <summary>
        /// 根据ID获取分类数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataSet GetListByID(string id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from t_class where classid=@id");
            return  SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString(), new SqlParameter("@id", id));
             
        }

        public int GetCount(string ClassID)
        {
            int count = 0;

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(*)  from t_class where parentpath LIKE '%,' + @ClassID + ',%'");

            object ob = SqlHelper.ExecuteScalar(sqlConnectionString, System.Data.CommandType.Text, strSql.ToString(), new SqlParameter("@ClassID", ClassID ?? ""));
            if (ob == null || ob.ToString() == "")
            {
                count = 0;
            }
            else
            {

                count = Convert.ToInt32(ob.ToString());
            }


            return count;
        }

        #endregion
		#endregion  ExtensionMethod
	}
}
