/*
 * Provides data access for the T_Goods product table by building SQL text and running it through
 * SqlHelper against a connection string read from configuration. Values are spliced into the SQL
 * text: strings pass through EscapeSql, and ids pass through IdValue or IdList, which reparse them
 * as integers first. Add inserts a row and returns its identity, and GetModel maps one row to an
 * mt_Goods1. The list methods return DataSets filtered by where text that the caller supplies, and
 * the Update family changes single columns for one id or a comma-separated batch of ids. Update
 * calls getLoginfo, which reads the stored row through GetModel before it is overwritten, so the
 * comparison sees the old values.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using ObneLin.CMS.Model;
using System.Configuration;
using ObneLin.CMS.Config;

namespace ObneLin.CMS.SqlServerTask
{
    /// <summary>
    /// Holds no per-call state apart from the logger. Every method runs its own command through
    /// SqlHelper with the shared static connection string, so instances can be created freely, as
    /// getLoginfo does.
    /// </summary>
    public class dbt_Goods1
    {
        /// <summary>
        /// Read once, when the type is first used. Every query in this class runs against this
        /// connection string.
        /// </summary>
        public static readonly string sqlConnectionString =
            ConfigurationManager.AppSettings["SQLConnString"];

        /// <summary>
        /// Read from the BIZ app setting at type initialization, through the older
        /// ConfigurationSettings API.
        /// </summary>
        public static readonly string BIZID =
            System.Configuration.ConfigurationSettings.AppSettings["BIZ"];

        /// <summary>
        /// Log channel named hdsinfo. Only UpdateTop writes to it, recording its SQL before the
        /// statement runs.
        /// </summary>
        private log4net.ILog logger = log4net.LogManager.GetLogger("hdsinfo");	
        public dbt_Goods1()
        { }

        /// <summary>
        /// 订单号
        /// </summary>
        /// <param name="name"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        private string GetBH(string name, string m, DateTime date)
        {
            // Delegates to sCommon.GetBH with the name and date; the m parameter is not passed on.
            sCommon sc = new sCommon();
            string bh = "";
            // bh goes in by reference as an empty string and is then replaced by the call's return
            // value, so the result is whatever GetBH returns.
            bh = sc.GetBH(name, date, ref bh);
            return bh;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value stays inside a quoted SQL literal; for
            // example, O'Brien becomes O''Brien. Null becomes an empty string, so a null property
            // is written as ''.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 将编号规范为整数文本
        /// </summary>
        private static string IdValue(string id)
        {
            // Trims whitespace, then surrounding single quotes, and parses the rest as a signed
            // 64-bit integer with invariant culture. So " '0042' " becomes "42", and "-7" stays
            // "-7". Null, empty, "1.5", "' 5'" or a value beyond long range throws FormatException
            // or OverflowException before any SQL is built.
            return long.Parse((id ?? "").Trim().Trim('\''), System.Globalization.NumberStyles.AllowLeadingSign,
                System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 将逗号分隔的编号列表规范为整数文本
        /// </summary>
        private static string IdList(string ids)
        {
            // Splits on commas and normalizes each part with IdValue, so "3, 5,'7'" yields "3,5,7"
            // for an IN list. Any empty part, as from an empty string or the trailing comma in
            // "1,2,", makes IdValue throw, so the statement never runs with a partial list.
            string[] parts = (ids ?? "").Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = IdValue(parts[i]);
            }
            return string.Join(",", parts);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public string Add(mt_Goods1 model, string a_strUserName, string AddFrom)
        {
            string gid = "";
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into T_Goods(");
            // The values appended below follow the same order as this column list, one value per
            // column. A new column needs its value added at the matching position.
            strSql.Append(
                "GoodsName,GoodsSn,pym,GoodsType,BrandId,GoodsNumber,NormalPrice,VipPrice,BalanceType,BalancePrice,GoodsWeight,Place,Format,Book,IsTop,IsBest,IsNew,IsHot,Sort,GoodsInfo,OtherInfo,Keywords,Creater,CreateDate,UserName,IsCheck,IsDel,CommentsCount,ViewCount,ClassId,ShopId,assume,SellCount,modifydate,LogUrl,LogPicName,Special,SpecialBegin,SpecialEnd,SpecialPrice");
            strSql.Append(")");
            strSql.Append(" values (");
            // Text columns are wrapped in quotes after EscapeSql. Numeric and flag fields are
            // appended through their default string conversion, without quotes.
            strSql.Append("'" + EscapeSql(model.GoodsName) + "',");
            strSql.Append("'" + EscapeSql(model.GoodsSn) + "',");
            strSql.Append("'" + EscapeSql(model.PYM) + "',");
            strSql.Append(model.GoodsType + ",");
            strSql.Append(model.BrandId + ",");
            strSql.Append(model.GoodsNumber + ",");
            strSql.Append(model.NormalPrice + ",");
            strSql.Append(model.VipPrice + ",");
            strSql.Append(model.BalanceType + ",");
            strSql.Append(model.BalancePrice + ",");
            strSql.Append(model.GoodsWeight + ",");
            strSql.Append("'" + EscapeSql(model.Place) + "',");
            strSql.Append("'" + EscapeSql(model.Format) + "',");
            strSql.Append(model.Book + ",");
            strSql.Append(model.IsTop + ",");
            strSql.Append(model.IsBest + ",");
            strSql.Append(model.IsNew + ",");
            strSql.Append(model.IsHot + ",");
            strSql.Append(model.Sort + ",");
            strSql.Append("'" + EscapeSql(model.GoodsInfo) + "',");
            strSql.Append("'" + EscapeSql(model.OtherInfo) + "',");
            strSql.Append("'" + EscapeSql(model.Keywords) + "',");
            strSql.Append("'" + EscapeSql(model.Creater) + "',");
            // Dates are quoted but not escaped. The DateTime's default current-culture string is
            // the text SQL Server has to parse.
            strSql.Append("'" + model.CreateDate + "',");
            strSql.Append("'" + EscapeSql(model.UserName) + "',");
            strSql.Append(model.IsCheck + ",");
            strSql.Append(model.IsDel + ",");
            strSql.Append(model.CommentsCount + ",");
            strSql.Append(model.ViewCount + ",");
            strSql.Append(model.ClassId + ",");
            strSql.Append(model.ShopId + ",");
            strSql.Append(model.Assume + ",");
            strSql.Append(model.SellCount + ",");
            strSql.Append("'" + model.modifydate + "',");
            strSql.Append("'" + EscapeSql(model.LogUrl) + "',");
            strSql.Append("'" + EscapeSql(model.LogPicName) + "',");
            strSql.Append(model.Special + ",");
            strSql.Append("'" + model.SpecialBegin + "',");
            strSql.Append("'" + model.SpecialEnd + "',");
            // SpecialPrice is the last value, so it carries no trailing comma before the closing
            // parenthesis.
            strSql.Append(model.SpecialPrice);
            strSql.Append(")");
            // The second statement in the same batch selects @@IDENTITY, the last identity value
            // generated in this session. That value is what ExecuteScalar hands back as the new
            // row's id.
            strSql.Append(";select @@IDENTITY");
            try
            {
                // ToString turns the returned identity into the text given to the caller; for
                // example, an identity of 123 returns "123".
                gid = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString()).ToString();
            }
            catch (SqlException exp)
            {
                // Only SqlException is caught here, and it is rethrown, so database errors reach
                // the caller. Other exceptions pass through as they are.
                throw exp;
            }
            return gid;
        }
    

        /// <summary>
        /// 更新商品库存数... GoodsNumber(库存) 在每个销售网点上，GoodsNumber为0时  要做缺货登记 记上在售数量 在到货 减去 现有库存 减去缺货 大于0 数量就可以显示本网点 可以购买 购买即减去总在售数量 goodsnum-1.
        /// </summary>
        public  void  Updategoodsnum(string  goodsid ){

            // Decrements stock by one inside a single UPDATE, with a floor of zero: 3 becomes 2, 1
            // becomes 0, and 0 stays 0. The read and the write of GoodsNumber happen on the server
            // in one statement.
            StringBuilder strSql = new StringBuilder();

            strSql.Append("update T_Goods set ");
            strSql.Append("GoodsNumber=CASE WHEN GoodsNumber>0 THEN GoodsNumber-1 ELSE 0 END");

            // IdValue accepts only a single integer, so the WHERE clause targets one GoodsId.
            strSql.Append(" where GoodsId=" + IdValue(goodsid) + " ");

            // If no row has this id, the statement changes nothing and raises no error.
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());        
        
        }

        /// <summary>
        /// 恢复商品库存数 goodsnum+1.
        /// </summary>
        public void Updategoodsnum2(string goodsid)
        {

            // Adds one to stock with no upper bound and no check. It is not an exact inverse of
            // Updategoodsnum: a decrement at 0 leaves 0, and this call then makes it 1.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Goods set ");
            strSql.Append("GoodsNumber=GoodsNumber+1");

            strSql.Append(" where GoodsId=" + IdValue(goodsid) + " ");

            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());

        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(mt_Goods1 model, string a_strUserName, string AddFrom)
        {
            // getLoginfo has to run before the UPDATE, because it reads the stored row through
            // GetModel to compare it with the model. If no row has this GoodsId, GetModel returns
            // null and getLoginfo throws before anything is written.
            string loginfo = getLoginfo(model.GoodsId, model); 
            StringBuilder strSql = new StringBuilder();
            // The columns pym, IsTop, Creater, CreateDate, UserName and ShopId are not in this SET
            // list, so they keep their stored values. UpdateTop is the method here that changes
            // IsTop.
            strSql.Append("update T_Goods set ");
            strSql.Append("GoodsName='" + EscapeSql(model.GoodsName) + "',");
            strSql.Append("GoodsSn='" + EscapeSql(model.GoodsSn) + "',");
            strSql.Append("GoodsType=" + model.GoodsType + ",");
            strSql.Append("BrandId=" + model.BrandId + ",");
            strSql.Append("GoodsNumber=" + model.GoodsNumber + ",");
            strSql.Append("NormalPrice=" + model.NormalPrice + ",");
            strSql.Append("VipPrice=" + model.VipPrice + ",");
            strSql.Append("BalanceType=" + model.BalanceType + ",");
            strSql.Append("BalancePrice=" + model.BalancePrice + ",");
            strSql.Append("GoodsWeight=" + model.GoodsWeight + ",");
            strSql.Append("Place='" + EscapeSql(model.Place) + "',");
            strSql.Append("Format='" + EscapeSql(model.Format) + "',");
            strSql.Append("Book=" + model.Book + ",");
            strSql.Append("IsBest=" + model.IsBest + ",");
            strSql.Append("IsNew=" + model.IsNew + ",");
            strSql.Append("IsHot=" + model.IsHot + ",");
            strSql.Append("Sort=" + model.Sort + ",");
            strSql.Append("GoodsInfo='" + EscapeSql(model.GoodsInfo) + "',");
            strSql.Append("OtherInfo='" + EscapeSql(model.OtherInfo) + "',");
            strSql.Append("Keywords='" + EscapeSql(model.Keywords) + "',");
            strSql.Append("IsCheck=" + model.IsCheck + ",");
            strSql.Append("IsDel=" + model.IsDel + ",");
            strSql.Append("CommentsCount=" + model.CommentsCount + ",");
            strSql.Append("ViewCount=" + model.ViewCount + ",");
            strSql.Append("ClassId=" + model.ClassId + ",");
            strSql.Append("assume=" + model.Assume + ",");
            strSql.Append("SellCount=" + model.SellCount + ",");
            strSql.Append("modifydate='" + model.modifydate + "',");
            strSql.Append("LogUrl='" + EscapeSql(model.LogUrl) + "',");
            strSql.Append("LogPicName='" + EscapeSql(model.LogPicName) + "',");
            strSql.Append("Special=" + model.Special + ",");
            strSql.Append("SpecialBegin='" + model.SpecialBegin + "',");
            strSql.Append("SpecialEnd='" + model.SpecialEnd + "',");
            // As in Add, the last SET item has no trailing comma. The WHERE clause targets the
            // single id normalized by IdValue.
            strSql.Append("SpecialPrice=" + model.SpecialPrice);
            strSql.Append(" where GoodsId=" + IdValue(model.GoodsId) + " ");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());

        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int GoodsId)
        {

            // GoodsId is already an int, so it is appended directly without IdValue. An id that
            // matches no row deletes nothing and raises no error.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete T_Goods ");
            strSql.Append(" where GoodsId=" + GoodsId + " ");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());


        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public mt_Goods1 GetModel(string GoodsId)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" from T_Goods ");
            strSql.Append(" where GoodsId=" + IdValue(GoodsId) + " ");

            mt_Goods1 model = new mt_Goods1();
            // A GoodsId that is not an integer throws in IdValue before the query runs. A valid id
            // with no row leads to the null return below, so callers must check for null.
            DataSet ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
            // Only the first row of the first table is mapped.
            if (ds.Tables[0].Rows.Count > 0)
            {
                model.GoodsId = ds.Tables[0].Rows[0]["GoodsId"].ToString();
                model.GoodsName = ds.Tables[0].Rows[0]["GoodsName"].ToString();
                 model.GoodsSn = ds.Tables[0].Rows[0]["GoodsSn"].ToString();
                 model.PYM = ds.Tables[0].Rows[0]["PYM"].ToString();
                // A database NULL turns into an empty string through ToString. So each numeric or
                // date field is parsed only when its column holds a value; otherwise the model
                // keeps its default.
                if (ds.Tables[0].Rows[0]["GoodsType"].ToString() != "")
                {
                    model.GoodsType = int.Parse(ds.Tables[0].Rows[0]["GoodsType"].ToString());
                }
                if (ds.Tables[0].Rows[0]["BrandId"].ToString() != "")
                {
                    model.BrandId = int.Parse(ds.Tables[0].Rows[0]["BrandId"].ToString());
                }
                if (ds.Tables[0].Rows[0]["GoodsNumber"].ToString() != "")
                {
                    model.GoodsNumber = int.Parse(ds.Tables[0].Rows[0]["GoodsNumber"].ToString());
                }
                if (ds.Tables[0].Rows[0]["NormalPrice"].ToString() != "")
                {
                    // decimal.Parse and DateTime.Parse use the current culture, the same culture
                    // ToString used to produce the text, so the round trip matches.
                    model.NormalPrice = decimal.Parse(ds.Tables[0].Rows[0]["NormalPrice"].ToString());
                }
                if (ds.Tables[0].Rows[0]["VipPrice"].ToString() != "")
                {
                    model.VipPrice = decimal.Parse(ds.Tables[0].Rows[0]["VipPrice"].ToString());
                }
                if (ds.Tables[0].Rows[0]["BalanceType"].ToString() != "")
                {
                    model.BalanceType = int.Parse(ds.Tables[0].Rows[0]["BalanceType"].ToString());
                }
                if (ds.Tables[0].Rows[0]["BalancePrice"].ToString() != "")
                {
                    model.BalancePrice = decimal.Parse(ds.Tables[0].Rows[0]["BalancePrice"].ToString());
                }
                if (ds.Tables[0].Rows[0]["GoodsWeight"].ToString() != "")
                {
                    model.GoodsWeight = int.Parse(ds.Tables[0].Rows[0]["GoodsWeight"].ToString());
                }
                model.Place = ds.Tables[0].Rows[0]["Place"].ToString();
                model.Format = ds.Tables[0].Rows[0]["Format"].ToString();
                if (ds.Tables[0].Rows[0]["Book"].ToString() != "")
                {
                    model.Book = int.Parse(ds.Tables[0].Rows[0]["Book"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IsTop"].ToString() != "")
                {
                    model.IsTop = int.Parse(ds.Tables[0].Rows[0]["IsTop"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IsBest"].ToString() != "")
                {
                    model.IsBest = int.Parse(ds.Tables[0].Rows[0]["IsBest"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IsNew"].ToString() != "")
                {
                    model.IsNew = int.Parse(ds.Tables[0].Rows[0]["IsNew"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IsHot"].ToString() != "")
                {
                    model.IsHot = int.Parse(ds.Tables[0].Rows[0]["IsHot"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Sort"].ToString() != "")
                {
                    model.Sort = int.Parse(ds.Tables[0].Rows[0]["Sort"].ToString());
                }
                else
                {
                    // Sort is the one field that is set to 0 explicitly when its column is NULL.
                    model.Sort = 0;
                }
                // Text columns are copied as they are, with NULL becoming an empty string. So the
                // strings on the old row that getLoginfo trims are never null.
                model.GoodsInfo = ds.Tables[0].Rows[0]["GoodsInfo"].ToString();
                model.OtherInfo = ds.Tables[0].Rows[0]["OtherInfo"].ToString();
                model.Keywords = ds.Tables[0].Rows[0]["Keywords"].ToString();
                model.Creater = ds.Tables[0].Rows[0]["Creater"].ToString();
                if (ds.Tables[0].Rows[0]["CreateDate"].ToString() != "")
                {
                    model.CreateDate = DateTime.Parse(ds.Tables[0].Rows[0]["CreateDate"].ToString());
                }
                model.UserName = ds.Tables[0].Rows[0]["UserName"].ToString();
                if (ds.Tables[0].Rows[0]["IsCheck"].ToString() != "")
                {
                    model.IsCheck = int.Parse(ds.Tables[0].Rows[0]["IsCheck"].ToString());
                }
                if (ds.Tables[0].Rows[0]["IsDel"].ToString() != "")
                {
                    model.IsDel = int.Parse(ds.Tables[0].Rows[0]["IsDel"].ToString());
                }
                if (ds.Tables[0].Rows[0]["CommentsCount"].ToString() != "")
                {
                    model.CommentsCount = int.Parse(ds.Tables[0].Rows[0]["CommentsCount"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ViewCount"].ToString() != "")
                {
                    model.ViewCount = int.Parse(ds.Tables[0].Rows[0]["ViewCount"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ClassId"].ToString() != "")
                {
                    model.ClassId = int.Parse(ds.Tables[0].Rows[0]["ClassId"].ToString());
                }
                if (ds.Tables[0].Rows[0]["ShopId"].ToString() != "")
                {
                    model.ShopId = int.Parse(ds.Tables[0].Rows[0]["ShopId"].ToString());
                }
                if (ds.Tables[0].Rows[0]["assume"].ToString() != "")
                {
                    model.Assume = int.Parse(ds.Tables[0].Rows[0]["assume"].ToString());
                }
                if (ds.Tables[0].Rows[0]["SellCount"].ToString() != "")
                {
                    model.SellCount = int.Parse(ds.Tables[0].Rows[0]["SellCount"].ToString());
                }
                model.LogUrl = ds.Tables[0].Rows[0]["LogUrl"].ToString();
                model.LogPicName = ds.Tables[0].Rows[0]["LogPicName"].ToString();
                if (ds.Tables[0].Rows[0]["Special"].ToString() != "")
                {
                    model.Special = int.Parse(ds.Tables[0].Rows[0]["Special"].ToString());
                }
                if (ds.Tables[0].Rows[0]["SpecialPrice"].ToString() != "")
                {
                    model.SpecialPrice = decimal.Parse(ds.Tables[0].Rows[0]["SpecialPrice"].ToString());
                }
                if (ds.Tables[0].Rows[0]["SpecialBegin"].ToString() != "")
                {
                    model.SpecialBegin = DateTime.Parse(ds.Tables[0].Rows[0]["SpecialBegin"].ToString());
                }
                if (ds.Tables[0].Rows[0]["SpecialEnd"].ToString() != "")
                {
                    model.SpecialEnd = DateTime.Parse(ds.Tables[0].Rows[0]["SpecialEnd"].ToString());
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
            // strWhere is appended after WHERE as raw SQL text, for example "ischeck=1 and
            // classid=5". An empty or whitespace-only string returns the whole table, and null
            // throws at Trim.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM T_Goods ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }


        /// <summary>
        /// 获得数据列表 前台 显示三类商品
        /// </summary>
        public DataSet GetListZX(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();


            // Joins goods to t_user on username to add the owner's TrueName. It always keeps only
            // goods with ischeck = 1 and book = 1.
            strSql.Append("select b.TrueName,a.GoodsId,a.GoodsName,a.GoodsType,a.pym,a.BrandId,a.GoodsNumber,a.NormalPrice,a.VipPrice,a.GoodsWeight,a.Place,a.Format,a.Book,a.IsBest,a.IsNew,a.IsHot,a.Keywords,a.IsCheck,a.IsDel,a.classid,a.shopid ");
            strSql.Append(" FROM T_Goods a,t_user b ");
            strSql.Append(" where ischeck = 1 and book=1 and a.username = b.username");
            if (strWhere.Trim() != "")
            {
                // Unlike GetList, no WHERE or AND is inserted here, so strWhere must start with
                // its own connector, for example " and a.classid=5 order by a.goodsid". A
                // condition without a connector would run straight into the last fixed condition.
                strSql.Append(strWhere);
            }
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }




        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetSellCountByTop(string strWhere, int intCount)
        {
            StringBuilder strSql = new StringBuilder();
            // TOP takes intCount rows, but no ORDER BY is added. Which rows come back depends on
            // strWhere carrying its own ordering, for example "ischeck=1 order by SellCount desc".
            strSql.Append("select top  " + intCount + "  GoodsId,GoodsName,GoodsSn,GoodsType,BrandId,GoodsNumber,NormalPrice,VipPrice,BalanceType,BalancePrice,GoodsWeight,Place,Format,Book,IsBest,IsNew,IsHot,GoodsInfo,OtherInfo,Keywords,Creater,CreateDate,UserName,IsCheck,IsDel,CommentsCount,ViewCount ");
            strSql.Append(" FROM T_Goods ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }

            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }
        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public DataSet GetListByTop(string strWhere, int n)
        {
            StringBuilder strSql = new StringBuilder();
            // Selects only the fields a short product list needs. As in GetSellCountByTop,
            // filtering and order come from strWhere, and n = 0 returns an empty table.
            strSql.Append("select top " + n + " goodsid,goodsname,goodstype,vipprice,logurl,logpicname,SpecialPrice");
            strSql.Append(" FROM T_Goods ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// 更新新品推荐状态
        /// </summary>
        public void UpdateIsNew(string goodsid, int isnew)
        {
            // The flag is an int appended as is, and IdList lets one call change many goods: "4,9"
            // sets isnew on both rows in one statement.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Goods set ");
            strSql.Append("isnew=" + isnew);
            strSql.Append(" where GoodsId in (" + IdList(goodsid) + ")");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
        }


        /// <summary>
        /// 更新最佳推荐状态
        /// </summary>
        public void UpdateBest(string goodsid, int isbest, string a_strUserName)
        {
            // Follows the same batch pattern as UpdateIsNew, for the isbest column.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Goods set ");
            strSql.Append("isbest=" + isbest);
            strSql.Append(" where GoodsId in (" + IdList(goodsid) + ")");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// 更新热销推荐状态
        /// </summary>
        public void UpdateHot(string goodsid, int ishot, string a_strUserName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Goods set ");
            strSql.Append("ishot=" + ishot);
            strSql.Append(" where GoodsId in (" + IdList(goodsid) + ")");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// 更新首页推荐状态
        /// </summary>
        public void UpdateScore(string goodsid, int isscore, string a_strUserName)
        {
            // Writes isscore, a column that Add, Update and GetModel do not touch, so within this
            // class it is set only here.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Goods set ");
            strSql.Append("isscore=" + isscore);
            strSql.Append(" where GoodsId in (" + IdList(goodsid) + ")");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
        }


        /// <summary>
        /// 更新预定推荐状态
        /// </summary>
        public void UpdateBook(string goodsid, int book, string a_strUserName)
        {
            // GetListZX requires book = 1, so clearing this flag removes the goods from that list.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Goods set ");
            strSql.Append("book=" + book);
            strSql.Append(" where GoodsId in (" + IdList(goodsid) + ")");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
        }
        /// <summary>
        /// 更新固顶推荐状态
        /// </summary>
        public void UpdateTop(string goodsid, int istop, string a_strUserName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Goods set ");
            strSql.Append("istop=" + istop);
            strSql.Append(" where GoodsId in (" + IdList(goodsid) + ")");
            // The full statement, id list included, is logged before it runs, so the log shows the
            // attempt even if the update then fails.
            logger.Info("固顶或者取消固顶的数据" + strSql.ToString());
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// 更新审核状态
        /// </summary>
        public void UpdateAud(string goodsid, int ischeck, string a_strUserName)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Goods set ");
            // GetListZX requires ischeck = 1, so this flag controls whether the goods appear
            // there.
            strSql.Append("ischeck=" + ischeck);
            strSql.Append(" where GoodsId in (" + IdList(goodsid) + ")");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// 更新最后修改日期
        /// </summary>
        public void UpdateModifydate(string goodsid, DateTime modifydate)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Goods set ");
            // The date is quoted in its default current-culture string form, the same way Add and
            // Update write dates.
            strSql.Append("modifydate='" + modifydate + "'");
            strSql.Append(" where GoodsId in (" + IdList(goodsid) + ")");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// 删除图片
        /// </summary>
        public void DelPic(string goodsid)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Goods set ");
            // Sets both image columns to empty strings in one statement; no other column changes.
            strSql.Append("LogUrl='',");
            strSql.Append("LogPicName=''");
            strSql.Append(" where GoodsId=" + IdValue(goodsid));
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
        }


        /// <summary>
        /// 得到商品类型
        /// </summary>
        public string getGoodsType(string strGoodsId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  GoodsId,GoodsName,GoodsSn,GoodsType");
            strSql.Append(" FROM T_Goods ");
            // With a blank id no WHERE is added, so the type of whichever row comes first is
            // returned. A null id throws at Trim.
            if (strGoodsId.Trim() != "")
            {
                strSql.Append(" where GoodsId=" + IdValue(strGoodsId));
            }
            DataSet ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
            // When no row matches, the result is an empty string rather than null.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0].Rows[0]["GoodsType"].ToString();
            }
            else
            {
                return "";
            }

        }

        /// <summary>
        /// 更新浏览次数
        /// </summary>
        public void UpdateViewCount(string goodsid)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Goods set ");
            strSql.Append("ViewCount=ViewCount+1 ");
            strSql.Append(" where GoodsId=" + IdValue(goodsid));
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
        }
        /// <summary>
        /// Returns the GoodsType of the first goods row in the given class or in any class below
        /// it, found through t_class.parentpath.
        /// </summary>
        public string getGoodsTypeByClassID(string categoryId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  GoodsId,GoodsName,GoodsSn,GoodsType");
            strSql.Append(" FROM T_Goods ");
            if (categoryId.Trim() != "")
            {
                string classId = IdValue(categoryId);
                // parentpath is wrapped in commas before the LIKE, so only whole ids match. For id
                // 3, ",1,3,8," matches '%,3,%', but ",1,13," does not.
                strSql.Append(" where ( classid=" + classId + " or classid in (SELECT classid FROM t_class WHERE ',' + parentpath + ',' LIKE '%," + classId + ",%') )");

            }
            DataSet ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Only the first row's type is used, so a class tree that holds several types
                // returns whichever row the server reads first.
                return ds.Tables[0].Rows[0]["GoodsType"].ToString();
            }
            else
            {
                return "2"; //这是为了老数据 的需要 支持两种模式
            }
        }

        /// <summary>
        /// 更新销售额
        /// </summary>
        public void UpdateSellCount(int intSellCount, string goodsid)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Goods set ");
            // Replaces SellCount with the given total instead of adding to it, so callers pass the
            // full new figure.
            strSql.Append("SellCount=" + intSellCount);
            strSql.Append(" where GoodsId=" + IdValue(goodsid));
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
        }
        /// <summary>
        /// 商品修改前后的变更说明
        /// </summary>
        public string getLoginfo(string goodsid, mt_Goods1 mGoods)
        {
            string s = "";
            // Reads the stored row through a fresh instance. When no row matches, oldgoods is null
            // and the first comparison throws NullReferenceException.
            dbt_Goods1 bll = new dbt_Goods1();
            mt_Goods1 oldgoods = bll.GetModel(goodsid);

            // Text fields are compared after Trim, so "Tea " and "Tea" count as equal. A null
            // string on mGoods throws at Trim.
            if (oldgoods.GoodsName.Trim() != mGoods.GoodsName.Trim())    
            {
                // Each difference appends one segment that names the field and gives the old value
                // and the new one, ending with a full-width semicolon and two spaces. If nothing
                // differs, the result stays an empty string.
                s = s + "商品名称由 " + oldgoods.GoodsName + " 改为 " + mGoods.GoodsName.Trim() + "；  ";
            }
            if (oldgoods.GoodsType != mGoods.GoodsType)
            {
                s = s + "商品类型由 " + oldgoods.GoodsType + " 改为 " + mGoods.GoodsType + "；  ";
            }
            if (oldgoods.ClassId != mGoods.ClassId)
            {
                s = s + "商品分类由 " + oldgoods.ClassId + " 改为 " + mGoods.ClassId + "；  ";
            }
            if (oldgoods.BrandId != mGoods.BrandId)
            {
                s = s + "品牌由 " + oldgoods.BrandId + " 改为 " + mGoods.BrandId + "；  ";
            }
            if (oldgoods.Place.Trim() != mGoods.Place.Trim())
            {
                s = s + "产地由 " + oldgoods.Place + " 改为 " + mGoods.Place.Trim() + "；  ";
            }
            if (oldgoods.Format.Trim() != mGoods.Format.Trim())
            {
                s = s + "规格由 " + oldgoods.Format + " 改为 " + mGoods.Format.Trim() + "；  ";
            }
            if (oldgoods.GoodsWeight != mGoods.GoodsWeight)
            {
                s = s + "重量由 " + oldgoods.GoodsWeight + " 改为 " + mGoods.GoodsWeight + "；  ";
            }
             if (oldgoods.Keywords.Trim() != mGoods.Keywords.Trim())
             {
                 s = s + "关键字由 " + oldgoods.Keywords + " 改为 " + mGoods.Keywords.Trim() + "；  ";
             }
             if (oldgoods.GoodsNumber != mGoods.GoodsNumber)
             {
                 s = s + "库存由 " + oldgoods.GoodsNumber + " 改为 " + mGoods.GoodsNumber + "；  ";
             }
             if (oldgoods.IsTop != mGoods.IsTop)
             {
                 s = s + "是否固顶由 " + oldgoods.IsTop + " 改为 " + mGoods.IsTop + "；  ";
             }
             if (oldgoods.IsHot != mGoods.IsHot)
             {
                 s = s + "是否热门由 " + oldgoods.IsHot + " 改为 " + mGoods.IsHot + "；  ";
             }
             if (oldgoods.IsNew != mGoods.IsNew)
             {
                 s = s + "是否最新由 " + oldgoods.IsNew + " 改为 " + mGoods.IsNew + "；  ";
             }
             if (oldgoods.GoodsInfo.Trim() != mGoods.GoodsInfo.Trim())
            {
                s = s + "商品简介由 " + oldgoods.GoodsInfo + " 改为 " + mGoods.GoodsInfo.Trim() + "；  ";
            }

             // The two prices here are compared as text, so equal values with a different scale,
             // such as 10.0 and 10.00, count as changed. SpecialPrice and BalancePrice below
             // compare the decimal values directly.
             if (oldgoods.NormalPrice.ToString() != mGoods.NormalPrice.ToString())
            {
                s = s + "市场价由 " + oldgoods.NormalPrice + " 改为 " + mGoods.NormalPrice + "；  ";
            }

            if (oldgoods.VipPrice.ToString() != mGoods.VipPrice.ToString())
            {
                s = s + "号百价由 " + oldgoods.VipPrice + " 改为 " + mGoods.VipPrice + "；  ";
            }
             if (oldgoods.Special != mGoods.Special)
             {
                 s = s + "是否特价由 " + oldgoods.Special + " 改为 " + mGoods.Special + "；  ";
             }
             if (oldgoods.Book != mGoods.Book)
             {
                 s = s + "是否可预订由 " + oldgoods.Book + " 改为 " + mGoods.Book + "；  ";
             }

             // DateTime inequality compares exact ticks, so a change of only seconds is reported.
             if (oldgoods.SpecialBegin != mGoods.SpecialBegin)
             {
                 s = s + "特价开始时间由 " + oldgoods.SpecialBegin + " 改为 " + mGoods.SpecialBegin + "；  ";
             }

             if (oldgoods.SpecialEnd != mGoods.SpecialEnd)
             {
                 s = s + "特价结束时间由 " + oldgoods.SpecialEnd + " 改为 " + mGoods.SpecialEnd + "；  ";
             }
             if (oldgoods.SpecialPrice != mGoods.SpecialPrice)
             {
                 s = s + "特价由 " + oldgoods.SpecialPrice + " 改为 " + mGoods.SpecialPrice + "；  ";
             }
             if (oldgoods.BalanceType != mGoods.BalanceType)
             {
                 s = s + "返佣方式由 " + oldgoods.BalanceType + " 改为 " + mGoods.BalanceType + "；  ";
             }
             if (oldgoods.BalancePrice != mGoods.BalancePrice)
             {
                 s = s + "佣金值由 " + oldgoods.BalancePrice + " 改为 " + mGoods.BalancePrice + "；  ";
             }
             if (oldgoods.IsCheck != mGoods.IsCheck)
             {
                 s = s + "是否审核由 " + oldgoods.IsCheck + " 改为 " + mGoods.IsCheck + "；  ";
             }
             if (oldgoods.Assume != mGoods.Assume)
             {
                 s = s + "配送方式由 " + oldgoods.Assume + " 改为 " + mGoods.Assume + "；  ";
             }

            // Only the fields checked above are reported; changes to other columns, such as
            // GoodsSn or OtherInfo, add no segment.
            return s;
           
        }
    }
}
