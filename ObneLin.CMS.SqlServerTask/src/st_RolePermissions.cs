/*
 * Provides data access for role–permission links: inserts, updates, deletes and reads rows of
 * blog_RolePermissions and joins them with blog_Permissions and blog_permissioncatagory. Each
 * method builds a SQL text from its arguments by string concatenation and runs it through
 * SqlHelper on the shared connection string. GetMenu returns the categories a role can reach, and
 * GetSubMenu takes one of those category IDs to list the role's permissions in it.
 * GetNoPermissionList gives the complement: the permissions of a category the role does not yet
 * hold.
 */
using System;
using System.Data;
using System.Text;
using ObneLin.CMS.Model;namespace ObneLin.CMS.SqlServerTask
{
	/// <summary>
	/// 数据访问类:st_RolePermissions
	/// </summary>
	public class st_RolePermissions
	{
		/// <summary>
		/// Read once from the app settings key "SQLConnString" and used by every method in this
		/// class.
		/// </summary>
		public static readonly string sqlConnectionString = System.Configuration.ConfigurationManager.AppSettings["SQLConnString"];
		public st_RolePermissions()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void  Add(mblog_RolePermissions model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into blog_RolePermissions(");
			strSql.Append("RoleID,PermissionID");
			strSql.Append(")");
			strSql.Append(" values (");
			// The IDs are written as bare numbers, so RoleID 3 and PermissionID 7 give "values
			// (3,7)".
			strSql.Append(model.RoleID+","+model.PermissionID);
			strSql.Append(")");
			try
			{
				SqlHelper.ExecuteNonQuery(sqlConnectionString,CommandType.Text,strSql.ToString());
			}
			catch(System.Exception E)
			{
				// The new exception's message is the caught exception's Source, not its Message.
				throw new Exception(E.Source);
			}
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(mblog_RolePermissions model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update blog_RolePermissions set ");
			strSql.Append("RoleID="+model.RoleID);
			// Rows are matched by PermissionID alone, so every link with that PermissionID gets
			// the new RoleID.
			strSql.Append(" where PermissionID="+model.PermissionID);
			try
			{
				SqlHelper.ExecuteNonQuery(sqlConnectionString,CommandType.Text,strSql.ToString());
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(mblog_RolePermissions model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete blog_RolePermissions ");
			// Both IDs must match, so only the one role–permission link is removed.
			strSql.Append(" where Roleid="+model.RoleID +" and PermissionID="+model.PermissionID );
			try
			{
				SqlHelper.ExecuteNonQuery(sqlConnectionString,CommandType.Text,strSql.ToString());
			}
			catch
			{
				throw;
			}
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public mblog_RolePermissions GetModel(int PermissionID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * from blog_RolePermissions ");
			strSql.Append(" where PermissionID="+PermissionID );
			mblog_RolePermissions model=new mblog_RolePermissions();
			DataSet ds=SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
			// PermissionID comes from the argument; only the first returned row is read, and an
			// empty RoleID leaves the model's default value.
			model.PermissionID=PermissionID;
			if(ds.Tables[0].Rows.Count>0)
			{
				if(ds.Tables[0].Rows[0]["RoleID"].ToString()!="")
				{
					model.RoleID=int.Parse(ds.Tables[0].Rows[0]["RoleID"].ToString());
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
			strSql.Append("select * ");
			strSql.Append(" FROM blog_RolePermissions ");
			// strWhere is appended as written after " where "; a blank or whitespace string gives
			// the whole table, and a null one throws at Trim.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by PermissionID ");
			return SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
		}

		/// <summary>
		/// 根据角色 检索对应的权限的关联的SQL
		/// </summary>
		public DataSet GetRelation(int  roleid)
		{
			StringBuilder strSql=new StringBuilder();
			// Returns one row per permission held by the role, with that permission's description
			// and category.
			strSql.Append("select a.PermissionID,b.description,b.categoryid from blog_RolePermissions a ,blog_Permissions b ");
			strSql.Append(" where a.PermissionID=b.PermissionID and a.roleid="+roleid);
			strSql.Append(" order by a.PermissionID ");
			return SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
		}
		/// <summary>
		/// 获取未拥有的权限
		/// </summary>
		public DataSet GetNoPermissionList(int categoryId,int rolesid)
		{
			StringBuilder strSql=new StringBuilder();	
			strSql.Append("SELECT PermissionID, Description, CategoryID FROM blog_Permissions");
			// The NOT IN subquery removes the permissions the role already holds, leaving those in
			// the category it still lacks.
			strSql.Append(" where CategoryID="+categoryId+" and PermissionID not in(select PermissionID from blog_RolePermissions WHERE RoleID = "+rolesid+" )");
			strSql.Append(" ORDER BY Description");
			return SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
		}
		/// <summary>
		/// 根据角色 检索对应的权限的菜单分类SQL
		/// </summary>
		public DataSet GetMenu(int  roleid)
		{ 
			StringBuilder strSql=new StringBuilder();
			// DISTINCT gives one row per category, even when the role holds several permissions in
			// it.
			strSql.Append("select distinct c.categoryid,c.description as catagoryname  from blog_rolepermissions a,blog_permissions b,blog_permissioncatagory c");

			strSql.Append(" where a.PermissionID=b.PermissionID and b.categoryid=c.categoryid");
			strSql.Append(" and a.roleid="+roleid+" order by c.categoryid");
			return SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
		}
		/// <summary>
		/// 根据权限分配情况得到相应的子级菜单项目
		/// </summary>
		public DataSet GetSubMenu(int  roleid,int categoryid)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select b.*,c.description as catagoryname from blog_rolepermissions a,blog_permissions b,blog_permissioncatagory c");

			strSql.Append(" where a.PermissionID=b.PermissionID and b.categoryid=c.categoryid");
			// Narrows the role's permissions to one category, whose ID comes from a GetMenu row.
			strSql.Append(" and a.roleid="+roleid+" and b.categoryid="+categoryid+"  order by a.PermissionID");
			return SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
