/*
 * Provides query helpers that work across tables, all run through SqlHelper with the SQLConnString
 * connection string. There are three paging overloads, each calling a different stored procedure.
 * There is also a row count built from table, column and filter text, plus raw SQL and arbitrary
 * stored-procedure execution. Next numbers are generated through p_NextBH and p_NextBH_Order. The
 * paging and numbering methods return extra results through ref arguments, read either from a
 * second result table or from output parameters after the procedure runs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Text;
using ObneLin.CMS.Model;
using ObneLin.FrameWork;
namespace ObneLin.CMS.SqlServerTask
{
    /// <summary>
    /// sCommon 的摘要说明
    /// </summary>
    public class sCommon
    {
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public static readonly string sqlConnectionString = System.Configuration.ConfigurationManager.AppSettings["SQLConnString"];

        /// <summary>
        /// 分页调用的存储过程
        /// </summary>
        /// <returns></returns>
        public DataSet GetListPage(string tblName, string OrderfldName, string DisfldName, bool OrderType, string strWhere, ref int RowsNum, int PageSize, int PageIndex)
        {
            // The lock field is always " 1 " and is passed to the procedure as @StatfldName.
            string LockfldName = " 1 "; ;//分页锁定字段，这儿默认的
            bool IsCount;//是否需要统计记录
            // A RowsNum of 0 asks the procedure to count the matching records as well. Any other
            // value is treated as a total already known, so the count is skipped.
            if (RowsNum == 0) { IsCount = true; }
            else { IsCount = false; }

            SqlParameter[] prams = {
				SqlHelper.MakeInParam("@tblName", SqlDbType.VarChar, 255, tblName),
				SqlHelper.MakeInParam("@fldName", SqlDbType.VarChar, 255, DisfldName),
				SqlHelper.MakeInParam("@OrderfldName", SqlDbType.VarChar, 255, OrderfldName),
				SqlHelper.MakeInParam("@StatfldName", SqlDbType.VarChar, 255, LockfldName),
                SqlHelper.MakeInParam("@PageSize", SqlDbType.Int, 4, PageSize),
                SqlHelper.MakeInParam("@PageIndex", SqlDbType.Int, 4, PageIndex),
                SqlHelper.MakeInParam("@IsCount", SqlDbType.Bit, 1, IsCount),
                SqlHelper.MakeInParam("@OrderType", SqlDbType.Bit, 1, OrderType),
                SqlHelper.MakeInParam("@strWhere", SqlDbType.VarChar, 1000, strWhere),
                     };

            // Runs GetRecordFromPage with the nine parameters built above. DisfldName is bound as
            // @fldName.
            DataSet ds = SqlHelper.RunProcForSet(sqlConnectionString, "GetRecordFromPage", prams);

            // When counting was requested, the total is read from the first cell of the second
            // result table and written back into RowsNum. For example, RowsNum goes in as 0, the
            // second table holds 125, and RowsNum comes out as 125. Passing 125 on later pages
            // then skips the count.
            if (RowsNum == 0) { RowsNum = Convert.ToInt32(ds.Tables[1].DefaultView[0][0].ToString()); }
            return ds;

        }

        /// <summary>
        /// 获取记录总数
        /// </summary>
        public int GetRecordCount(string tblName, string ID, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Builds "select count(ID) from tblName where strWhere" entirely by concatenation. The
            // WHERE keyword is always emitted, so strWhere must not be empty. For example, tblName
            // "T_COMMENT", ID "id" and strWhere "1=1" count every row.
            strSql.Append("select count(" + ID.ToString() + ") from " + tblName + " where " + strWhere);
            int rowsNum = Convert.ToInt32(SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString()));
            return rowsNum;
        }

        /// <summary>
        /// Runs whatever SQL text it is given and returns the rows as a DataSet.
        /// </summary>
        public DataSet GetSql(string strSql)
        {
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql);
        }

        /// <summary>
        /// 执行一个存储过程执行一个将返回DataSet的查询并且返回一个DataSet
        /// </summary>
        /// <param name="Proc_Name">储存过程名</param>
        /// <param name="Para">储存过程参数集合</param>
        /// <returns>返回一个DataSet对象</returns>
        public DataSet RetrunProc(string Proc_Name, SqlParameter[] Para)
        {
            // The caller's parameter array is passed straight to the stored procedure. Output
            // values can be read from it afterwards, the same way the GetListPage overloads read
            // theirs.
            DataSet ds = SqlHelper.RunProcForSet(sqlConnectionString, Proc_Name, Para);
            return ds;
        }

        /// <summary>
        /// 分页查询
        /// </summary>
        public DataSet GetListPage(string IndexField, string AllFields, string TablesAndWhere, string OrderFields, int PageSize, int PageIndex, ref int RecordCount, ref int PageCount)
        {
            // RecordCount and PageCount are bound as output parameters. Their incoming values are
            // sent along, but the method returns the values P_page sets.
            SqlParameter[] prams = {
				SqlHelper.MakeInParam("@IndexField", SqlDbType.VarChar, 255, IndexField),
				SqlHelper.MakeInParam("@AllFields", SqlDbType.VarChar, 1000, AllFields),
				SqlHelper.MakeInParam("@TablesAndWhere", SqlDbType.VarChar, 1000, TablesAndWhere),
				SqlHelper.MakeInParam("@OrderFields", SqlDbType.VarChar, 255, OrderFields),
                SqlHelper.MakeInParam("@PageSize", SqlDbType.Int, 4, PageSize),
                SqlHelper.MakeInParam("@PageIndex", SqlDbType.Int, 4, PageIndex),
                SqlHelper.MakeParam("@RecordCount", SqlDbType.Int, 4, ParameterDirection.Output, RecordCount),
                SqlHelper.MakeParam("@PageCount", SqlDbType.Int, 4, ParameterDirection.Output, PageCount)
                     };

            DataSet ds = SqlHelper.RunProcForSet(sqlConnectionString, "P_page", prams);
            // Output values are read back by array position, so indexes 6 and 7 must stay in step
            // with the order of the array above. The int casts expect P_page to set both
            // parameters.
            RecordCount = (int)prams[6].Value;
            PageCount = (int)prams[7].Value;
            return ds;
        }

        /// <summary>
        /// 分页查询
        /// </summary>
        public DataSet GetListPage(string strSql, int PageSize, int CurrentPageIndex, ref int RecordCount)
        {
            // CurrentPageIndex is bound to the parameter named @nPageCount.
            SqlParameter[] prams = {
				SqlHelper.MakeInParam("@strSql", SqlDbType.VarChar, 8000, strSql),
                SqlHelper.MakeInParam("@nPageSize", SqlDbType.Int, 4, PageSize),
                SqlHelper.MakeInParam("@nPageCount", SqlDbType.Int, 4, CurrentPageIndex),
                SqlHelper.MakeParam("@RecordCount", SqlDbType.Int, 4, ParameterDirection.Output, RecordCount)
                     };

            DataSet ds = SqlHelper.RunProcForSet(sqlConnectionString, "up_DivPageBySql", prams);
            // Index 3 is the @RecordCount output parameter, so this position must match the array
            // above.
            RecordCount = (int)prams[3].Value;
            return ds;
        }

        /// <summary>
        /// 获取下一个编号
        /// </summary>
        /// <param name="Name">注册名称</param>
        /// <param name="m">字符串</param>
        /// <param name="bh">编号</param>
        /// <returns></returns>
        public string GetBH(string Name, string m, DateTime date, ref string bh)
        {
            // Name and m are bound as varchar(10) inputs and bh as a varchar(20) output.
            SqlParameter[] prams = {
				SqlHelper.MakeParam("@Name",SqlDbType.VarChar,10, ParameterDirection.Input, Name),
                SqlHelper.MakeParam("@m",SqlDbType.VarChar,10, ParameterDirection.Input, m),
                SqlHelper.MakeInParam("@date", SqlDbType.DateTime, 8, date),
                SqlHelper.MakeParam("@bh", SqlDbType.VarChar, 20, ParameterDirection.Output, bh)
                     };

            DataSet ds = SqlHelper.RunProcForSet(sqlConnectionString, "p_NextBH", prams);
            // The new number comes from the first cell of the first result table, not from the @bh
            // output parameter. It is written into bh and also returned.
            bh = ds.Tables[0].Rows[0][0].ToString();
            return bh;

        }
        /// <summary>
        /// Works like the overload above but without the m argument, and calls p_NextBH_Order
        /// instead of p_NextBH.
        /// </summary>
        public string GetBH(string Name, DateTime date, ref string bh)
        {
            SqlParameter[] prams = {
				SqlHelper.MakeParam("@Name",SqlDbType.VarChar,10, ParameterDirection.Input, Name),
                SqlHelper.MakeInParam("@date", SqlDbType.DateTime, 8, date),
                SqlHelper.MakeParam("@bh", SqlDbType.VarChar, 20, ParameterDirection.Output, bh)
                     };

            DataSet ds = SqlHelper.RunProcForSet(sqlConnectionString, "p_NextBH_Order", prams);
            bh = ds.Tables[0].Rows[0][0].ToString();
            return bh;

        }

    }
}
