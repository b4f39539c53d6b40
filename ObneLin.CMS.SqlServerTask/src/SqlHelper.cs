/*
 * Runs SQL text or stored procedures against SQL Server, either on a new connection opened and
 * disposed for each call or on the connection of a caller's transaction. Every execution path goes
 * through PrepareCommand, which builds the command and attaches the parameters, and ends by
 * clearing the command's parameter collection so the same SqlParameter objects can be bound again
 * elsewhere. MakeInParam and MakeParam build typed parameters for these calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace ObneLin.CMS.IDbTask
{
    /// <summary>
    /// ADO.NET 数据访问助手: 执行 SQL 语句与存储过程
    /// </summary>
    public static class SqlHelper
    {
        /// <summary>
        /// Null entries in cmdParms are skipped, and a null input value becomes DBNull.Value,
        /// because SqlClient treats a null Value as a parameter that was never supplied.
        /// </summary>
        private static SqlCommand PrepareCommand(SqlConnection conn, SqlTransaction trans, CommandType cmdType, string cmdText, SqlParameter[] cmdParms)
        {
            SqlCommand cmd = new SqlCommand(cmdText, conn, trans);
            cmd.CommandType = cmdType;
            if (cmdParms != null)
            {
                foreach (SqlParameter parm in cmdParms)
                {
                    if (parm == null) continue;
                    if (parm.Value == null && (parm.Direction == ParameterDirection.Input || parm.Direction == ParameterDirection.InputOutput))
                        parm.Value = DBNull.Value;
                    cmd.Parameters.Add(parm);
                }
            }
            return cmd;
        }

        public static int ExecuteNonQuery(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] cmdParms)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = PrepareCommand(conn, null, cmdType, cmdText, cmdParms);
                int val = cmd.ExecuteNonQuery();
                // Clearing detaches the parameters; a SqlParameter can belong to only one
                // command's collection, so without this, reusing the array on another command
                // would throw ArgumentException.
                cmd.Parameters.Clear();
                return val;
            }
        }

        /// <summary>
        /// Uses the transaction's connection as it stands: nothing here opens, closes or commits
        /// it, so the caller must keep it open and commit or roll back afterwards.
        /// </summary>
        public static int ExecuteNonQuery(SqlTransaction trans, CommandType cmdType, string cmdText, params SqlParameter[] cmdParms)
        {
            SqlCommand cmd = PrepareCommand(trans.Connection, trans, cmdType, cmdText, cmdParms);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return val;
        }

        public static object ExecuteScalar(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] cmdParms)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = PrepareCommand(conn, null, cmdType, cmdText, cmdParms);
                object val = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return val;
            }
        }

        public static object ExecuteScalar(SqlTransaction trans, CommandType cmdType, string cmdText, params SqlParameter[] cmdParms)
        {
            SqlCommand cmd = PrepareCommand(trans.Connection, trans, cmdType, cmdText, cmdParms);
            object val = cmd.ExecuteScalar();
            cmd.Parameters.Clear();
            return val;
        }

        /// <summary>
        /// 返回 SqlDataReader, 关闭 reader 时连接一并关闭
        /// </summary>
        public static SqlDataReader ExecuteReader(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] cmdParms)
        {
            // The connection is kept out of a using block because the reader still needs it after
            // return; the caller must close or dispose the reader, or the connection stays open.
            SqlConnection conn = new SqlConnection(connectionString);
            try
            {
                conn.Open();
                SqlCommand cmd = PrepareCommand(conn, null, cmdType, cmdText, cmdParms);
                SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return rdr;
            }
            catch
            {
                // If opening or executing fails, no reader exists to close the connection, so it
                // is closed here before the exception is rethrown unchanged.
                conn.Close();
                throw;
            }
        }

        public static DataSet ExecuteDataset(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] cmdParms)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = PrepareCommand(conn, null, cmdType, cmdText, cmdParms);
                DataSet ds = new DataSet();
                // Fill adds one table per result set, so Tables[0] exists even when the query
                // returns no rows, which is what callers checking Rows.Count rely on.
                new SqlDataAdapter(cmd).Fill(ds);
                cmd.Parameters.Clear();
                return ds;
            }
        }

        /// <summary>
        /// 执行存储过程, 返回结果集; 输出参数在返回后可读
        /// </summary>
        public static DataSet RunProcForSet(string connectionString, string procName, SqlParameter[] prams)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                // procName is sent as the command text with CommandType.StoredProcedure; prams may
                // be null, as PrepareCommand checks for it.
                SqlCommand cmd = PrepareCommand(conn, null, CommandType.StoredProcedure, procName, prams);
                DataSet ds = new DataSet();
                new SqlDataAdapter(cmd).Fill(ds);
                cmd.Parameters.Clear();
                return ds;
            }
        }

        public static SqlParameter MakeInParam(string ParamName, SqlDbType DbType, int Size, object Value)
        {
            return MakeParam(ParamName, DbType, Size, ParameterDirection.Input, Value);
        }

        public static SqlParameter MakeParam(string ParamName, SqlDbType DbType, Int32 Size, ParameterDirection Direction, object Value)
        {
            // A Size of 0 or less picks the constructor without a size, leaving SqlClient to infer
            // it, while Size 50 with NVarChar caps the parameter at 50 characters. A null Value is
            // kept here and becomes DBNull.Value only for input directions when the command is
            // prepared.
            SqlParameter param = Size > 0 ? new SqlParameter(ParamName, DbType, Size) : new SqlParameter(ParamName, DbType);
            param.Direction = Direction;
            param.Value = Value;
            return param;
        }
    }

    /// <summary>
    /// 栏目数据访问接口
    /// </summary>
    public interface It_class
    {
    }
}
