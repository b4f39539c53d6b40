/*
 * Stores and queries shopping-cart lines: writes go to T_OrderCart for the mt_OrderCart model,
 * while most reads come from v_OrderCart, which also supplies goods columns such as GoodsName,
 * GoodsPrice and Weight that Add never writes. Lines are selected by user, by shop and by a
 * comma-separated list of cart IDs, which ToIdList reduces to numeric IDs before it is placed
 * inside an IN clause. Besides plain rows, the class returns a user's set of shops, price totals
 * and per-shop weight totals, and deletes a user's whole cart or chosen lines. User, shop and
 * goods IDs are strings bound through MakeParam, while numeric fields are written into the SQL
 * text.
 */
using System; 
using System.Data; 
using System.Text; 
using System.Data.SqlClient; 
using ObneLin.CMS.IDbTask;
using ObneLin.CMS.Model;
using ObneLin.CMS.Config;
using ObneLin.CMS.Config.Enum;

namespace ObneLin.CMS.SqlServerTask
{
	/// <summary>
	/// 数据访问类:dbt_OrderCart
	/// </summary>
    public class dbt_OrderCart
    {
        /// <summary>
        /// Named log4net logger used only by DeleteByUserId with a cart list, which logs the DELETE
        /// text before running it.
        /// </summary>
        log4net.ILog logger = log4net.LogManager.GetLogger("hdsinfo");

        //连接串
        public static readonly string sqlConnectionString = System.Configuration.ConfigurationManager.AppSettings["SQLConnString"];
        public dbt_OrderCart()
		{}

        private static SqlParameter MakeParam(string name, string value)
        {
            // Wraps a string in a named SqlParameter, replacing null with an empty string.
            return new SqlParameter(name, value ?? "");
        }

        /// <summary>
        /// 购物车ID集，只保留数字ID
        /// </summary>
        private static string ToIdList(string a_strCartId)
        {
            // Splits the cart IDs on commas, trims spaces and single quotes from each token and
            // keeps only tokens that int.TryParse accepts, rejoined with commas; e.g. "'12',
            // 7,abc,99999999999" becomes "12,7" because abc and the out-of-range number fail to
            // parse. Null input or input with no numeric token yields an empty string, so callers
            // placing the result inside IN (...) need at least one valid ID.
            StringBuilder ids = new StringBuilder();
            if (a_strCartId != null)
            {
                foreach (string item in a_strCartId.Split(','))
                {
                    int id;
                    if (int.TryParse(item.Trim().Trim('\''), out id))
                    {
                        // The separator is added only once an ID is already present, so the result
                        // never starts or ends with a comma.
                        if (ids.Length > 0)
                        {
                            ids.Append(",");
                        }
                        ids.Append(id);
                    }
                }
            }
            return ids.ToString();
        }

