/*
 * Reads and writes rows of the T_Order table in SQL Server by building SQL text from mt_Order
 * fields, with text fields passed through SafeSql and numeric and date fields appended as their
 * ToString output. Add, Update, UpdateShipCode, Delete, GetModel, GetList and getTurnover each
 * send one command through SqlHelper using the connection string read from configuration. The
 * AddOrder overloads open their own connection and transaction, and take a new order number from
 * GetBH. They insert the order row, then add its goods lines through dbt_OrderGoods.Add on that
 * same transaction, and commit only after all of them are written. GetModel and GetList read back
 * the same 50 data columns plus ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Configuration;
using System.Text;
using System.Data.SqlClient;

using ObneLin.CMS.Model;

namespace ObneLin.CMS.SqlServerTask
{
	/// <summary>
	/// 数据访问类:mt_Order
	/// </summary>
	public class dbt_Order
	{
        //读取配置文件中的连接字符串
        public static readonly string sqlConnectionString = ConfigurationManager.AppSettings["SQLConnString"];

        //获取业务ID
        public static readonly string BIZID = ConfigurationSettings.AppSettings["BIZ"];

        #region 日志实例化
        /// <summary>
        /// Each instance gets the logger named hdsinfo. Update and UpdateShipCode write their full
        /// SQL text to it at Info level before running the statement.
        /// </summary>
        log4net.ILog logger = log4net.LogManager.GetLogger("hdsinfo");
        #endregion

        public dbt_Order()
		{}
		#region  BasicMethod

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SafeSql(string value)
        {
            // A null value becomes an empty string, so a null model property is stored as ''
            // rather than SQL NULL. Otherwise each single quote is doubled before the value is
            // placed between quotes, for example O'Brien becomes O''Brien and the statement text
            // reads 'O''Brien'.
            if (value == null)
            {
                return "";
            }
            return value.Replace("'", "''");
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(mt_Order model)
		{
			// Builds one INSERT for all 50 data columns and leaves ID to the table. The values
			// below must stay in exactly the same order as the column list, because they are
			// matched by position; adding or moving a column means editing both lists together.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into T_Order(");
			strSql.Append("OrderId,CustomerId,OrderStatus,ShippingStatus,PayStatus,Consignee,Conty,City,District,Address,PostCode,Tel,Mobile,Email,ShippingId,ShippingName,ShippingFee,PayId,PayName,PayType,OrderPrice,OrderPS,CreateDate,Creater,ConfirmDate,Confirmer,PayDate,ShippingDate,InvoiceInfo,IsInvoice,InvoiceTax,OrderBalance,BalanceType,BalanceValue,OrderFrom,Integral,HandlingCharge,Booker,BookerMobile,BookerAddress,ShipFeePayType,OperRemark,ShipOrderCode,ShopId,IsNeedCard,IsHaveCard,SwitchCity,Water,LogistShipFee,SuccessDate");
			strSql.Append(")");
			strSql.Append(" values (");
			// Text columns are wrapped in quotes around the SafeSql result. The OrderId here is
			// the one already set on the model, unlike the AddOrder overloads, which generate
			// their own.
			strSql.Append("'"+SafeSql(model.OrderId)+"',");
			strSql.Append("'"+SafeSql(model.CustomerId)+"',");
			// Numeric fields are appended bare, using the text that ToString gives for the current
			// thread culture, so the SQL literal depends on that culture's number format.
			strSql.Append(""+model.OrderStatus+",");
			strSql.Append(""+model.ShippingStatus+",");
			strSql.Append(""+model.PayStatus+",");
			strSql.Append("'"+SafeSql(model.Consignee)+"',");
			strSql.Append(""+model.Conty+",");
			strSql.Append(""+model.City+",");
			strSql.Append(""+model.District+",");
			strSql.Append("'"+SafeSql(model.Address)+"',");
			strSql.Append("'"+SafeSql(model.PostCode)+"',");
			strSql.Append("'"+SafeSql(model.Tel)+"',");
			strSql.Append("'"+SafeSql(model.Mobile)+"',");
			strSql.Append("'"+SafeSql(model.Email)+"',");
			strSql.Append(""+model.ShippingId+",");
			strSql.Append("'"+SafeSql(model.ShippingName)+"',");
			strSql.Append(""+model.ShippingFee+",");
			strSql.Append(""+model.PayId+",");
			strSql.Append("'"+SafeSql(model.PayName)+"',");
			strSql.Append(""+model.PayType+",");
			strSql.Append(""+model.OrderPrice+",");
			strSql.Append("'"+SafeSql(model.OrderPS)+"',");
			// Dates are written as their default DateTime ToString text inside quotes, and SQL
			// Server converts that text to the column type. A DateTime that was never set is
			// written as DateTime.MinValue's text.
			strSql.Append("'"+model.CreateDate+"',");
			strSql.Append("'"+SafeSql(model.Creater)+"',");
			strSql.Append("'"+model.ConfirmDate+"',");
			strSql.Append("'"+SafeSql(model.Confirmer)+"',");
			strSql.Append("'"+model.PayDate+"',");
			strSql.Append("'"+model.ShippingDate+"',");
			strSql.Append("'"+SafeSql(model.InvoiceInfo)+"',");
			strSql.Append(""+model.IsInvoice+",");
			strSql.Append(""+model.InvoiceTax+",");
			strSql.Append(""+model.OrderBalance+",");
			strSql.Append(""+model.BalanceType+",");
			strSql.Append(""+model.BalanceValue+",");
			strSql.Append(""+model.OrderFrom+",");
			strSql.Append(""+model.Integral+",");
			strSql.Append(""+model.HandlingCharge+",");
			strSql.Append("'"+SafeSql(model.Booker)+"',");
			strSql.Append("'"+SafeSql(model.BookerMobile)+"',");
			strSql.Append("'"+SafeSql(model.BookerAddress)+"',");
			strSql.Append(""+model.ShipFeePayType+",");
			strSql.Append("'"+SafeSql(model.OperRemark)+"',");
			strSql.Append("'"+SafeSql(model.ShipOrderCode)+"',");
			strSql.Append("'"+SafeSql(model.ShopId)+"',");
			strSql.Append(""+model.IsNeedCard+",");
			strSql.Append(""+model.IsHaveCard+",");
			strSql.Append(""+model.SwitchCity+",");
			strSql.Append("'"+SafeSql(model.Water)+"',");
			strSql.Append(""+model.LogistShipFee+",");
			strSql.Append("'"+model.SuccessDate+"'");
			strSql.Append(")");
			// The second statement in the same batch returns the identity value just generated,
			// which ExecuteScalar reads as the first column of the first row.
			strSql.Append(";select @@IDENTITY");
			object obj = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString());
			// When the scalar comes back null, 1 is returned. Otherwise the identity, which SQL
			// Server returns as a numeric value, is converted to int.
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
		public void Update(mt_Order model)
		{
			// Overwrites every data column of the row whose ID equals model.ID, including OrderId,
			// with the model's current values. A caller should therefore load the full model
			// first, for example through GetModel, or columns it did not set will be replaced by
			// defaults.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update T_Order set ");
			// OrderId is part of the SET list, so this call can also change a row's order number;
			// UpdateShipCode and GetModel look rows up by that number.
			strSql.Append("OrderId='"+SafeSql(model.OrderId)+"',");
			strSql.Append("CustomerId='"+SafeSql(model.CustomerId)+"',");
			strSql.Append("OrderStatus="+model.OrderStatus+",");
			strSql.Append("ShippingStatus="+model.ShippingStatus+",");
			strSql.Append("PayStatus="+model.PayStatus+",");
			strSql.Append("Consignee='"+SafeSql(model.Consignee)+"',");
			strSql.Append("Conty="+model.Conty+",");
			strSql.Append("City="+model.City+",");
			strSql.Append("District="+model.District+",");
			strSql.Append("Address='"+SafeSql(model.Address)+"',");
			strSql.Append("PostCode='"+SafeSql(model.PostCode)+"',");
			strSql.Append("Tel='"+SafeSql(model.Tel)+"',");
			strSql.Append("Mobile='"+SafeSql(model.Mobile)+"',");
			strSql.Append("Email='"+SafeSql(model.Email)+"',");
			strSql.Append("ShippingId="+model.ShippingId+",");
			strSql.Append("ShippingName='"+SafeSql(model.ShippingName)+"',");
			strSql.Append("ShippingFee="+model.ShippingFee+",");
			strSql.Append("PayId="+model.PayId+",");
			strSql.Append("PayName='"+SafeSql(model.PayName)+"',");
			strSql.Append("PayType="+model.PayType+",");
			strSql.Append("OrderPrice="+model.OrderPrice+",");
			strSql.Append("OrderPS='"+SafeSql(model.OrderPS)+"',");
			strSql.Append("CreateDate='"+model.CreateDate+"',");
			strSql.Append("Creater='"+SafeSql(model.Creater)+"',");
			strSql.Append("ConfirmDate='"+model.ConfirmDate+"',");
			strSql.Append("Confirmer='"+SafeSql(model.Confirmer)+"',");
			strSql.Append("PayDate='"+model.PayDate+"',");
			strSql.Append("ShippingDate='"+model.ShippingDate+"',");
			strSql.Append("InvoiceInfo='"+SafeSql(model.InvoiceInfo)+"',");
			strSql.Append("IsInvoice="+model.IsInvoice+",");
			strSql.Append("InvoiceTax="+model.InvoiceTax+",");
			strSql.Append("OrderBalance="+model.OrderBalance+",");
			strSql.Append("BalanceType="+model.BalanceType+",");
			strSql.Append("BalanceValue="+model.BalanceValue+",");
			strSql.Append("OrderFrom="+model.OrderFrom+",");
			strSql.Append("Integral="+model.Integral+",");
			strSql.Append("HandlingCharge="+model.HandlingCharge+",");
			strSql.Append("Booker='"+SafeSql(model.Booker)+"',");
			strSql.Append("BookerMobile='"+SafeSql(model.BookerMobile)+"',");
			strSql.Append("BookerAddress='"+SafeSql(model.BookerAddress)+"',");
			strSql.Append("ShipFeePayType="+model.ShipFeePayType+",");
			strSql.Append("OperRemark='"+SafeSql(model.OperRemark)+"',");
			strSql.Append("ShipOrderCode='"+SafeSql(model.ShipOrderCode)+"',");
			strSql.Append("ShopId='"+SafeSql(model.ShopId)+"',");
			strSql.Append("IsNeedCard="+model.IsNeedCard+",");
			strSql.Append("IsHaveCard="+model.IsHaveCard+",");
			strSql.Append("SwitchCity="+model.SwitchCity+",");
			strSql.Append("Water='"+SafeSql(model.Water)+"',");
			strSql.Append("LogistShipFee='"+model.LogistShipFee+"',");
			strSql.Append("SuccessDate='"+model.SuccessDate+"'");
			// The row is chosen by the numeric ID alone. If no row has that ID, the statement
			// changes nothing and no error is raised.
			strSql.Append(" where ID="+model.ID+" ");
            // The whole statement, including customer contact fields, is written to the log,
            // prefixed with dbt_order, before it runs; it is logged even if execution then fails.
            logger.Info("dbt_order" + strSql.ToString());
			SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
		}


        /// <summary>
        /// 更新快递订单号
        /// </summary>
        public void UpdateShipCode(mt_Order model)
        {
            // Changes only the ShipOrderCode column and locates rows by OrderId rather than ID.
            // Every row with that OrderId is updated, and none if there is no match.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Order set ");
            strSql.Append("ShipOrderCode='" + SafeSql(model.ShipOrderCode) + "'");
            // Both the new code and the key come from the same model, so the caller must set
            // model.OrderId and model.ShipOrderCode before calling.
            strSql.Append(" where OrderId='" + SafeSql(model.OrderId) + "' ");
            logger.Info("dbt_order" + strSql.ToString());

            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int ID)
		{
			
			// Removes the row with the given ID in one statement. Goods lines stored through
			// dbt_OrderGoods are not touched here.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete T_Order ");
			strSql.Append(" where ID="+ID+" ");
			SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
		}
		
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public mt_Order GetModel(string OrderId)
		{
			// Selects by OrderId and maps the first returned row onto a new mt_Order. If several
			// rows share that OrderId, only the first one the server returns is used.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select   ");
			strSql.Append(" ID,OrderId,CustomerId,OrderStatus,ShippingStatus,PayStatus,Consignee,Conty,City,District,Address,PostCode,Tel,Mobile,Email,ShippingId,ShippingName,ShippingFee,PayId,PayName,PayType,OrderPrice,OrderPS,CreateDate,Creater,ConfirmDate,Confirmer,PayDate,ShippingDate,InvoiceInfo,IsInvoice,InvoiceTax,OrderBalance,BalanceType,BalanceValue,OrderFrom,Integral,HandlingCharge,Booker,BookerMobile,BookerAddress,ShipFeePayType,OperRemark,ShipOrderCode,ShopId,IsNeedCard,IsHaveCard,SwitchCity,Water,LogistShipFee,SuccessDate ");
			strSql.Append(" from T_Order ");
			strSql.Append(" where OrderId='" + SafeSql(OrderId) + "'");
			mt_Order model=new mt_Order();
			DataSet ds=SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
            // An empty result returns null rather than an empty model, so callers must check for
            // null before using the result.
            if (ds.Tables[0].Rows.Count > 0)
			{
				// Each nullable numeric or date column follows the same pattern. DBNull.ToString
				// gives an empty string, so a NULL leaves the model property at its default. Any
				// other text is parsed, and non-numeric text throws a FormatException.
				if(ds.Tables[0].Rows[0]["ID"].ToString()!="")
				{
					model.ID=int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
				}
				// Text columns are copied with ToString, so a NULL in the database becomes an
				// empty string on the model, not null.
				model.OrderId=ds.Tables[0].Rows[0]["OrderId"].ToString();
				model.CustomerId=ds.Tables[0].Rows[0]["CustomerId"].ToString();
				if(ds.Tables[0].Rows[0]["OrderStatus"].ToString()!="")
				{
					model.OrderStatus=int.Parse(ds.Tables[0].Rows[0]["OrderStatus"].ToString());
				}
				if(ds.Tables[0].Rows[0]["ShippingStatus"].ToString()!="")
				{
					model.ShippingStatus=int.Parse(ds.Tables[0].Rows[0]["ShippingStatus"].ToString());
				}
				if(ds.Tables[0].Rows[0]["PayStatus"].ToString()!="")
				{
					model.PayStatus=int.Parse(ds.Tables[0].Rows[0]["PayStatus"].ToString());
				}
				model.Consignee=ds.Tables[0].Rows[0]["Consignee"].ToString();
				if(ds.Tables[0].Rows[0]["Conty"].ToString()!="")
				{
					model.Conty=int.Parse(ds.Tables[0].Rows[0]["Conty"].ToString());
				}
				if(ds.Tables[0].Rows[0]["City"].ToString()!="")
				{
					model.City=int.Parse(ds.Tables[0].Rows[0]["City"].ToString());
				}
				if(ds.Tables[0].Rows[0]["District"].ToString()!="")
				{
					model.District=int.Parse(ds.Tables[0].Rows[0]["District"].ToString());
				}
				model.Address=ds.Tables[0].Rows[0]["Address"].ToString();
				model.PostCode=ds.Tables[0].Rows[0]["PostCode"].ToString();
				model.Tel=ds.Tables[0].Rows[0]["Tel"].ToString();
				model.Mobile=ds.Tables[0].Rows[0]["Mobile"].ToString();
				model.Email=ds.Tables[0].Rows[0]["Email"].ToString();
				if(ds.Tables[0].Rows[0]["ShippingId"].ToString()!="")
				{
					model.ShippingId=int.Parse(ds.Tables[0].Rows[0]["ShippingId"].ToString());
				}
				model.ShippingName=ds.Tables[0].Rows[0]["ShippingName"].ToString();
				if(ds.Tables[0].Rows[0]["ShippingFee"].ToString()!="")
				{
					// Money columns are parsed with decimal.Parse under the current culture, for
					// example 12.50 becomes 12.50m when the culture uses a dot as decimal
					// separator.
					model.ShippingFee=decimal.Parse(ds.Tables[0].Rows[0]["ShippingFee"].ToString());
				}
				if(ds.Tables[0].Rows[0]["PayId"].ToString()!="")
				{
					model.PayId=int.Parse(ds.Tables[0].Rows[0]["PayId"].ToString());
				}
				model.PayName=ds.Tables[0].Rows[0]["PayName"].ToString();
				if(ds.Tables[0].Rows[0]["PayType"].ToString()!="")
				{
					model.PayType=int.Parse(ds.Tables[0].Rows[0]["PayType"].ToString());
				}
				if(ds.Tables[0].Rows[0]["OrderPrice"].ToString()!="")
				{
					model.OrderPrice=decimal.Parse(ds.Tables[0].Rows[0]["OrderPrice"].ToString());
				}
				model.OrderPS=ds.Tables[0].Rows[0]["OrderPS"].ToString();
				if(ds.Tables[0].Rows[0]["CreateDate"].ToString()!="")
				{
					// DateTime.Parse reads the text that ToString produced for the value retrieved
					// from the row, so both steps use the same current culture.
					model.CreateDate=DateTime.Parse(ds.Tables[0].Rows[0]["CreateDate"].ToString());
				}
				model.Creater=ds.Tables[0].Rows[0]["Creater"].ToString();
				if(ds.Tables[0].Rows[0]["ConfirmDate"].ToString()!="")
				{
					model.ConfirmDate=DateTime.Parse(ds.Tables[0].Rows[0]["ConfirmDate"].ToString());
				}
				model.Confirmer=ds.Tables[0].Rows[0]["Confirmer"].ToString();
				if(ds.Tables[0].Rows[0]["PayDate"].ToString()!="")
				{
					model.PayDate=DateTime.Parse(ds.Tables[0].Rows[0]["PayDate"].ToString());
				}
				if(ds.Tables[0].Rows[0]["ShippingDate"].ToString()!="")
				{
					model.ShippingDate=DateTime.Parse(ds.Tables[0].Rows[0]["ShippingDate"].ToString());
				}
				model.InvoiceInfo=ds.Tables[0].Rows[0]["InvoiceInfo"].ToString();
				if(ds.Tables[0].Rows[0]["IsInvoice"].ToString()!="")
				{
					model.IsInvoice=int.Parse(ds.Tables[0].Rows[0]["IsInvoice"].ToString());
				}
				if(ds.Tables[0].Rows[0]["InvoiceTax"].ToString()!="")
				{
					model.InvoiceTax=decimal.Parse(ds.Tables[0].Rows[0]["InvoiceTax"].ToString());
				}
				if(ds.Tables[0].Rows[0]["OrderBalance"].ToString()!="")
				{
					model.OrderBalance=decimal.Parse(ds.Tables[0].Rows[0]["OrderBalance"].ToString());
				}
				if(ds.Tables[0].Rows[0]["BalanceType"].ToString()!="")
				{
					model.BalanceType=int.Parse(ds.Tables[0].Rows[0]["BalanceType"].ToString());
				}
				if(ds.Tables[0].Rows[0]["BalanceValue"].ToString()!="")
				{
					model.BalanceValue=decimal.Parse(ds.Tables[0].Rows[0]["BalanceValue"].ToString());
				}
				if(ds.Tables[0].Rows[0]["OrderFrom"].ToString()!="")
				{
					model.OrderFrom=int.Parse(ds.Tables[0].Rows[0]["OrderFrom"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Integral"].ToString()!="")
				{
					model.Integral=int.Parse(ds.Tables[0].Rows[0]["Integral"].ToString());
				}
				if(ds.Tables[0].Rows[0]["HandlingCharge"].ToString()!="")
				{
					model.HandlingCharge=decimal.Parse(ds.Tables[0].Rows[0]["HandlingCharge"].ToString());
				}
				model.Booker=ds.Tables[0].Rows[0]["Booker"].ToString();
				model.BookerMobile=ds.Tables[0].Rows[0]["BookerMobile"].ToString();
				model.BookerAddress=ds.Tables[0].Rows[0]["BookerAddress"].ToString();
				if(ds.Tables[0].Rows[0]["ShipFeePayType"].ToString()!="")
				{
					model.ShipFeePayType=int.Parse(ds.Tables[0].Rows[0]["ShipFeePayType"].ToString());
				}
				model.OperRemark=ds.Tables[0].Rows[0]["OperRemark"].ToString();
				model.ShipOrderCode=ds.Tables[0].Rows[0]["ShipOrderCode"].ToString();
				model.ShopId=ds.Tables[0].Rows[0]["ShopId"].ToString();
				if(ds.Tables[0].Rows[0]["IsNeedCard"].ToString()!="")
				{
					model.IsNeedCard=int.Parse(ds.Tables[0].Rows[0]["IsNeedCard"].ToString());
				}
				if(ds.Tables[0].Rows[0]["IsHaveCard"].ToString()!="")
				{
					model.IsHaveCard=int.Parse(ds.Tables[0].Rows[0]["IsHaveCard"].ToString());
				}
				if(ds.Tables[0].Rows[0]["SwitchCity"].ToString()!="")
				{
					model.SwitchCity=int.Parse(ds.Tables[0].Rows[0]["SwitchCity"].ToString());
				}
				model.Water=ds.Tables[0].Rows[0]["Water"].ToString();
				if(ds.Tables[0].Rows[0]["LogistShipFee"].ToString()!="")
				{
					model.LogistShipFee=decimal.Parse(ds.Tables[0].Rows[0]["LogistShipFee"].ToString());
				}
				if(ds.Tables[0].Rows[0]["SuccessDate"].ToString()!="")
				{
					model.SuccessDate=DateTime.Parse(ds.Tables[0].Rows[0]["SuccessDate"].ToString());
				}
				// Every mapped column has now been copied or left at its default; ID is filled
				// from the row as well, so the model can be passed to Update.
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
			// Returns the same columns as GetModel, as an untyped DataSet whose first table holds
			// the rows, with no ordering applied.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,OrderId,CustomerId,OrderStatus,ShippingStatus,PayStatus,Consignee,Conty,City,District,Address,PostCode,Tel,Mobile,Email,ShippingId,ShippingName,ShippingFee,PayId,PayName,PayType,OrderPrice,OrderPS,CreateDate,Creater,ConfirmDate,Confirmer,PayDate,ShippingDate,InvoiceInfo,IsInvoice,InvoiceTax,OrderBalance,BalanceType,BalanceValue,OrderFrom,Integral,HandlingCharge,Booker,BookerMobile,BookerAddress,ShipFeePayType,OperRemark,ShipOrderCode,ShopId,IsNeedCard,IsHaveCard,SwitchCity,Water,LogistShipFee,SuccessDate ");
			strSql.Append(" FROM T_Order ");
			// The strWhere text is appended after WHERE exactly as given, so callers supply a
			// complete condition in SQL syntax. An empty or all-space string returns every row,
			// and a null argument throws at Trim.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
		}

        /// <summary>
        /// Gets a new order number by delegating to sCommon.GetBH with the business key and date.
        /// The string it returns becomes the OrderId of each order inserted by the AddOrder
        /// overloads.
        /// </summary>
        private string GetBH(string name, string m, DateTime date)
        {
            sCommon common = new sCommon();
            string rValue = "";
            // rValue is passed by reference and then overwritten by the method's return value, so
            // what this returns is the return value of sCommon.GetBH.
            rValue = common.GetBH(name, date, ref rValue);
            return rValue;
        }


        /// <summary>
        /// Creates one order with several goods lines taken from cart DataRows, inside one
        /// transaction, and returns the new order number. Any OrderId already set on the model is
        /// ignored and replaced by a number from GetBH.
        /// </summary>
        public string AddOrder(mt_Order model, DataRow[] a_drCart)
        {
            // The connection is opened here, outside the try block, so a failure to connect throws
            // before any transaction exists and the finally block is not reached.
            SqlConnection conn = new SqlConnection(sqlConnectionString);
            conn.Open();
            string orderId = "";
            // Every statement in this method, including each goods line added through
            // dbt_OrderGoods, runs on this transaction, so the order and its lines are committed
            // together or not at all.
            SqlTransaction trans = conn.BeginTransaction();
            dbt_OrderGoods bllOrderGoods = new dbt_OrderGoods();

            try
            {
                // The number is generated for today's date through GetBH and BIZID. It is placed
                // into the INSERT without SafeSql because it comes from GetBH rather than from the
                // caller.
                orderId = GetBH(BIZID, "", DateTime.Today);

                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into T_Order(");
                strSql.Append("OrderId,CustomerId,OrderStatus,ShippingStatus,PayStatus,Consignee,Conty,City,District,Address,PostCode,Tel,Mobile,Email,ShippingId,ShippingName,ShippingFee,PayId,PayName,PayType,OrderPrice,OrderPS,CreateDate,Creater,ConfirmDate,Confirmer,PayDate,ShippingDate,InvoiceInfo,IsInvoice,InvoiceTax,OrderBalance,BalanceType,BalanceValue,OrderFrom,Integral,HandlingCharge,Booker,BookerMobile,BookerAddress,ShipFeePayType,OperRemark,ShipOrderCode,ShopId,IsNeedCard,IsHaveCard,SwitchCity,Water,LogistShipFee,SuccessDate");
                strSql.Append(")");
                strSql.Append(" values (");
                // The values below are in the same column order as the INSERT list above. The
                // generated number replaces model.OrderId; the rest of the model is written
                // exactly as Add writes it.
                strSql.Append("'" + orderId + "',");
                strSql.Append("'" + SafeSql(model.CustomerId) + "',");
                strSql.Append("" + model.OrderStatus + ",");
                strSql.Append("" + model.ShippingStatus + ",");
                strSql.Append("" + model.PayStatus + ",");
                strSql.Append("'" + SafeSql(model.Consignee) + "',");
                strSql.Append("" + model.Conty + ",");
                strSql.Append("" + model.City + ",");
                strSql.Append("" + model.District + ",");
                strSql.Append("'" + SafeSql(model.Address) + "',");
                strSql.Append("'" + SafeSql(model.PostCode) + "',");
                strSql.Append("'" + SafeSql(model.Tel) + "',");
                strSql.Append("'" + SafeSql(model.Mobile) + "',");
                strSql.Append("'" + SafeSql(model.Email) + "',");
                strSql.Append("" + model.ShippingId + ",");
                strSql.Append("'" + SafeSql(model.ShippingName) + "',");
                strSql.Append("" + model.ShippingFee + ",");
                strSql.Append("" + model.PayId + ",");
                strSql.Append("'" + SafeSql(model.PayName) + "',");
                strSql.Append("" + model.PayType + ",");
                strSql.Append("" + model.OrderPrice + ",");
                strSql.Append("'" + SafeSql(model.OrderPS) + "',");
                strSql.Append("'" + model.CreateDate + "',");
                strSql.Append("'" + SafeSql(model.Creater) + "',");
                strSql.Append("'" + model.ConfirmDate + "',");
                strSql.Append("'" + SafeSql(model.Confirmer) + "',");
                strSql.Append("'" + model.PayDate + "',");
                strSql.Append("'" + model.ShippingDate + "',");
                strSql.Append("'" + SafeSql(model.InvoiceInfo) + "',");
                strSql.Append("" + model.IsInvoice + ",");
                strSql.Append("" + model.InvoiceTax + ",");
                strSql.Append("" + model.OrderBalance + ",");
                strSql.Append("" + model.BalanceType + ",");
                strSql.Append("" + model.BalanceValue + ",");
                strSql.Append("" + model.OrderFrom + ",");
                strSql.Append("" + model.Integral + ",");
                strSql.Append("" + model.HandlingCharge + ",");
                strSql.Append("'" + SafeSql(model.Booker) + "',");
                strSql.Append("'" + SafeSql(model.BookerMobile) + "',");
                strSql.Append("'" + SafeSql(model.BookerAddress) + "',");
                strSql.Append("" + model.ShipFeePayType + ",");
                strSql.Append("'" + SafeSql(model.OperRemark) + "',");
                strSql.Append("'" + SafeSql(model.ShipOrderCode) + "',");
                strSql.Append("'" + SafeSql(model.ShopId) + "',");
                strSql.Append("" + model.IsNeedCard + ",");
                strSql.Append("" + model.IsHaveCard + ",");
                strSql.Append("" + model.SwitchCity + ",");
                strSql.Append("'" + SafeSql(model.Water) + "',");
                strSql.Append("" + model.LogistShipFee + ",");
                strSql.Append("'" + model.SuccessDate + "'");
                strSql.Append(")");

                // ExecuteNonQuery is given the transaction, so SqlHelper runs this insert on the
                // connection the transaction belongs to.
                int iReturn = SqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSql.ToString());

                // An empty cart array still commits the order row, with no goods lines.
                for (int i = 0; i < a_drCart.Length; i++)
                {
                    mt_OrderGoods modelOrderGoods = new mt_OrderGoods();
                    modelOrderGoods.ShopId = a_drCart[i]["ShopId"].ToString();
                    modelOrderGoods.GoodsId = a_drCart[i]["GoodsId"].ToString();
                    modelOrderGoods.GoodSn = a_drCart[i]["GoodsSn"].ToString();
                    modelOrderGoods.GoodsName = a_drCart[i]["GoodsName"].ToString();
                    // Each cart row must have the columns ShopId, GoodsId, GoodsSn, GoodsName,
                    // GoodsNumber, GoodsPrice, GoodsProperty, MarketPrice, BuyNumber and Weight.
                    // Numeric columns are parsed from their text, so a missing column or empty
                    // cell throws, and because that exception is not a SqlException, the catch
                    // below does not handle it.
                    modelOrderGoods.GoodsNumber = int.Parse(a_drCart[i]["GoodsNumber"].ToString());
                    modelOrderGoods.GoodsPrice = decimal.Parse(a_drCart[i]["GoodsPrice"].ToString());
                    modelOrderGoods.GoodsProperty = a_drCart[i]["GoodsProperty"].ToString();
                    modelOrderGoods.MarketPrice = decimal.Parse(a_drCart[i]["MarketPrice"].ToString());
                    modelOrderGoods.OrderId = orderId;
                    modelOrderGoods.BuyNumber = int.Parse(a_drCart[i]["BuyNumber"].ToString());
                    modelOrderGoods.Weight = decimal.Parse(a_drCart[i]["Weight"].ToString());
                    // Each goods line is tied to the new order through OrderId, and the shared
                    // transaction is passed in so the line belongs to the same unit of work as the
                    // order row.
                    bllOrderGoods.Add(modelOrderGoods, trans);

                }
                // Commit runs only after the order row and every goods line have been written. If
                // an exception of any type is thrown before this point, nothing is committed.
                trans.Commit();
                return orderId;
            }
            catch (SqlException e)
            {
                // A SqlException from any insert undoes the order row and every goods line already
                // written in this call, and is then rethrown to the caller.
                trans.Rollback();

                throw e;
            }
            finally
            {
                // The connection is closed on every path, whether the method committed, rolled
                // back, or failed with another exception type.
                conn.Close();
            }
        }



        /// <summary>
        /// Creates an order with exactly one goods line built from an mt_Goods1 instead of a cart
        /// row, inside one transaction, and returns the generated order number. The order row is
        /// written exactly as in the cart overload.
        /// </summary>
        public string AddOrder(mt_Order model, mt_Goods1 mtGoods, string CartNo, string CardPass, string UserId)
        {
            SqlConnection conn = new SqlConnection(sqlConnectionString);
            conn.Open();
            string orderId = "";
            SqlTransaction trans = conn.BeginTransaction();
            dbt_OrderGoods bllOrderGoods = new dbt_OrderGoods();

            try
            {
                // As in the other overloads, model.OrderId is ignored, and the number from GetBH
                // is used for both the order row and its goods line.
                orderId = GetBH(BIZID, "", DateTime.Today);

                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into T_Order(");
                strSql.Append("OrderId,CustomerId,OrderStatus,ShippingStatus,PayStatus,Consignee,Conty,City,District,Address,PostCode,Tel,Mobile,Email,ShippingId,ShippingName,ShippingFee,PayId,PayName,PayType,OrderPrice,OrderPS,CreateDate,Creater,ConfirmDate,Confirmer,PayDate,ShippingDate,InvoiceInfo,IsInvoice,InvoiceTax,OrderBalance,BalanceType,BalanceValue,OrderFrom,Integral,HandlingCharge,Booker,BookerMobile,BookerAddress,ShipFeePayType,OperRemark,ShipOrderCode,ShopId,IsNeedCard,IsHaveCard,SwitchCity,Water,LogistShipFee,SuccessDate");
                strSql.Append(")");
                strSql.Append(" values (");
                strSql.Append("'" + orderId + "',");
                strSql.Append("'" + SafeSql(model.CustomerId) + "',");
                strSql.Append("" + model.OrderStatus + ",");
                strSql.Append("" + model.ShippingStatus + ",");
                strSql.Append("" + model.PayStatus + ",");
                strSql.Append("'" + SafeSql(model.Consignee) + "',");
                strSql.Append("" + model.Conty + ",");
                strSql.Append("" + model.City + ",");
                strSql.Append("" + model.District + ",");
                strSql.Append("'" + SafeSql(model.Address) + "',");
                strSql.Append("'" + SafeSql(model.PostCode) + "',");
                strSql.Append("'" + SafeSql(model.Tel) + "',");
                strSql.Append("'" + SafeSql(model.Mobile) + "',");
                strSql.Append("'" + SafeSql(model.Email) + "',");
                strSql.Append("" + model.ShippingId + ",");
                strSql.Append("'" + SafeSql(model.ShippingName) + "',");
                strSql.Append("" + model.ShippingFee + ",");
                strSql.Append("" + model.PayId + ",");
                strSql.Append("'" + SafeSql(model.PayName) + "',");
                strSql.Append("" + model.PayType + ",");
                strSql.Append("" + model.OrderPrice + ",");
                strSql.Append("'" + SafeSql(model.OrderPS) + "',");
                strSql.Append("'" + model.CreateDate + "',");
                strSql.Append("'" + SafeSql(model.Creater) + "',");
                strSql.Append("'" + model.ConfirmDate + "',");
                strSql.Append("'" + SafeSql(model.Confirmer) + "',");
                strSql.Append("'" + model.PayDate + "',");
                strSql.Append("'" + model.ShippingDate + "',");
                strSql.Append("'" + SafeSql(model.InvoiceInfo) + "',");
                strSql.Append("" + model.IsInvoice + ",");
                strSql.Append("" + model.InvoiceTax + ",");
                strSql.Append("" + model.OrderBalance + ",");
                strSql.Append("" + model.BalanceType + ",");
                strSql.Append("" + model.BalanceValue + ",");
                strSql.Append("" + model.OrderFrom + ",");
                strSql.Append("" + model.Integral + ",");
                strSql.Append("" + model.HandlingCharge + ",");
                strSql.Append("'" + SafeSql(model.Booker) + "',");
                strSql.Append("'" + SafeSql(model.BookerMobile) + "',");
                strSql.Append("'" + SafeSql(model.BookerAddress) + "',");
                strSql.Append("" + model.ShipFeePayType + ",");
                strSql.Append("'" + SafeSql(model.OperRemark) + "',");
                strSql.Append("'" + SafeSql(model.ShipOrderCode) + "',");
                strSql.Append("'" + SafeSql(model.ShopId) + "',");
                strSql.Append("" + model.IsNeedCard + ",");
                strSql.Append("" + model.IsHaveCard + ",");
                strSql.Append("" + model.SwitchCity + ",");
                strSql.Append("'" + SafeSql(model.Water) + "',");
                strSql.Append("" + model.LogistShipFee + ",");
                strSql.Append("'" + model.SuccessDate + "'");
                strSql.Append(")");

                int iReturn = SqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSql.ToString());


                // The single goods line is filled from the goods record rather than from a
                // DataRow, so no parsing happens here.
                mt_OrderGoods modelOrderGoods = new mt_OrderGoods();
                modelOrderGoods.ShopId = mtGoods.ShopId.ToString();
                modelOrderGoods.GoodsId = mtGoods.GoodsId;
                modelOrderGoods.GoodSn = mtGoods.GoodsSn;
                modelOrderGoods.GoodsName = mtGoods.GoodsName;
                modelOrderGoods.GoodsNumber = mtGoods.GoodsNumber;
                // The line price is taken from VipPrice, and MarketPrice is filled from
                // NormalPrice.
                modelOrderGoods.GoodsPrice = mtGoods.VipPrice;
                modelOrderGoods.GoodsProperty = string.Empty;
                modelOrderGoods.MarketPrice = mtGoods.NormalPrice;
                modelOrderGoods.OrderId = orderId;
                // The quantity is fixed at 1 and GoodsProperty is left empty. ShopId is turned
                // into text with ToString, and GoodsWeight is cast to decimal to fit the goods
                // model.
                modelOrderGoods.BuyNumber = 1;
                modelOrderGoods.Weight = (decimal)mtGoods.GoodsWeight;
                bllOrderGoods.Add(modelOrderGoods, trans);

                // The order and its one line are committed together; a SqlException before this
                // point rolls both back and is rethrown.
                trans.Commit();
                return orderId;
            }
            catch (SqlException e)
            {
                trans.Rollback();

                throw e;
            }
            finally
            {
                conn.Close();
            }
        }


        /// <summary>
        /// Same steps as the overload above: generate a number, insert the order, add one goods
        /// line from mtGoods at VipPrice with quantity 1, then commit on one transaction and return
        /// the number.
        /// </summary>
        public string AddOrder(mt_Order model, mt_Goods1 mtGoods)
        {
            SqlConnection conn = new SqlConnection(sqlConnectionString);
            conn.Open();
            string orderId = "";
            SqlTransaction trans = conn.BeginTransaction();
            dbt_OrderGoods bllOrderGoods = new dbt_OrderGoods();

            try
            {
                // A new number is requested for each call, so calling this twice with the same
                // model creates two separate orders.
                orderId = GetBH(BIZID, "", DateTime.Today);

                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into T_Order(");
                strSql.Append("OrderId,CustomerId,OrderStatus,ShippingStatus,PayStatus,Consignee,Conty,City,District,Address,PostCode,Tel,Mobile,Email,ShippingId,ShippingName,ShippingFee,PayId,PayName,PayType,OrderPrice,OrderPS,CreateDate,Creater,ConfirmDate,Confirmer,PayDate,ShippingDate,InvoiceInfo,IsInvoice,InvoiceTax,OrderBalance,BalanceType,BalanceValue,OrderFrom,Integral,HandlingCharge,Booker,BookerMobile,BookerAddress,ShipFeePayType,OperRemark,ShipOrderCode,ShopId,IsNeedCard,IsHaveCard,SwitchCity,Water,LogistShipFee,SuccessDate");
                strSql.Append(")");
                strSql.Append(" values (");
                strSql.Append("'" + orderId + "',");
                strSql.Append("'" + SafeSql(model.CustomerId) + "',");
                strSql.Append("" + model.OrderStatus + ",");
                strSql.Append("" + model.ShippingStatus + ",");
                strSql.Append("" + model.PayStatus + ",");
                strSql.Append("'" + SafeSql(model.Consignee) + "',");
                strSql.Append("" + model.Conty + ",");
                strSql.Append("" + model.City + ",");
                strSql.Append("" + model.District + ",");
                strSql.Append("'" + SafeSql(model.Address) + "',");
                strSql.Append("'" + SafeSql(model.PostCode) + "',");
                strSql.Append("'" + SafeSql(model.Tel) + "',");
                strSql.Append("'" + SafeSql(model.Mobile) + "',");
                strSql.Append("'" + SafeSql(model.Email) + "',");
                strSql.Append("" + model.ShippingId + ",");
                strSql.Append("'" + SafeSql(model.ShippingName) + "',");
                strSql.Append("" + model.ShippingFee + ",");
                strSql.Append("" + model.PayId + ",");
                strSql.Append("'" + SafeSql(model.PayName) + "',");
                strSql.Append("" + model.PayType + ",");
                strSql.Append("" + model.OrderPrice + ",");
                strSql.Append("'" + SafeSql(model.OrderPS) + "',");
                strSql.Append("'" + model.CreateDate + "',");
                strSql.Append("'" + SafeSql(model.Creater) + "',");
                strSql.Append("'" + model.ConfirmDate + "',");
                strSql.Append("'" + SafeSql(model.Confirmer) + "',");
                strSql.Append("'" + model.PayDate + "',");
                strSql.Append("'" + model.ShippingDate + "',");
                strSql.Append("'" + SafeSql(model.InvoiceInfo) + "',");
                strSql.Append("" + model.IsInvoice + ",");
                strSql.Append("" + model.InvoiceTax + ",");
                strSql.Append("" + model.OrderBalance + ",");
                strSql.Append("" + model.BalanceType + ",");
                strSql.Append("" + model.BalanceValue + ",");
                strSql.Append("" + model.OrderFrom + ",");
                strSql.Append("" + model.Integral + ",");
                strSql.Append("" + model.HandlingCharge + ",");
                strSql.Append("'" + SafeSql(model.Booker) + "',");
                strSql.Append("'" + SafeSql(model.BookerMobile) + "',");
                strSql.Append("'" + SafeSql(model.BookerAddress) + "',");
                strSql.Append("" + model.ShipFeePayType + ",");
                strSql.Append("'" + SafeSql(model.OperRemark) + "',");
                strSql.Append("'" + SafeSql(model.ShipOrderCode) + "',");
                strSql.Append("'" + SafeSql(model.ShopId) + "',");
                strSql.Append("" + model.IsNeedCard + ",");
                strSql.Append("" + model.IsHaveCard + ",");
                strSql.Append("" + model.SwitchCity + ",");
                strSql.Append("'" + SafeSql(model.Water) + "',");
                strSql.Append("" + model.LogistShipFee + ",");
                strSql.Append("'" + model.SuccessDate + "'");
                strSql.Append(")");

                int iReturn = SqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSql.ToString());


                mt_OrderGoods modelOrderGoods = new mt_OrderGoods();
                modelOrderGoods.ShopId = mtGoods.ShopId.ToString();
                modelOrderGoods.GoodsId = mtGoods.GoodsId;
                modelOrderGoods.GoodSn = mtGoods.GoodsSn;
                modelOrderGoods.GoodsName = mtGoods.GoodsName;
                modelOrderGoods.GoodsNumber = mtGoods.GoodsNumber;
                modelOrderGoods.GoodsPrice = mtGoods.VipPrice;
                modelOrderGoods.GoodsProperty = string.Empty;
                modelOrderGoods.MarketPrice = mtGoods.NormalPrice;
                modelOrderGoods.OrderId = orderId;
                modelOrderGoods.BuyNumber = 1;
                modelOrderGoods.Weight = (decimal)mtGoods.GoodsWeight;

                // The shared transaction is passed in so the goods line is written in the same
                // unit of work as the order row.
                bllOrderGoods.Add(modelOrderGoods, trans);


                trans.Commit();
                return orderId;
            }
            catch (SqlException e)
            {
                trans.Rollback();

                throw e;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// 拆单
        /// </summary>
        /// <param name="a_OrderList">订单实例列表</param>
        /// <param name="a_OrderGoodsList">各订单所含商品</param>
        public string AddOrder(List<mt_Order> a_OrderList, List<DataRow[]> a_OrderGoodsList)
        {
            // Splits a purchase into several orders in one transaction. a_OrderList[i] is written
            // with the goods rows in a_OrderGoodsList[i], so the second list needs at least as
            // many entries as the first.
            SqlConnection conn = new SqlConnection(sqlConnectionString);
            conn.Open();
            string orderId = "";
            SqlTransaction trans = conn.BeginTransaction();
            dbt_OrderGoods bllOrderGoods = new dbt_OrderGoods();
            mt_Order model = new mt_Order();

            string reOrderIds=string.Empty;
                

            try
            {
                // Each order gets its own number from GetBH. The whole batch shares one
                // transaction, so a SqlException on any order or line rolls back every order
                // inserted earlier in this call.
                for (int i = 0; i < a_OrderList.Count; i++)
                {

                    model = a_OrderList[i];

                    orderId = GetBH(BIZID, "", DateTime.Today);
                    // The numbers are joined with a trailing comma; for two orders numbered A and
                    // B, the result is "A,B,". An empty order list commits nothing and returns an
                    // empty string.
                    reOrderIds=reOrderIds+orderId+",";

                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("insert into T_Order(");
                    strSql.Append("OrderId,CustomerId,OrderStatus,ShippingStatus,PayStatus,Consignee,Conty,City,District,Address,PostCode,Tel,Mobile,Email,ShippingId,ShippingName,ShippingFee,PayId,PayName,PayType,OrderPrice,OrderPS,CreateDate,Creater,ConfirmDate,Confirmer,PayDate,ShippingDate,InvoiceInfo,IsInvoice,InvoiceTax,OrderBalance,BalanceType,BalanceValue,OrderFrom,Integral,HandlingCharge,Booker,BookerMobile,BookerAddress,ShipFeePayType,OperRemark,ShipOrderCode,ShopId,IsNeedCard,IsHaveCard,SwitchCity,Water,LogistShipFee,SuccessDate");
                    strSql.Append(")");
                    strSql.Append(" values (");
                    strSql.Append("'" + orderId + "',");
                    strSql.Append("'" + SafeSql(model.CustomerId) + "',");
                    strSql.Append("" + model.OrderStatus + ",");
                    strSql.Append("" + model.ShippingStatus + ",");
                    strSql.Append("" + model.PayStatus + ",");
                    strSql.Append("'" + SafeSql(model.Consignee) + "',");
                    strSql.Append("" + model.Conty + ",");
                    strSql.Append("" + model.City + ",");
                    strSql.Append("" + model.District + ",");
                    strSql.Append("'" + SafeSql(model.Address) + "',");
                    strSql.Append("'" + SafeSql(model.PostCode) + "',");
                    strSql.Append("'" + SafeSql(model.Tel) + "',");
                    strSql.Append("'" + SafeSql(model.Mobile) + "',");
                    strSql.Append("'" + SafeSql(model.Email) + "',");
                    strSql.Append("" + model.ShippingId + ",");
                    strSql.Append("'" + SafeSql(model.ShippingName) + "',");
                    strSql.Append("" + model.ShippingFee + ",");
                    strSql.Append("" + model.PayId + ",");
                    strSql.Append("'" + SafeSql(model.PayName) + "',");
                    strSql.Append("" + model.PayType + ",");
                    strSql.Append("" + model.OrderPrice + ",");
                    strSql.Append("'" + SafeSql(model.OrderPS) + "',");
                    strSql.Append("'" + model.CreateDate + "',");
                    strSql.Append("'" + SafeSql(model.Creater) + "',");
                    strSql.Append("'" + model.ConfirmDate + "',");
                    strSql.Append("'" + SafeSql(model.Confirmer) + "',");
                    strSql.Append("'" + model.PayDate + "',");
                    strSql.Append("'" + model.ShippingDate + "',");
                    strSql.Append("'" + SafeSql(model.InvoiceInfo) + "',");
                    strSql.Append("" + model.IsInvoice + ",");
                    strSql.Append("" + model.InvoiceTax + ",");
                    strSql.Append("" + model.OrderBalance + ",");
                    strSql.Append("" + model.BalanceType + ",");
                    strSql.Append("" + model.BalanceValue + ",");
                    strSql.Append("" + model.OrderFrom + ",");
                    strSql.Append("" + model.Integral + ",");
                    strSql.Append("" + model.HandlingCharge + ",");
                    strSql.Append("'" + SafeSql(model.Booker) + "',");
                    strSql.Append("'" + SafeSql(model.BookerMobile) + "',");
                    strSql.Append("'" + SafeSql(model.BookerAddress) + "',");
                    strSql.Append("" + model.ShipFeePayType + ",");
                    strSql.Append("'" + SafeSql(model.OperRemark) + "',");
                    strSql.Append("'" + SafeSql(model.ShipOrderCode) + "',");
                    strSql.Append("'" + SafeSql(model.ShopId) + "',");
                    strSql.Append("" + model.IsNeedCard + ",");
                    strSql.Append("" + model.IsHaveCard + ",");
                    strSql.Append("" + model.SwitchCity + ",");
                    strSql.Append("'" + SafeSql(model.Water) + "',");
                    strSql.Append("" + model.LogistShipFee + ",");
                    strSql.Append("'" + model.SuccessDate + "'");
                    strSql.Append(")");

                    int iReturn = SqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSql.ToString());

                    // The cart rows for order i need the same columns as in the cart overload, and
                    // every row is linked to the number generated for that order.
                    for (int j = 0; j < a_OrderGoodsList[i].Length; j++)
                    {
                        mt_OrderGoods modelOrderGoods = new mt_OrderGoods();
                        modelOrderGoods.ShopId = a_OrderGoodsList[i][j]["ShopId"].ToString();
                        modelOrderGoods.GoodsId = a_OrderGoodsList[i][j]["GoodsId"].ToString();
                        modelOrderGoods.GoodSn = a_OrderGoodsList[i][j]["GoodsSn"].ToString();
                        modelOrderGoods.GoodsName = a_OrderGoodsList[i][j]["GoodsName"].ToString();
                        modelOrderGoods.GoodsNumber = int.Parse(a_OrderGoodsList[i][j]["GoodsNumber"].ToString());
                        modelOrderGoods.GoodsPrice = decimal.Parse(a_OrderGoodsList[i][j]["GoodsPrice"].ToString());
                        modelOrderGoods.GoodsProperty = a_OrderGoodsList[i][j]["GoodsProperty"].ToString();
                        modelOrderGoods.MarketPrice = decimal.Parse(a_OrderGoodsList[i][j]["MarketPrice"].ToString());
                        modelOrderGoods.OrderId = orderId;
                        modelOrderGoods.BuyNumber = int.Parse(a_OrderGoodsList[i][j]["BuyNumber"].ToString());
                        modelOrderGoods.Weight = decimal.Parse(a_OrderGoodsList[i][j]["Weight"].ToString());
                        bllOrderGoods.Add(modelOrderGoods, trans);
                    }
                }
                trans.Commit();
                // Returns the comma-joined list of all generated numbers, in the same order as
                // a_OrderList, only after the commit succeeds.
                return reOrderIds;
            }
            catch (SqlException e)
            {
                // All orders and lines from this call are undone together before the SqlException
                // is rethrown.
                trans.Rollback();

                throw e;
            }
            finally
            {
                conn.Close();
            }
        }


        /// <summary>
        /// Adds up BuyNumber over all goods lines for the given goods ID whose order has
        /// OrderStatus 7, and returns the total as text.
        /// </summary>
        public string getTurnover(string goodsID)
        {
            StringBuilder strSql;
            DataSet ds;

            // An empty or all-space goodsID returns an empty string without querying, and a null
            // goodsID throws at Trim.
            if (goodsID.Trim() != "")
            {
                strSql = new StringBuilder();
                // The join matches orders to their goods lines through the OrderId text, not the
                // numeric ID.
                strSql.Append("select sum(b.buynumber) as Turnover from t_order a,t_ordergoods b where a.OrderStatus=7 and a.orderid=b.orderid");
                strSql.Append(" and b.goodsid='" + SafeSql(goodsID) + "'");
                ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());

                if (ds.Tables[0].Rows.Count > 0)
                {
                    // With no matching lines, SUM yields NULL, which reads back as an empty
                    // string, so callers must handle "" as well as a number such as "15".
                    return ds.Tables[0].Rows[0]["Turnover"].ToString();
                }
                else
                {
                    return "";
                }
            }
            else
            {
                // The same empty string is returned here as for a query that finds nothing, so
                // callers cannot tell the two cases apart.
                return "";
            }
        }
		#endregion  BasicMethod
	}
}
