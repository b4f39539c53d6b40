/*
 * Reads and writes shipping-mode rows in T_ShipMode, and works out a freight charge for one mode
 * and route. Each method builds SQL text in a StringBuilder and runs it through SqlHelper against
 * the connection string read from the SQLConnString app setting. Numeric values are written
 * straight into the text, while string fields go in as named parameters made by MakeParameter. The
 * class keeps no instance state, so calls can come in any order. getShip looks up a route price in
 * t_ShipArea first, falls back to the mode's own price, and then appends the computed total as an
 * AllPrice column.
 */
using System;
using System.Configuration;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ObneLin.CMS.Config ;
using ObneLin.CMS.IDbTask;
namespace ObneLin.CMS.SqlServerTask
{
	/// <summary>
	/// 数据访问类:dbt_ShipMode
	/// </summary>
	public class dbt_ShipMode
	{
		public dbt_ShipMode()
		{}
        #region BasicMethod
        /// <summary>
        /// Read once when the type is first used; every method in this class connects with it.
        /// </summary>
        public static readonly string sqlConnectionString = System.Configuration.ConfigurationManager.AppSettings["SQLConnString"];  

        /// <summary>
        /// Turns a null string into an empty one, so a null model field is stored as "" and the
        /// parameter is never left without a value.
        /// </summary>
        private static SqlParameter MakeParameter(string name, string value)
        {
            return new SqlParameter(name, (object)value ?? string.Empty);
        }

		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
			// max over an empty table yields NULL, which the check below turns into 1. With
			// ModeIDs 3 and 7 in the table, the result is 8.
			string sqlString="select max(ModeID)+1 from T_ShipMode";
			object obj=  SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text,sqlString.ToString());
			if (obj == null || obj == DBNull.Value)
			{
				return 1;
			}
			else
			{
				return Convert.ToInt32(obj);
			}
		}
		
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ModeID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from T_ShipMode");
            // ModeID is an int, so its digits are written straight into the statement.
            strSql.Append(" where ModeID=" + ModeID + " ");
			object obj = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text,strSql.ToString());
            int cmdresult;
            // A missing result counts as zero; any nonzero count means the row exists.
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
		/// 增加一条数据
		/// </summary>
		public int Add(ObneLin.CMS.Model.mt_ShipMode model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_ShipMode(");
			// These 20 columns must line up one to one with the 20 values appended below. ModeID
			// is left out because the database generates it and the statement returns it.
			strSql.Append("Name,Weight,AddWeight,Price,AddPrice,Disabled,Gateway,Rate,Type,Protect,Protect_Rate,MinPrice,MaxPrice,SearchLevel,CorpID,Status,UserID,Description,ShipType,IsSystem");
			strSql.Append(")");
			strSql.Append(" values (");
            strSql.Append("@Name,");
            // Numeric fields go in as their text form; only Name, CorpID, UserID and Description
            // are passed as parameters.
            strSql.Append(model.Weight + ",");
            strSql.Append(model.AddWeight + ",");
            strSql.Append(model.Price + ",");
            strSql.Append(model.AddPrice + ",");
            strSql.Append(model.Disabled + ",");
            strSql.Append(model.Gateway + ",");
            strSql.Append(model.Rate + ",");
            strSql.Append(model.Type + ",");
            strSql.Append(model.Protect + ",");
            strSql.Append(model.Protect_Rate + ",");
            strSql.Append(model.MinPrice + ",");
            strSql.Append(model.MaxPrice + ",");
            strSql.Append(model.SearchLevel + ",");
            strSql.Append("@CorpID,");
            strSql.Append(model.Status + ",");
            strSql.Append("@UserID,");
            strSql.Append("@Description,");
            strSql.Append(model.ShipType + ",");
            strSql.Append(model.IsSystem);
			strSql.Append(")");
			// Sends the generated identity back as the scalar result of the same command.
			strSql.Append(";select @@IDENTITY");
            SqlParameter[] p = {
                MakeParameter("@Name", model.Name),
                MakeParameter("@CorpID", model.CorpID),
                MakeParameter("@UserID", model.UserID),
                MakeParameter("@Description", model.Description)
                               };
			object obj=  SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text,strSql.ToString(), p);
			// A null scalar gives 1 rather than an id.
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
		public void Update(ObneLin.CMS.Model.mt_ShipMode model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_ShipMode set ");
			strSql.Append("Name=@Name,");
			strSql.Append("Weight=" + model.Weight + ",");
			strSql.Append("AddWeight=" + model.AddWeight + ",");
			strSql.Append("Price=" + model.Price + ",");
			strSql.Append("AddPrice=" + model.AddPrice + ",");
			strSql.Append("Disabled=" + model.Disabled + ",");
			strSql.Append("Gateway=" + model.Gateway + ",");
			strSql.Append("Rate=" + model.Rate + ",");
			strSql.Append("Type=" + model.Type + ",");
			strSql.Append("Protect=" + model.Protect + ",");
			strSql.Append("Protect_Rate=" + model.Protect_Rate + ",");
			strSql.Append("MinPrice=" + model.MinPrice + ",");
			strSql.Append("MaxPrice=" + model.MaxPrice + ",");
			strSql.Append("SearchLevel=" + model.SearchLevel + ",");
            strSql.Append("CorpID=@CorpID,");
			strSql.Append("Status=" + model.Status + ",");
            strSql.Append("UserID=@UserID,");
            strSql.Append("Description=@Description,");
			strSql.Append("ShipType=" + model.ShipType + ",");
			strSql.Append("IsSystem=" + model.IsSystem);
            // Only the row whose ModeID matches is changed, and every other column is overwritten
            // with the model's values.
            strSql.Append(" where ModeID=" + model.ModeID + " ");
            SqlParameter[] p = {
                MakeParameter("@Name", model.Name),
                MakeParameter("@CorpID", model.CorpID),
                MakeParameter("@UserID", model.UserID),
                MakeParameter("@Description", model.Description)
                               };
			SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text,strSql.ToString(), p);
		}


		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ModeID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// If no row has this ModeID, nothing is deleted and no error is raised.
			strSql.Append("delete T_ShipMode ");
            strSql.Append(" where ModeID=" + ModeID + " ");
			SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text,strSql.ToString());
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public ObneLin.CMS.Model.mt_ShipMode GetModel(int ModeID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 ModeID,Name,Weight,AddWeight,Price,AddPrice,Disabled,Gateway,Rate,Type,Protect,Protect_Rate,MinPrice,MaxPrice,SearchLevel,CorpID,Status,UserID,Description,ShipType,IsSystem from T_ShipMode ");
			strSql.Append(" where ModeID="+ModeID+"");
			DataSet ds=SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text,strSql.ToString());
			// The model is returned only when a row is found; otherwise the method returns null.
			ObneLin.CMS.Model.mt_ShipMode model=new ObneLin.CMS.Model.mt_ShipMode();
			if(ds.Tables[0].Rows.Count>0)
			{
				// A database NULL turns into an empty string, so numeric columns are parsed only
				// when they hold text; otherwise the model's default value stays.
				if(ds.Tables[0].Rows[0]["ModeID"].ToString()!="")
				{
					model.ModeID=int.Parse(ds.Tables[0].Rows[0]["ModeID"].ToString());
				}
				// String columns are copied as they are, so a NULL becomes "".
				model.Name=ds.Tables[0].Rows[0]["Name"].ToString();
				if(ds.Tables[0].Rows[0]["Weight"].ToString()!="")
				{
					model.Weight=int.Parse(ds.Tables[0].Rows[0]["Weight"].ToString());
				}
				if(ds.Tables[0].Rows[0]["AddWeight"].ToString()!="")
				{
					model.AddWeight=int.Parse(ds.Tables[0].Rows[0]["AddWeight"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Price"].ToString()!="")
				{
					model.Price=decimal.Parse(ds.Tables[0].Rows[0]["Price"].ToString());
				}
				if(ds.Tables[0].Rows[0]["AddPrice"].ToString()!="")
				{
					model.AddPrice=decimal.Parse(ds.Tables[0].Rows[0]["AddPrice"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Disabled"].ToString()!="")
				{
					model.Disabled=int.Parse(ds.Tables[0].Rows[0]["Disabled"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Gateway"].ToString()!="")
				{
					model.Gateway=int.Parse(ds.Tables[0].Rows[0]["Gateway"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Rate"].ToString()!="")
				{
					model.Rate=decimal.Parse(ds.Tables[0].Rows[0]["Rate"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Type"].ToString()!="")
				{
					model.Type=int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Protect"].ToString()!="")
				{
					model.Protect=int.Parse(ds.Tables[0].Rows[0]["Protect"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Protect_Rate"].ToString()!="")
				{
					model.Protect_Rate=decimal.Parse(ds.Tables[0].Rows[0]["Protect_Rate"].ToString());
				}
				if(ds.Tables[0].Rows[0]["MinPrice"].ToString()!="")
				{
					model.MinPrice=decimal.Parse(ds.Tables[0].Rows[0]["MinPrice"].ToString());
				}
				if(ds.Tables[0].Rows[0]["MaxPrice"].ToString()!="")
				{
					model.MaxPrice=decimal.Parse(ds.Tables[0].Rows[0]["MaxPrice"].ToString());
				}
				if(ds.Tables[0].Rows[0]["SearchLevel"].ToString()!="")
				{
					model.SearchLevel=int.Parse(ds.Tables[0].Rows[0]["SearchLevel"].ToString());
				}
				model.CorpID=ds.Tables[0].Rows[0]["CorpID"].ToString();
				if(ds.Tables[0].Rows[0]["Status"].ToString()!="")
				{
					model.Status=int.Parse(ds.Tables[0].Rows[0]["Status"].ToString());
				}
				model.UserID=ds.Tables[0].Rows[0]["UserID"].ToString();
				model.Description=ds.Tables[0].Rows[0]["Description"].ToString();
				if(ds.Tables[0].Rows[0]["ShipType"].ToString()!="")
				{
					model.ShipType=int.Parse(ds.Tables[0].Rows[0]["ShipType"].ToString());
				}
				if(ds.Tables[0].Rows[0]["IsSystem"].ToString()!="")
				{
					model.IsSystem=int.Parse(ds.Tables[0].Rows[0]["IsSystem"].ToString());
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
		public  DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ModeID,Name,Weight,AddWeight,Price,AddPrice,Disabled,Gateway,Rate,Type,Protect,Protect_Rate,MinPrice,MaxPrice,SearchLevel,CorpID,Status,UserID,Description,ShipType,IsSystem ");
			strSql.Append(" FROM T_ShipMode ");
			// strWhere is appended as raw SQL after " where ". An empty or all-blank string lists
			// every row, and a null strWhere throws at Trim.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text,strSql.ToString());
		}

        //获得物流方式
        public DataSet getShipModeList(string user,int issystem)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ModeID,Name,Weight,AddWeight,Price,AddPrice,Disabled,Gateway,Rate,Type,Protect,Protect_Rate,MinPrice,MaxPrice,SearchLevel,CorpID,Status,UserID,Description,ShipType,IsSystem ");
            strSql.Append(" FROM T_ShipMode ");
            // Only rows with Status 1 are listed.
            strSql.Append(" where Status =1 ");
            // issystem 1 returns only this user's rows whose IsSystem is 1. Any other value
            // returns this user's rows plus every row whose IsSystem is 0.
            if (issystem == 1)
            {
                strSql.Append(" and UserID=@UserID and IsSystem=" + issystem + " ");
            }
            else
            {
                strSql.Append(" and ( UserID=@UserID or IsSystem=0 ) ");
            }
            SqlParameter[] p = {
                MakeParameter("@UserID", user)
                               };
            
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString(), p);
        }

        //获得运费
        public DataSet getShip(int ModeID, string start_city, string end_city, int SumWeight)
        {
            StringBuilder strSql = new StringBuilder();
            //这里的sql语句中市和省别分别匹配
            string where = "((b.Start_Areas_id like '%' + @start_city + '%' ) or (b.Start_Areas_id like '%' + @start_city4 + '00%' ) or (b.Start_Areas_Id like '%' + @start_city2 + '0000%' ))"
                + " and ((b.End_Areas_Id like '%' + @end_city + '%' ) or (b.End_Areas_id like '%' + @end_city4 + '00%' ) or (b.End_Areas_id like '%' + @end_city2 + '0000%'  )) ";
            SqlParameter[] p = {
                MakeParameter("@start_city", start_city),
                MakeParameter("@start_city4", start_city.PadRight(4).Substring(0, 4)),
                MakeParameter("@start_city2", start_city.PadRight(2).Substring(0, 2)),
                MakeParameter("@end_city", end_city),
                MakeParameter("@end_city4", end_city.Substring(0, 4)),
                MakeParameter("@end_city2", end_city.Substring(0, 2))
                               };

            // In this query Price and AddPrice come from the area row b, so a matching route's
            // prices take the place of the mode's own prices.
            strSql.Append(" select top 1 a.ModeID,a.Name,a.Weight,a.AddWeight ,a.Disabled,a.Gateway,a.Rate,a.Type,a.Protect,a.Protect_Rate,a.MinPrice, ");
            strSql.Append(" a.MaxPrice,a.SearchLevel,a.Status,a.UserID,a.Description,a.ShipType,b.Price ,b.AddPrice,b.Start_Areas,b.End_Areas,b.Id from t_ShipMode as a left join t_ShipArea as b ");
            strSql.Append(" on a.ModeID=b.ModeID ");
            strSql.Append(" where a.ModeID=" + ModeID + " and " + where + " and a.Status=1 ");

            DataSet ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString(), p);
            if (ds.Tables[0].Rows.Count == 0) //匹配市或省，如没有这从物流方式获取
            {
                System.Text.StringBuilder strSql2 = new System.Text.StringBuilder();
                strSql2.Append(" select top 1 a.ModeID,a.Name,a.Weight,a.AddWeight ,a.Disabled,a.Gateway,a.Rate,a.Type,a.Protect,a.Protect_Rate,a.MinPrice, ");
                strSql2.Append(" a.MaxPrice,a.SearchLevel,a.Status,a.UserID,a.Description,a.ShipType,a.Price ,a.AddPrice,b.Start_Areas,b.End_Areas,b.Id from t_ShipMode as a left join t_ShipArea as b ");
                strSql2.Append(" on a.ModeID=b.ModeID ");
                // The fallback takes Price and AddPrice from the mode row itself. It applies only
                // when Type is 0, or Type is 1 with Disabled 1, and it needs no parameters.
                strSql2.Append(" where a.ModeID=" + ModeID + " and (a.Type=0 or (a.Type=1 and a.Disabled=1))");
                ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql2.ToString());
            }

            if (ds.Tables[0].Rows.Count > 0) //如存在的话
            {
                // A NULL in any of these four columns becomes an empty string, which Convert
                // cannot parse.
                int weight = Convert.ToInt32(ds.Tables[0].Rows[0]["Weight"].ToString());
                int addweight = Convert.ToInt32(ds.Tables[0].Rows[0]["AddWeight"].ToString());
                decimal price = Convert.ToDecimal(ds.Tables[0].Rows[0]["Price"].ToString());
                decimal addprice = Convert.ToDecimal(ds.Tables[0].Rows[0]["AddPrice"].ToString());

                decimal shipprice = -1;
                // The first `weight` units cost `price`, and each started `addweight` step beyond
                // that adds `addprice`. With weight 1000, addweight 500, price 10 and addprice 4:
                // SumWeight 2000 gives 1000/500 = 2 steps, so 18; SumWeight 2200 leaves 1200,
                // 1200/500 = 2 with a remainder, so 3 steps and 22. addweight must be nonzero once
                // SumWeight is above weight.
                if (SumWeight <= weight)
                {
                    shipprice = price;
                }
                else if (SumWeight > weight && (SumWeight - weight) % addweight == 0)
                {
                    shipprice = price + (SumWeight - weight) / addweight * addprice;
                }
                else
                {
                    shipprice = price + ((SumWeight - weight) / addweight + 1) * addprice;
                }

                // A column added by name alone has type string, so the total is stored as text,
                // and only on the first row.
                ds.Tables[0].Columns.Add("AllPrice");
                ds.Tables[0].Rows[0]["AllPrice"] = shipprice;

                return ds;
                
            }
            else
            {
                // Neither the route query nor the fallback found a row.
                return null;
            }
        }

		#endregion  BasicMethod
	}
}