		#region  BasicMethod
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(ObneLin.CMS.Model.mt_OrderCart model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into T_OrderCart(");
            strSql.Append("ShopId,UserId,GoodsId,GoodsProperty,BuyNumber,CreateDate");
			strSql.Append(")");
			strSql.Append(" values (");
            strSql.Append("@ShopId,");
            strSql.Append("@UserId,");
            strSql.Append("@GoodsId,");
			strSql.Append("@GoodsProperty,");
			// BuyNumber is written as a literal number; the other values, CreateDate included, are
			// bound as string parameters.
			strSql.Append( model.BuyNumber + ",");
			strSql.Append("@CreateDate");
			strSql.Append(")");
            // The second statement in the batch returns the identity of the inserted cart line.
            strSql.Append(";select @@IDENTITY");
            object obj = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString(),
                MakeParam("@ShopId", model.ShopId),
                MakeParam("@UserId", model.UserId),
                MakeParam("@GoodsId", model.GoodsId),
                MakeParam("@GoodsProperty", model.GoodsProperty),
                MakeParam("@CreateDate", model.CreateDate));
            // Returns 1 when ExecuteScalar yields null; otherwise the identity converted to int.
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
		public void Update(ObneLin.CMS.Model.mt_OrderCart model)
		{
			StringBuilder strSql=new StringBuilder();
            strSql.Append("update T_OrderCart set ");
            strSql.Append("ShopId=@ShopId,");
            strSql.Append("UserId=@UserId,");
			strSql.Append("GoodsId=@GoodsId,");
			strSql.Append("GoodsProperty=@GoodsProperty,");
			strSql.Append("BuyNumber="+model.BuyNumber+",");
			strSql.Append("CreateDate=@CreateDate");
			// Every listed column is overwritten from the model, and the row is chosen by
			// model.ID; with no match nothing changes.
			strSql.Append(" where ID="+ model.ID+" ");
			SqlHelper.ExecuteNonQuery(sqlConnectionString,CommandType.Text,strSql.ToString(),
                MakeParam("@ShopId", model.ShopId),
                MakeParam("@UserId", model.UserId),
                MakeParam("@GoodsId", model.GoodsId),
                MakeParam("@GoodsProperty", model.GoodsProperty),
                MakeParam("@CreateDate", model.CreateDate));
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete T_OrderCart ");
			// Removes one cart line by its own ID; DeleteByUserId removes lines by owner instead.
			strSql.Append(" where ID="+ID+" ");
			SqlHelper.ExecuteNonQuery(sqlConnectionString,CommandType.Text,strSql.ToString());
		}


		/// <summary>
		/// 得到一个对象实体
        /// 根据自其ID
		/// </summary>
		public ObneLin.CMS.Model.mt_OrderCart GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select   ");
            strSql.Append(" ID,ShopId,UserId,GoodsId,GoodsProperty,BuyNumber,CreateDate ");
			strSql.Append(" from T_OrderCart ");
            strSql.Append(" where ID=" + ID + " ");
			ObneLin.CMS.Model.mt_OrderCart model=new ObneLin.CMS.Model.mt_OrderCart();
			DataSet ds=SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
			// Returns null when no row has this ID; otherwise only the first row is mapped.
			if(ds.Tables[0].Rows.Count>0)
			{
                if (ds.Tables[0].Rows[0]["ID"].ToString() != "")
                {
                    model.ID = int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
                }
                model.ShopId = ds.Tables[0].Rows[0]["ShopId"].ToString();
                model.UserId = ds.Tables[0].Rows[0]["UserId"].ToString();
				model.GoodsId=ds.Tables[0].Rows[0]["GoodsId"].ToString();
				model.GoodsProperty=ds.Tables[0].Rows[0]["GoodsProperty"].ToString();
				// BuyNumber is parsed only when not NULL, so a NULL keeps the model default, while
				// the string fields receive "" for NULL.
				if(ds.Tables[0].Rows[0]["BuyNumber"].ToString()!="")
				{
					model.BuyNumber=int.Parse(ds.Tables[0].Rows[0]["BuyNumber"].ToString());
				}
				model.CreateDate=ds.Tables[0].Rows[0]["CreateDate"].ToString();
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
			// Unlike the other readers, this select also returns the special column; strWhere is
			// appended verbatim after WHERE and must not be null.
			strSql.Append("select ID,ShopId,UserId,GoodsId,GoodsName,GoodsSn,GoodsNumber,MarketPrice,GoodsPrice,GoodsProperty,BuyNumber,Weight,special");
			strSql.Append(" FROM v_OrderCart ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text,strSql.ToString());
        }

        /// <summary>
        /// 根据用户ID得到订单购物车信息
        /// </summary>
        /// <param name="a_strUserId">用户ID</param>
        /// <returns>订单购物车信息</returns>
        public DataSet GetOrderCartByUserId(string a_strUserId, string a_strShopId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,ShopId,UserId,GoodsId,GoodsName,GoodsSn,GoodsNumber,MarketPrice,GoodsPrice,GoodsProperty,BuyNumber,Weight");
            strSql.Append(" FROM v_OrderCart ");


            // Returns the user's cart lines for one shop only.
            strSql.Append(" where UserId=@UserId and ShopId=@ShopId");


            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString(),
                MakeParam("@UserId", a_strUserId),
                MakeParam("@ShopId", a_strShopId));
        }

        /// <summary>
        /// 根据用户ID得到订单购物车信息
        /// </summary>
        /// <param name="a_strUserId">用户ID</param>
        /// <returns>订单购物车信息</returns>
        public DataSet GetOrderCartByUserId(string a_strUserId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,ShopId,UserId,GoodsId,GoodsName,GoodsSn,GoodsNumber,MarketPrice,GoodsPrice,GoodsProperty,BuyNumber,Weight");
            strSql.Append(" FROM v_OrderCart ");


            // Returns all of the user's cart lines across every shop.
            strSql.Append(" where UserId=@UserId");


            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString(),
                MakeParam("@UserId", a_strUserId));
        }

