/*
 * Reads and writes order line items in the T_OrderGoods table through SqlHelper, using the
 * connection string held in the static field. Each method builds its SQL in a StringBuilder. Text
 * columns are bound as SqlParameters, with null replaced by an empty string, while numeric columns
 * and ActId are written straight into the statement text. The two Add overloads differ only in
 * whether they open their own connection or run inside a caller's SqlTransaction. GetModel maps
 * one row back to an mt_OrderGoods, and the other queries return DataSets for the caller to read.
 */
using System;
using System.Text;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using ObneLin.CMS.Model;

namespace ObneLin.CMS.SqlServerTask
{
	/// <summary>
	/// dbt_OrderGoods
	/// </summary>
    public class dbt_OrderGoods
	{ 
        /// <summary>
        /// Read from the appSettings key SQLConnString when the type is first used, and shared by
        /// every method in this class except the transactional Add; it is null if the key is
        /// missing.
        /// </summary>
        public static readonly string sqlConnectionString = System.Configuration.ConfigurationManager.AppSettings["SQLConnString"];
		public dbt_OrderGoods()
		{}
		#region  Method

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(ObneLin.CMS.Model.mt_OrderGoods model)
		{
			// The trailing select @@IDENTITY makes ExecuteScalar return the identity value
			// generated for the new row, so one round trip both inserts and reports the new ID.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_OrderGoods(");
			strSql.Append("OrderId,ShopId,GoodsId,GoodsName,GoodSn,GoodsNumber,MarketPrice,GoodsPrice,GoodsProperty,BuyNumber,Weight,ActId,ActDesc");
			strSql.Append(")");
			strSql.Append(" values (");
            strSql.Append("@OrderId,");
            strSql.Append("@ShopId,");
            strSql.Append("@GoodsId,");
            strSql.Append("@GoodsName,");
            strSql.Append("@GoodSn,");
			// Numeric values go into the VALUES list through their default ToString, so
			// GoodsNumber 3 and MarketPrice 12.50 append 3,12.50, to the statement.
			strSql.Append(model.GoodsNumber+",");
			strSql.Append(model.MarketPrice+",");
			strSql.Append(model.GoodsPrice+",");
            strSql.Append("@GoodsProperty,");
			strSql.Append(model.BuyNumber+",");
			strSql.Append(model.Weight+",");
			// ActId is wrapped in quotes as a literal, so ActId 5 becomes '5', in the statement.
			strSql.Append("'"+model.ActId+"',");
            strSql.Append("@ActDesc");
			strSql.Append(")");
			strSql.Append(";select @@IDENTITY");
            // Only the seven text columns are bound; ?? stores an empty string rather than NULL
            // whenever a model property is null.
            SqlParameter[] parameters = {
                new SqlParameter("@OrderId", model.OrderId ?? ""),
                new SqlParameter("@ShopId", model.ShopId ?? ""),
                new SqlParameter("@GoodsId", model.GoodsId ?? ""),
                new SqlParameter("@GoodsName", model.GoodsName ?? ""),
                new SqlParameter("@GoodSn", model.GoodSn ?? ""),
                new SqlParameter("@GoodsProperty", model.GoodsProperty ?? ""),
                new SqlParameter("@ActDesc", model.ActDesc ?? "")
            };
            object obj = SqlHelper.ExecuteScalar(dbt_OrderGoods.sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
			// A null scalar result yields 1 instead of an identity; otherwise the value from
			// @@IDENTITY is converted to int and returned as the new row's ID.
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
        /// 增加一条数据
        /// </summary>
        public int Add(ObneLin.CMS.Model.mt_OrderGoods model,SqlTransaction st)
        {
            // Builds exactly the same statement and parameters as the other Add overload, but
            // executes on the caller's transaction, so the insert commits or rolls back together
            // with the caller's other work, and the caller owns the connection and the
            // transaction's lifetime.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into T_OrderGoods(");
            strSql.Append("OrderId,ShopId,GoodsId,GoodsName,GoodSn,GoodsNumber,MarketPrice,GoodsPrice,GoodsProperty,BuyNumber,Weight,ActId,ActDesc");
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append("@OrderId,");
            strSql.Append("@ShopId,");
            strSql.Append("@GoodsId,");
            strSql.Append("@GoodsName,");
            strSql.Append("@GoodSn,");
            strSql.Append(model.GoodsNumber + ",");
            strSql.Append(model.MarketPrice + ",");
            strSql.Append(model.GoodsPrice + ",");
            strSql.Append("@GoodsProperty,");
            strSql.Append(model.BuyNumber + ",");
            strSql.Append(model.Weight + ",");
            strSql.Append("'" + model.ActId + "',");
            strSql.Append("@ActDesc");
            strSql.Append(")");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
                new SqlParameter("@OrderId", model.OrderId ?? ""),
                new SqlParameter("@ShopId", model.ShopId ?? ""),
                new SqlParameter("@GoodsId", model.GoodsId ?? ""),
                new SqlParameter("@GoodsName", model.GoodsName ?? ""),
                new SqlParameter("@GoodSn", model.GoodSn ?? ""),
                new SqlParameter("@GoodsProperty", model.GoodsProperty ?? ""),
                new SqlParameter("@ActDesc", model.ActDesc ?? "")
            };
            object obj = SqlHelper.ExecuteScalar(st, CommandType.Text, strSql.ToString(), parameters);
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
		public void Update(ObneLin.CMS.Model.mt_OrderGoods model)
		{
			// Overwrites every column except ID on the row whose ID equals model.ID; the
			// affected-row count is ignored, so an unknown ID changes nothing and raises no error.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_OrderGoods set ");
            strSql.Append("OrderId=@OrderId,");
            strSql.Append("ShopId=@ShopId,");
            strSql.Append("GoodsId=@GoodsId,");
            strSql.Append("GoodsName=@GoodsName,");
            strSql.Append("GoodSn=@GoodSn,");
			strSql.Append("GoodsNumber="+model.GoodsNumber+",");
			strSql.Append("MarketPrice="+model.MarketPrice+",");
			strSql.Append("GoodsPrice="+model.GoodsPrice+",");
            strSql.Append("GoodsProperty=@GoodsProperty,");
			strSql.Append("BuyNumber="+model.BuyNumber+",");
			strSql.Append("Weight="+model.Weight+",");
			strSql.Append("ActId='"+model.ActId+"',");
            strSql.Append("ActDesc=@ActDesc");
			strSql.Append(" where ID="+model.ID+" ");
            SqlParameter[] parameters = {
                new SqlParameter("@OrderId", model.OrderId ?? ""),
                new SqlParameter("@ShopId", model.ShopId ?? ""),
                new SqlParameter("@GoodsId", model.GoodsId ?? ""),
                new SqlParameter("@GoodsName", model.GoodsName ?? ""),
                new SqlParameter("@GoodSn", model.GoodSn ?? ""),
                new SqlParameter("@GoodsProperty", model.GoodsProperty ?? ""),
                new SqlParameter("@ActDesc", model.ActDesc ?? "")
            };
            SqlHelper.ExecuteNonQuery(dbt_OrderGoods.sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
			
			// Removes the row whose ID matches; a missing ID deletes nothing and raises no error.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete T_OrderGoods ");
			strSql.Append(" where ID="+ID+" ");
            SqlHelper.ExecuteNonQuery(dbt_OrderGoods.sqlConnectionString, CommandType.Text, strSql.ToString());
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public ObneLin.CMS.Model.mt_OrderGoods GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select   ");
            strSql.Append(" ID,OrderId,ShopId,GoodsId,GoodsName,GoodSn,GoodsNumber,MarketPrice,GoodsPrice,GoodsProperty,BuyNumber,Weight,ActId,ActDesc ");
			strSql.Append(" from T_OrderGoods ");
			strSql.Append(" where ID="+ID+" ");
			ObneLin.CMS.Model.mt_OrderGoods model=new ObneLin.CMS.Model.mt_OrderGoods();
            // No parameters are needed because ID is an int written directly into the WHERE
            // clause.
            DataSet ds = SqlHelper.ExecuteDataset(dbt_OrderGoods.sqlConnectionString, CommandType.Text, strSql.ToString());
			// No matching row returns null; otherwise only the first row is mapped into the new
			// model.
			if(ds.Tables[0].Rows.Count>0)
			{
                // DBNull.ToString() gives an empty string, so each numeric field is parsed only
                // when non-empty and keeps the model's default when the column is NULL, while text
                // columns simply receive the empty string.
                if (ds.Tables[0].Rows[0]["ID"].ToString() != "")
				{
					model.ID=int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
				}
                model.OrderId = ds.Tables[0].Rows[0]["OrderId"].ToString();
                model.ShopId = ds.Tables[0].Rows[0]["ShopId"].ToString();
                model.GoodsId = ds.Tables[0].Rows[0]["GoodsId"].ToString();
                model.GoodsName = ds.Tables[0].Rows[0]["GoodsName"].ToString();
                model.GoodSn = ds.Tables[0].Rows[0]["GoodSn"].ToString();
				if(ds.Tables[0].Rows[0]["GoodsNumber"].ToString()!="")
				{
					model.GoodsNumber=int.Parse(ds.Tables[0].Rows[0]["GoodsNumber"].ToString());
				}
				if(ds.Tables[0].Rows[0]["MarketPrice"].ToString()!="")
				{
					model.MarketPrice=decimal.Parse(ds.Tables[0].Rows[0]["MarketPrice"].ToString());
				}
				if(ds.Tables[0].Rows[0]["GoodsPrice"].ToString()!="")
				{
					model.GoodsPrice=decimal.Parse(ds.Tables[0].Rows[0]["GoodsPrice"].ToString());
				}
                model.GoodsProperty = ds.Tables[0].Rows[0]["GoodsProperty"].ToString();
				if(ds.Tables[0].Rows[0]["BuyNumber"].ToString()!="")
				{
					model.BuyNumber=int.Parse(ds.Tables[0].Rows[0]["BuyNumber"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Weight"].ToString()!="")
				{
					model.Weight=decimal.Parse(ds.Tables[0].Rows[0]["Weight"].ToString());
				}
				if(ds.Tables[0].Rows[0]["ActId"].ToString()!="")
				{
					model.ActId=int.Parse(ds.Tables[0].Rows[0]["ActId"].ToString());
				}
                model.ActDesc = ds.Tables[0].Rows[0]["ActDesc"].ToString();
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
			// strWhere is appended verbatim after WHERE, so it must be a complete SQL condition;
			// an empty or whitespace-only string returns every row, and a null string throws on
			// Trim.
			StringBuilder strSql=new StringBuilder();
            strSql.Append("select ID,OrderId,ShopId,GoodsId,GoodsName,GoodSn,GoodsNumber,MarketPrice,GoodsPrice,GoodsProperty,BuyNumber,Weight,ActId,ActDesc ");
			strSql.Append(" FROM T_OrderGoods ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
            return SqlHelper.ExecuteDataset(dbt_OrderGoods.sqlConnectionString, CommandType.Text, strSql.ToString());
		}
        /// <summary>
        /// 获取某订单重量
        /// </summary>
        public DataSet GetWeighttByUserId(string a_strOrderId)
        {
            StringBuilder strSql = new StringBuilder();
            // Matches the argument against OrderId, then groups that order's lines by ShopId and
            // sums Weight times BuyNumber per shop; lines of 0.5 with quantity 2 and 1.0 with
            // quantity 1 in the same shop give 2.0 for that shop.
            strSql.Append("select SUM(Weight*BuyNumber)as Weight, ShopId");
            strSql.Append(" FROM T_OrderGoods ");
            strSql.Append(" where OrderId=@OrderId");
            strSql.Append(" Group by ShopId");
            SqlParameter[] parameters = {
                new SqlParameter("@OrderId", a_strOrderId ?? "")
            };
            return SqlHelper.ExecuteDataset(dbt_OrderGoods.sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }

        /// <summary>
        /// 获取某商品成交记录
        /// </summary>
        public DataSet GetTurnover(string a_GoodsId,int n)
        {
            StringBuilder strSql = new StringBuilder();
            // n is written into TOP, so n = 0 returns no rows. The join links user, order and
            // order-goods rows for the goods ID, keeps only orders whose orderstatus is 7, and
            // sorts by pay date, newest first.
            strSql.Append("select top " + n + " ");
            strSql.Append("c.orderid,a.username,c.goodsname,c.goodsprice,c.buynumber,b.paydate from t_user a,t_order b,t_ordergoods c");
            strSql.Append(" where c.goodsid=@GoodsId");
            strSql.Append(" and b.orderstatus=7 and b.orderid=c.orderid and  a.uid=b.customerid order by b.paydate desc");
            SqlParameter[] parameters = {
                new SqlParameter("@GoodsId", a_GoodsId ?? "")
            };
            return SqlHelper.ExecuteDataset(dbt_OrderGoods.sqlConnectionString, CommandType.Text, strSql.ToString(), parameters);
        }

        #endregion  Method
	}
}
