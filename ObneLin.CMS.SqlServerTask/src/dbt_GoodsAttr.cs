/*
 * Reads and writes rows of T_GoodsAttr, each pairing a goods_id with an attr_id and a text
 * attr_value. Each method builds one SQL statement in a StringBuilder and runs it through
 * SqlHelper, and the only shared state is the connection string. Integer keys are written into the
 * SQL text, while string values are passed as SqlParameter objects, with a null string sent as an
 * empty string. GetModel maps the first returned row into an mt_GoodsAttr, and the list methods
 * return the DataSet unchanged.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ObneLin.CMS.Model;
namespace ObneLin.CMS.SqlServerTask
{
	/// <summary>
	/// 数据访问类:dbt_GoodsAttr
	/// </summary>
	public class dbt_GoodsAttr
	{
        /// <summary>
        /// Read once from the SQLConnString application setting when the class is first used, then
        /// shared by every instance and method; it is null if that key is absent.
        /// </summary>
        public static readonly string sqlConnectionString = System.Configuration.ConfigurationManager.AppSettings["SQLConnString"];
 		public dbt_GoodsAttr()
		{}
		#region  BasicMethod



		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(ObneLin.CMS.Model.mt_GoodsAttr model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_GoodsAttr(");
			strSql.Append("goods_id,attr_id,attr_value");
			strSql.Append(")");
			strSql.Append(" values (");
			strSql.Append(model.goods_id+",");
			strSql.Append(model.attr_id+",");
			strSql.Append("@attr_value");
			strSql.Append(")");
			// The trailing select returns the identity value created by this insert in the same
			// batch, so goods_id 5 and attr_id 23 give "values (5,23,@attr_value);select
			// @@IDENTITY".
			strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
                new SqlParameter("@attr_value", model.attr_value ?? "")
            };
            object o = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
			// A null scalar is reported as 1; otherwise the identity value is converted to int and
			// returned.
			if (o == null)
			{
				return 1;
			}
			else
			{
				return Convert.ToInt32(o);
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(ObneLin.CMS.Model.mt_GoodsAttr model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_GoodsAttr set ");
			strSql.Append("goods_id=" + model.goods_id+",");
			strSql.Append("attr_id=" + model.attr_id+",");
			strSql.Append("attr_value=@attr_value");
			// The row is matched by goods_attr_id alone, and goods_id and attr_id are overwritten
			// from the model, so the model must carry all three values.
			strSql.Append(" where goods_attr_id=" + model.goods_attr_id+" ");
            SqlParameter[] parameters = {
                new SqlParameter("@attr_value", model.attr_value ?? "")
            };
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
		}
        /// <summary>
        /// 更新商品库存
        /// </summary>
        public void Update2(string id, string num)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_GoodsAttr set ");
            strSql.Append("attr_value=@num");
            // Only rows whose goods_id equals id and whose attr_id is 23 are changed; id and num
            // are both bound as string parameters.
            strSql.Append(" where goods_id=@id and attr_id=23");
            SqlParameter[] parameters = {
                new SqlParameter("@num", num ?? ""),
                new SqlParameter("@id", id ?? "")
            };
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int goods_attr_id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete T_GoodsAttr ");
			strSql.Append(" where goods_attr_id=" + goods_attr_id+" ");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
		}
		

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public ObneLin.CMS.Model.mt_GoodsAttr GetModel(int goods_attr_id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select   ");
			strSql.Append(" goods_attr_id,goods_id,attr_id,attr_value ");
			strSql.Append(" from T_GoodsAttr ");
			strSql.Append(" where goods_attr_id=" + goods_attr_id+" ");
			ObneLin.CMS.Model.mt_GoodsAttr model=new ObneLin.CMS.Model.mt_GoodsAttr();
			DataSet ds=SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
			// When no row matches, the method returns null instead of an empty model.
			if(ds.Tables[0].Rows.Count>0)
			{
				// A database NULL turns into an empty string here, so the check leaves the model's
				// default in place; non-empty text that is not an integer makes int.Parse throw.
				if(ds.Tables[0].Rows[0]["goods_attr_id"].ToString()!="")
				{
					model.goods_attr_id=int.Parse(ds.Tables[0].Rows[0]["goods_attr_id"].ToString());
				}
				if(ds.Tables[0].Rows[0]["goods_id"].ToString()!="")
				{
					model.goods_id=int.Parse(ds.Tables[0].Rows[0]["goods_id"].ToString());
				}
				if(ds.Tables[0].Rows[0]["attr_id"].ToString()!="")
				{
					model.attr_id=int.Parse(ds.Tables[0].Rows[0]["attr_id"].ToString());
				}
				model.attr_value=ds.Tables[0].Rows[0]["attr_value"].ToString();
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
			strSql.Append("select goods_attr_id,goods_id,attr_id,attr_value ");
			strSql.Append(" FROM T_GoodsAttr ");
			// strWhere must not be null. Blank text returns every row, and any other text is
			// appended verbatim after WHERE, for example "goods_id=5".
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return SqlHelper.ExecuteDataset(sqlConnectionString,CommandType.Text,strSql.ToString());
		}
        /// <summary>
        /// 根据提供的商品id获取其属性
        /// </summary>
        /// <param name="goods_id">商品id</param>
        /// <returns></returns>
        public DataSet GetGoodsAttrList(string goods_id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select a.goods_id,a.attr_id,a.attr_value,b.attr_name,c.goodsname ");
            strSql.Append(" from T_GoodsAttr a,t_attribute b,t_goods c");
            // The comma joins behave as inner joins, so an attribute row with no matching
            // t_attribute or t_goods row is left out of the result.
            strSql.Append(" where a.attr_id=b.attr_id and a.goods_id=c.goodsid");
            strSql.Append(" and a.goods_id=@goods_id");
            SqlParameter[] parameters = {
                new SqlParameter("@goods_id", goods_id ?? "")
            };
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }
		#endregion  BasicMethod
	}
}