        /// <summary>
        ///  根据购物车ID用户得到订单购物车信息
        /// </summary>
        /// <param name="a_strUserId">用户ID</param>
        /// <param name="a_strCartId">购物车ID集</param>
        /// <returns>订单购物车信息</returns>
        public DataSet GetOrderCartByCartId(string a_strUserId, string a_strCartId, string strShopId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,ShopId,UserId,GoodsId,GoodsName,GoodsSn,GoodsNumber,MarketPrice,GoodsPrice,GoodsProperty,BuyNumber,Weight");
            strSql.Append(" FROM v_OrderCart ");


            // A line is returned only if its ID is listed and it also belongs to this user and
            // this shop, so listed IDs from another user's cart do not match.
            strSql.Append(" where UserId=@UserId and ID in (" + ToIdList(a_strCartId) + ") and ShopId=@ShopId");
            strSql.Append(" order by ShopId");

            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString(),
                MakeParam("@UserId", a_strUserId),
                MakeParam("@ShopId", strShopId));
        }

        /// <summary>
        ///  根据购物车ID用户得到订单购物车信息
        /// </summary>
        /// <param name="a_strUserId">用户ID</param>
        /// <param name="a_strCartId">购物车ID集</param>
        /// <returns>订单购物车信息</returns>
        public DataSet GetOrderCartPriceByCartId(string a_strUserId, string a_strCartId, string strShopId)
        {
            StringBuilder strSql = new StringBuilder();
            // Totals price times quantity over the selected lines into one Price value; e.g. a
            // line at 10.5 x 2 and one at 3 x 1 give 24. When no line matches, SUM gives NULL in
            // the single result row.
            strSql.Append("select SUM(GoodsPrice*BuyNumber)as Price");
            strSql.Append(" FROM v_OrderCart ");


            strSql.Append(" where UserId=@UserId and ID in (" + ToIdList(a_strCartId) + ") and ShopId=@ShopId");


            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString(),
                MakeParam("@UserId", a_strUserId),
                MakeParam("@ShopId", strShopId));
        }
        /// <summary>
        /// 根据购物车ID用户得到订单购物车信息
        /// </summary>
        /// <param name="a_strUserId">用户ID</param>
        /// <param name="a_strCartId">购物车ID集</param>
        /// <returns>订单购物车信息</returns>
        public DataSet GetOrderCartByCartId(string a_strUserId, string a_strCartId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,ShopId,UserId,GoodsId,GoodsName,GoodsSn,GoodsNumber,MarketPrice,GoodsPrice,GoodsProperty,BuyNumber,Weight");
            strSql.Append(" FROM v_OrderCart ");


            // Same selection without the shop filter; ordering by ShopId keeps each shop's lines
            // together in the result.
            strSql.Append(" where UserId=@UserId and ID in (" + ToIdList(a_strCartId) + ")");
            strSql.Append(" order by ShopId");

            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString(),
                MakeParam("@UserId", a_strUserId));
        }

        /// <summary>
        /// 根据用户ID得到店铺集
        /// </summary>
        /// <param name="a_strUserId">用户ID</param>
        /// <returns>店铺ID集</returns>
        public DataSet GetShopIdtByUserId(string a_strUserId)
        {
            StringBuilder strSql = new StringBuilder();
            // DISTINCT gives one row per shop that has any line in the user's cart.
            strSql.Append("select distinct ShopId");
            strSql.Append(" FROM v_OrderCart ");


            strSql.Append(" where UserId=@UserId");


            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString(),
                MakeParam("@UserId", a_strUserId));
        }

        /// <summary>
        /// 根据购物车ID用户得到店铺集
        /// </summary>
        /// <param name="a_strUserId">用户ID</param>
        /// <param name="a_strCartId">购物车ID集</param>
        /// <returns>店铺ID集</returns>
        public DataSet GetShopIdtByUserId(string a_strUserId, string a_strCartId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select distinct ShopId");
            strSql.Append(" FROM v_OrderCart ");


            // Limits the shop set to shops that own at least one of the listed lines of this user.
            strSql.Append(" where UserId=@UserId and ID in (" + ToIdList(a_strCartId) + ")");


            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString(),
                MakeParam("@UserId", a_strUserId));
        }


        /// <summary>
        /// 判断指定商品在购物车中是否存在
        /// </summary>
        /// <param name="a_strUserId">用户ID</param>
        /// <param name="a_strGoodsId">商品ID</param>
        /// <returns>是否存在</returns>
        public bool Exist(string a_strUserId, string a_strGoodsId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,ShopId,UserId,GoodsId,GoodsName,GoodsSn,GoodsNumber,MarketPrice,GoodsPrice,GoodsProperty,BuyNumber,Weight");
            strSql.Append(" FROM v_OrderCart ");


            // Matches on user and goods only, so a line for the same goods with any GoodsProperty
            // or in any shop counts as existing.
            strSql.Append(" where UserId=@UserId and GoodsId=@GoodsId");

            DataSet ds = new DataSet();
            ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString(),
                MakeParam("@UserId", a_strUserId),
                MakeParam("@GoodsId", a_strGoodsId));

            // True when at least one row matched.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 根据用户Id,删除购物车
        /// </summary>
        /// <param name="a_strUserId">用户Id</param>
        public void DeleteByUserId(string a_strUserId)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete T_OrderCart ");
            // Deletes every cart line of the user in all shops.
            strSql.Append(" where UserId=@UserId");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(),
                MakeParam("@UserId", a_strUserId));
        }

        /// <summary>
        /// 根据用户Id,购物车ID组合，删除购物车
        /// </summary>
        /// <param name="a_strUserId">用户Id</param>
        /// <param name="a_strCartId">购物车ID集</param>
        public void DeleteByUserId(string a_strUserId, string a_strCartId)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete T_OrderCart ");
            // Only lines that are both listed and owned by this user are deleted; the ID list must
            // contain at least one numeric ID.
            strSql.Append(" where UserId=@UserId and ID in (" + ToIdList(a_strCartId) + ")");
            // The logged text contains the numeric ID list but only the @UserId placeholder, not
            // the user's value.
            logger.Info("清空购物车根据用户ID" + strSql.ToString());
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(),
                MakeParam("@UserId", a_strUserId));
        }

        /// <summary>
        /// 根据购物车ID用户得到货品总重量
        /// </summary>
        /// <param name="a_strUserId">用户ID</param>
        /// <param name="a_strCartId">购物车ID集</param>
        /// <returns>总重量</returns>
        public DataSet GetWeighttByUserId(string a_strUserId, string a_strCartId)
        {
            StringBuilder strSql = new StringBuilder();
            // Produces one row per shop with the summed weight of its selected lines; e.g. lines
            // at 0.5 x 4 and 1.2 x 1 in one shop give Weight 3.2 for that ShopId.
            strSql.Append("select SUM(Weight*BuyNumber)as Weight, ShopId");
            strSql.Append(" FROM v_OrderCart ");
            strSql.Append(" where UserId=@UserId and ID in (" + ToIdList(a_strCartId) + ")");
            strSql.Append(" Group by ShopId");

            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString(),
                MakeParam("@UserId", a_strUserId));
        }

        /// <summary>
        /// 根据购物车ID用户和邮费配送方式得到货品总重量
        /// </summary>
        /// <param name="a_strUserId">用户ID</param>
        /// <param name="a_strCartId">购物车ID集</param>
        /// <returns>总重量</returns>
        public DataSet GetWeighttByPayShipFee(string a_strUserId, string a_strCartId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select SUM(Weight*BuyNumber)as Weight, c.ShopId");
            // The join to t_Goods on goodsid brings in the Assume column that the filter below
            // tests.
            strSql.Append(" FROM v_OrderCart c inner join t_Goods g on c.goodsid=g.goodsid");
            // The enum member EnumGoods.cariage_type.买家承担运费 is cast to int and written into the
            // text, so only goods whose Assume holds that value are weighed; a shop with no such
            // goods among the listed lines gets no row.
            strSql.Append(" where c.UserId=@UserId and c.ID in (" + ToIdList(a_strCartId) + ") and g.Assume=" + (int)EnumGoods.cariage_type.买家承担运费 + "");
            strSql.Append(" Group by c.ShopId");

            DataSet ds;
            ds = new DataSet();
            ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString(),
                MakeParam("@UserId", a_strUserId));
            return ds;
        }
		#endregion  BasicMethod
	}
}
