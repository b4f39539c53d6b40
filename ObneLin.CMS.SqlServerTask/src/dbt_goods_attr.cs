/*
 * Reads and writes goods-attribute rows by building SQL text and passing it to SqlHelper with the
 * shared connection string. Text values go through SafeSql before being quoted into the statement,
 * while numeric ids are concatenated directly. Add and Update build their column lists from
 * whichever model properties are non-null. GetModel maps one row back into a model, and the list
 * methods return DataSets, some of them joined with the attribute and goods tables. No state is
 * shared between calls apart from the connection string, so the methods can be called in any
 * order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

namespace ObneLin.CMS.SqlServerTask
{
	/// <summary>
	/// 数据访问类:dbt_goods_attr
	/// </summary>
	public class dbt_goods_attr
	{
        /// <summary>
        /// Read once from the SQLConnString app setting when the type is first used; every method
        /// in the class passes it to SqlHelper.
        /// </summary>
        public static readonly string sqlConnectionString = System.Configuration.ConfigurationManager.AppSettings["SQLConnString"];
		public dbt_goods_attr()
		{}
		#region  BasicMethod

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SafeSql(string value)
        {
            // Doubling each single quote lets a value sit inside a '...' literal, for example
            // O'Neil becomes O''Neil. Null stays null, and concatenating it yields the empty
            // literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(ObneLin.CMS.Model.T_Goods_Attr model)
		{
			// strSql1 collects column names and strSql2 the matching values in the same order,
			// each entry ending with a comma that is trimmed before the statement is assembled.
			StringBuilder strSql=new StringBuilder();
            StringBuilder strSql1 = new StringBuilder();
            StringBuilder strSql2 = new StringBuilder();
            // goods_id is always written, so both builders are non-empty and the Remove calls
            // below never see a length of zero.
            strSql1.Append("goods_id,");
            strSql2.Append("'" + SafeSql(model.goods_id) + "',");
            // A null attr_id or attr_value leaves that column out of the insert entirely.
            if (model.attr_id != null)
            {
                strSql1.Append("attr_id,");
                strSql2.Append(model.attr_id + ",");
            }
            if (model.attr_value != null)
            {
                strSql1.Append("attr_value,");
                strSql2.Append("'" + SafeSql(model.attr_value) + "',");
            }
            strSql.Append("insert into T_GoodsAttr(");
            // Example: goods_id G1, attr_id 5 and attr_value red give insert into
            // T_GoodsAttr(goods_id,attr_id,attr_value) values ('G1',5,'red'), followed in the same
            // batch by select @@IDENTITY.
            strSql.Append(strSql1.ToString().Remove(strSql1.Length - 1));
			strSql.Append(")");
			strSql.Append(" values (");
            strSql.Append(strSql2.ToString().Remove(strSql2.Length - 1));
			strSql.Append(")");
            strSql.Append(";select @@IDENTITY");
            object obj = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString());
            // When the scalar comes back null the method returns 1 rather than an identity value,
            // so callers cannot tell that case from a real id of 1.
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
		public void Update(ObneLin.CMS.Model.T_Goods_Attr model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_GoodsAttr set ");
            if (model.goods_id != null)
			{
				strSql.Append("goods_id='"+SafeSql(model.goods_id)+"',");
			}
            // attr_id is written unconditionally, so the statement always holds at least one comma
            // for the trim below.
            strSql.Append("attr_id=" + model.attr_id + ",");
            if (model.attr_value != null)
			{
				strSql.Append("attr_value='"+SafeSql(model.attr_value)+"',");
			}
			// Removes only the comma left after the final assignment.
			int n = strSql.ToString().LastIndexOf(",");
			strSql.Remove(n, 1);
            // The row is matched by goods_attr_id; a value that matches nothing changes no row and
            // raises nothing.
            strSql.Append(" where goods_attr_id=" + model.goods_attr_id + " ");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(string goodsid)
		{
			
			// Matching on goods_id removes every attribute row of that goods item, not a single
			// attribute.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete T_GoodsAttr ");
            strSql.Append(" where goods_id='" + SafeSql(goodsid) + "' ");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public ObneLin.CMS.Model.T_Goods_Attr GetModel(int goods_attr_id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1  ");
			strSql.Append(" goods_attr_id,goods_id,attr_id,attr_value ");
			strSql.Append(" from T_GoodsAttr ");
            strSql.Append(" where goods_attr_id=" + goods_attr_id + " ");

            ObneLin.CMS.Model.T_Goods_Attr model = new ObneLin.CMS.Model.T_Goods_Attr();
            DataSet ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
			// An empty result returns null; otherwise only the first row is read.
			if(ds.Tables[0].Rows.Count>0)
			{
				// The empty-string checks skip parsing for NULL columns, because DBNull.ToString()
				// returns an empty string.
				if(ds.Tables[0].Rows[0]["goods_attr_id"].ToString()!="")
				{
					model.goods_attr_id=int.Parse(ds.Tables[0].Rows[0]["goods_attr_id"].ToString());
				}
                if (ds.Tables[0].Rows[0]["goods_id"].ToString() != "")
				{
					model.goods_id=ds.Tables[0].Rows[0]["goods_id"].ToString();
				}
				if(ds.Tables[0].Rows[0]["attr_id"].ToString()!="")
				{
					model.attr_id=int.Parse(ds.Tables[0].Rows[0]["attr_id"].ToString());
				}
				// attr_value is copied without a check, so a NULL column becomes an empty string
				// rather than null.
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
            // strWhere is appended after where as raw SQL text. A blank value lists every row, and
            // a null value throws on Trim.
            if (strWhere.Trim() != "")
			{
				strSql.Append(" where "+strWhere);
			}
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
		}

        /// <summary>
        /// 获得属性值列表
        /// </summary>
        public DataSet GetGoodsAttrList(string goods_id)
        {
            StringBuilder strSql = new StringBuilder();
            // Joins each attribute row to its attribute name and goods name; rows with no matching
            // attribute or goods record are dropped by the inner join.
            strSql.Append("select a.goods_id,a.attr_id,a.attr_value,b.attr_name,c.goodsname ");
            strSql.Append(" from t_goods_attr a,t_attribute b,t_goods c");
            strSql.Append(" where a.attr_id=b.attr_id and a.goods_id=c.goodsid");
            strSql.Append(" and a.goods_id='" + SafeSql(goods_id) + "'");
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }
        /// <summary>
        /// 获得属性值列表
        /// </summary>
        public DataSet GetGoodsAttrList2(string where)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top 8 * ");
            strSql.Append(" from t_goodsattr a,t_attribute b,t_goods c");
            strSql.Append(" where a.attr_id=b.attr_id and a.goods_id=c.goodsid");
            // where is appended straight after the join condition with no separator, so it must
            // begin with a space and a connective, for example " and a.goods_id='G1'". The top 8
            // clause caps the result at eight rows.
            strSql.Append(where);
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }
        /// <summary>
        /// 获得属性值列表
        /// </summary>
        public DataSet GetGoodsAttrList3(string where)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  * ");
            strSql.Append(" from t_goodsattr a,t_attribute b,t_goods c");
            strSql.Append(" where a.attr_id=b.attr_id and a.goods_id=c.goodsid");
            // Uses the same join and the same leading " and ..." form as GetGoodsAttrList2, but
            // returns every column of the three tables with no row limit.
            strSql.Append(where);
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

		#endregion  BasicMethod
	}
}
