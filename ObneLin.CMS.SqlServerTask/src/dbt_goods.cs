/*
 * Inserts, updates, deletes and reads goods rows in L_GOODS, and runs read-only queries against
 * v_mobile, v_GOOD and a join of l_goods with l_user. Each method concatenates its values into SQL
 * text and runs it through SqlHelper with the connection string from the SQLConnString setting.
 * Strings pass through SafeSql and are quoted, DateTime values are quoted in their ToString form,
 * and numbers are appended as they are. Add leaves out classid, isbest and sort, which Update
 * writes and GetModel reads; Update2, Update3, UpdateHits and UpdateBook each change a single
 * column. The list methods append a caller-written where clause verbatim, and GetSql runs whatever
 * statement text it is given.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
namespace ObneLin.CMS.SqlServerTask
{
	/// <summary>
	/// 数据访问类:mt_goods
	/// </summary>
	public class dbt_goods
	{
        /// <summary>
        /// Static and readonly, so the setting is read once when the type is first used and every
        /// instance shares that value.
        /// </summary>
        public static readonly string sqlConnectionString = System.Configuration.ConfigurationManager.AppSettings["SQLConnString"];
		public dbt_goods()
		{}
		#region  BasicMethod

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SafeSql(string value)
        {
            // Doubles each single quote so a value like Tom's Tea becomes Tom''s Tea inside its
            // quoted literal; null stays null, which the callers' concatenation turns into an
            // empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(ObneLin.CMS.Model.mt_goods model)
		{
			// The insert lists 25 columns; classid, isbest and sort are not among them, so a new
			// row gets whatever the table supplies for omitted columns until Update sets them.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into L_GOODS(");
			strSql.Append("com_id,goods_type,order_data_begin,order_data_end,goods_name,normal_price,vip_price,child_price,oper_id,oper_data,status,book,balance_type,balance_price,special,brand,surface,express,ems,assume,pym,points_card,points_tour,hits,weight");
			strSql.Append(")");
			strSql.Append(" values (");
			strSql.Append("'"+SafeSql(model.com_id)+"',");
			strSql.Append(""+model.goods_type+",");
			// DateTime values are embedded through ToString with the current culture and quoted,
			// so SQL Server must be able to read that culture's date text; the conversion happens
			// on the server, not here.
			strSql.Append("'"+model.order_data_begin+"',");
			strSql.Append("'"+model.order_data_end+"',");
			strSql.Append("'"+SafeSql(model.goods_name)+"',");
			// Decimal prices are appended through ToString with the current culture, so the
			// decimal separator in the statement follows that culture.
			strSql.Append(""+model.normal_price+",");
			strSql.Append(""+model.vip_price+",");
			strSql.Append(""+model.child_price+",");
			strSql.Append("'"+SafeSql(model.oper_id)+"',");
			strSql.Append("'"+model.oper_data+"',");
			strSql.Append(""+model.status+",");
			strSql.Append(""+model.book+",");
			strSql.Append(""+model.balance_type+",");
			strSql.Append(""+model.balance_price+",");
			strSql.Append(""+model.special+",");
			strSql.Append(""+model.brand+",");
			strSql.Append(""+model.surface+",");
			strSql.Append(""+model.express+",");
			strSql.Append(""+model.ems+",");
			strSql.Append(""+model.assume+",");
			strSql.Append("'" + SafeSql(model.pym) + "',");
			strSql.Append("" + model.points_card + ",");
			strSql.Append("" + model.points_tour + ",");
			strSql.Append("" + model.hits + ",");
			strSql.Append("" + model.weight + "");
			strSql.Append(")");	
            // The batch ends with select @@IDENTITY, so ExecuteScalar returns the identity value
            // generated by this insert in the same session, which is converted to int and returned
            // as the new goods_id.
            strSql.Append(";select @@IDENTITY");
            object obj = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString());
            // Only a null result falls back to 1; a DBNull result would go to Convert.ToInt32
            // instead.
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
		public void Update(ObneLin.CMS.Model.mt_goods model)
		{
			// Overwrites every column except goods_id on the row whose goods_id equals
			// model.goods_id, including classid, isbest and sort, so the model should be fully
			// loaded (for example from GetModel) before calling, or unset fields overwrite stored
			// values with defaults.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update L_GOODS set ");
			strSql.Append("com_id='"+SafeSql(model.com_id)+"',");
			strSql.Append("goods_type="+model.goods_type+",");
			strSql.Append("order_data_begin='"+model.order_data_begin+"',");
			strSql.Append("order_data_end='"+model.order_data_end+"',");
			strSql.Append("goods_name='"+SafeSql(model.goods_name)+"',");
			strSql.Append("normal_price="+model.normal_price+",");
			strSql.Append("vip_price="+model.vip_price+",");
			strSql.Append("child_price="+model.child_price+",");
			strSql.Append("oper_id='"+SafeSql(model.oper_id)+"',");
			strSql.Append("oper_data='"+model.oper_data+"',");
			strSql.Append("status="+model.status+",");
			strSql.Append("book="+model.book+",");
			strSql.Append("balance_type="+model.balance_type+",");
			strSql.Append("balance_price="+model.balance_price+",");
			strSql.Append("special="+model.special+",");
			strSql.Append("brand="+model.brand+",");
			strSql.Append("surface="+model.surface+",");
			strSql.Append("express=" + model.express + ",");
			strSql.Append("ems=" + model.ems + ",");
			strSql.Append("assume="+model.assume+",");
			strSql.Append("pym='"+SafeSql(model.pym)+"',");
            strSql.Append("points_card=" + model.points_card + ",");
            strSql.Append("points_tour=" + model.points_tour + ",");
            strSql.Append("hits=" + model.hits + ",");
            strSql.Append("weight=" + model.weight + ",");
            strSql.Append("classid=" + model.classid + ",");
            strSql.Append("isbest=" + model.isbest + ",");
            strSql.Append("sort=" + model.sort + "");
			strSql.Append(" where goods_id="+model.goods_id+" ");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update2(int a,int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update L_GOODS set ");
            // Sets only isbest; for example Update2(1, 7) sends update L_GOODS set isbest=1 where
            // goods_id=7 .
            strSql.Append("isbest=" + a + "");
            strSql.Append(" where goods_id=" + id + " ");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update3(int a, int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update L_GOODS set ");
            // Sets only status, in the same shape as Update2; Update3(0, 7) sets status to 0 on
            // goods 7.
            strSql.Append("status=" + a + "");
            strSql.Append(" where goods_id=" + id + " ");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int goods_id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete L_GOODS ");
			// Deletes every row with this goods_id; an unknown id deletes nothing.
			strSql.Append(" where goods_id="+goods_id+" ");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public ObneLin.CMS.Model.mt_goods GetModel(int goods_id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1  ");
			strSql.Append(" goods_id,com_id,goods_type,order_data_begin,order_data_end,goods_name,normal_price,vip_price,child_price,oper_id,oper_data,status,book,balance_type,balance_price,special,brand,surface,express,ems,assume,pym,points_card,points_tour,hits,weight,classid,isbest,sort ");
			strSql.Append(" from L_GOODS ");
			strSql.Append(" where goods_id="+goods_id+" ");

            // The model is created before the query but returned only when a row is found;
            // otherwise the method returns null.
            ObneLin.CMS.Model.mt_goods model = new ObneLin.CMS.Model.mt_goods();
            DataSet ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
			if(ds.Tables[0].Rows.Count>0)
			{
				// A NULL column turns into "" through ToString, so each typed field is parsed only
				// when a value is present and otherwise keeps the model's default.
				if(ds.Tables[0].Rows[0]["goods_id"].ToString()!="")
				{
					model.goods_id=int.Parse(ds.Tables[0].Rows[0]["goods_id"].ToString());
				}
				model.com_id=ds.Tables[0].Rows[0]["com_id"].ToString();
				if(ds.Tables[0].Rows[0]["goods_type"].ToString()!="")
				{
					model.goods_type=int.Parse(ds.Tables[0].Rows[0]["goods_type"].ToString());
				}
				if(ds.Tables[0].Rows[0]["order_data_begin"].ToString()!="")
				{
					// DateTime.Parse reads the DataRow value's text form with the current culture,
					// the same culture that produced it, so the round trip stays consistent within
					// one process.
					model.order_data_begin=DateTime.Parse(ds.Tables[0].Rows[0]["order_data_begin"].ToString());
				}
				if(ds.Tables[0].Rows[0]["order_data_end"].ToString()!="")
				{
					model.order_data_end=DateTime.Parse(ds.Tables[0].Rows[0]["order_data_end"].ToString());
				}
				model.goods_name=ds.Tables[0].Rows[0]["goods_name"].ToString();
				if(ds.Tables[0].Rows[0]["normal_price"].ToString()!="")
				{
					model.normal_price=decimal.Parse(ds.Tables[0].Rows[0]["normal_price"].ToString());
				}
				if(ds.Tables[0].Rows[0]["vip_price"].ToString()!="")
				{
					model.vip_price=decimal.Parse(ds.Tables[0].Rows[0]["vip_price"].ToString());
				}
				if(ds.Tables[0].Rows[0]["child_price"].ToString()!="")
				{
					model.child_price=decimal.Parse(ds.Tables[0].Rows[0]["child_price"].ToString());
				}
				model.oper_id=ds.Tables[0].Rows[0]["oper_id"].ToString();
				if(ds.Tables[0].Rows[0]["oper_data"].ToString()!="")
				{
					model.oper_data=DateTime.Parse(ds.Tables[0].Rows[0]["oper_data"].ToString());
				}
				if(ds.Tables[0].Rows[0]["status"].ToString()!="")
				{
					model.status=int.Parse(ds.Tables[0].Rows[0]["status"].ToString());
				}
				if(ds.Tables[0].Rows[0]["book"].ToString()!="")
				{
					model.book=int.Parse(ds.Tables[0].Rows[0]["book"].ToString());
				}
				if(ds.Tables[0].Rows[0]["balance_type"].ToString()!="")
				{
					model.balance_type=int.Parse(ds.Tables[0].Rows[0]["balance_type"].ToString());
				}
				if(ds.Tables[0].Rows[0]["balance_price"].ToString()!="")
				{
					model.balance_price=decimal.Parse(ds.Tables[0].Rows[0]["balance_price"].ToString());
				}
				if(ds.Tables[0].Rows[0]["special"].ToString()!="")
				{
					model.special=int.Parse(ds.Tables[0].Rows[0]["special"].ToString());
				}
				if(ds.Tables[0].Rows[0]["brand"].ToString()!="")
				{
					model.brand=int.Parse(ds.Tables[0].Rows[0]["brand"].ToString());
				}
				if(ds.Tables[0].Rows[0]["surface"].ToString()!="")
				{
					model.surface=decimal.Parse(ds.Tables[0].Rows[0]["surface"].ToString());
				}
                if (ds.Tables[0].Rows[0]["express"].ToString() != "")
                {
                    model.express = decimal.Parse(ds.Tables[0].Rows[0]["express"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ems"].ToString() != "")
                {
                    model.ems = decimal.Parse(ds.Tables[0].Rows[0]["ems"].ToString());
                }
                if (ds.Tables[0].Rows[0]["assume"].ToString() != "")
				{
					model.assume=int.Parse(ds.Tables[0].Rows[0]["assume"].ToString());
				}
				// Text columns are copied unchecked, so NULL pym becomes "" rather than null.
				model.pym=ds.Tables[0].Rows[0]["pym"].ToString();
                if (ds.Tables[0].Rows[0]["points_card"].ToString() != "")
                {
                    model.points_card = decimal.Parse(ds.Tables[0].Rows[0]["points_card"].ToString());
                }
                if (ds.Tables[0].Rows[0]["points_tour"].ToString() != "")
                {
                    model.points_tour = decimal.Parse(ds.Tables[0].Rows[0]["points_tour"].ToString());
                }
                if (ds.Tables[0].Rows[0]["hits"].ToString() != "")
                {
                    model.hits = int.Parse(ds.Tables[0].Rows[0]["hits"].ToString());
                }
                if (ds.Tables[0].Rows[0]["weight"].ToString() != "")
                {
                    model.weight = int.Parse(ds.Tables[0].Rows[0]["weight"].ToString());
                }
                if (ds.Tables[0].Rows[0]["classid"].ToString() != "")
                {
                    model.classid = int.Parse(ds.Tables[0].Rows[0]["classid"].ToString());
                }
                if (ds.Tables[0].Rows[0]["isbest"].ToString() != "")
                {
                    model.isbest = int.Parse(ds.Tables[0].Rows[0]["isbest"].ToString());
                }
                if (ds.Tables[0].Rows[0]["sort"].ToString() != "")
                {
                    model.sort = int.Parse(ds.Tables[0].Rows[0]["sort"].ToString());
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
            strSql.Append(" FROM L_GOODS ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
		}
        //获取产品列表
        public DataSet GetListOrderBy(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Returns at most the ten rows of v_mobile with the highest hits that match the
            // filter; the where clause is placed before order by, so strWhere must not contain its
            // own ordering.
            strSql.Append("select top 10 *");
            strSql.Append(" FROM v_mobile ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by hits desc");
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetListByN(string strWhere,int n)
        {
            StringBuilder strSql = new StringBuilder();
            // n is spliced into top, so n=5 returns at most five rows and n=0 returns none; the
            // column list, including good_class, comes from v_GOOD rather than L_GOODS.
            strSql.Append("select top " + n + " goods_id,com_id,good_class,goods_name,normal_price,vip_price,child_price,status,book,balance_type,balance_price,special,brand,assume,surface,express,ems,pym");
            strSql.Append(" FROM v_GOOD ");
            if (strWhere.Trim() != "")
            {
                // As in GetList, a blank strWhere returns the unfiltered view, while a null one
                // throws on Trim.
                strSql.Append(" where " + strWhere);
            }
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }
        /// <summary>
        /// 由商品ID得到商家所在城市代码及地址
        /// </summary>
        public DataSet GetContyByID(int id)
        {
            StringBuilder strSql = new StringBuilder();
            // Joins the goods row to its seller by matching l_goods.com_id to l_user.username and
            // returns that user's contycode and address; an id with no goods row or no matching
            // user yields an empty table.
            strSql.Append("select l_user.contycode,l_user.address from l_goods,l_user where l_goods.com_id=l_user.username and l_goods.goods_id =" + id);
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }
		/// <summary>
		/// 执行SQL返回DataSet
		/// </summary>
		public DataSet GetSql(string strSql)
		{            
            // Runs the given text as is, so the caller builds the whole statement and any quoting
            // it needs.
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql);
		}
        /// <summary>
        /// 更新点击次数
        /// </summary>
        /// <param name="goods_id"></param>
        public void UpdateHits(int goods_id)
        {
            StringBuilder strSql = new StringBuilder();
            // The increment happens inside one update on the server, so a row with hits 9 ends at
            // 10 without a separate read; a NULL hits stays NULL because NULL+1 is NULL.
            strSql.Append("update l_goods set hits=hits+1 where goods_id=" + goods_id);
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
        }
        /// <summary>
        /// 更新商品的book值
        /// </summary>
        /// <param name="goods_id"></param>
        public void UpdateBook(string goods_id, int book)
        {
            StringBuilder strSql = new StringBuilder();
            // Unlike the other methods, goods_id arrives as a string here, so it is quote-doubled
            // and wrapped in quotes; book is an int and is appended unquoted.
            strSql.Append("update l_goods set book=" + book + " where goods_id='" + SafeSql(goods_id) + "'");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
        }
		#endregion  BasicMethod
	}
}
