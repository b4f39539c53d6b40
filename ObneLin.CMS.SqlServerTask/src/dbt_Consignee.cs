/*
 * Reads and writes consignee rows in T_Consignee for the mt_Consignee model through SqlHelper,
 * using the connection string held in sqlConnectionString. Integer columns (Conty, City, District,
 * ID) are written into the SQL text as numbers, while text columns go through MakeParam as named
 * parameters. Add returns the new identity, Update and Delete act on one ID, GetModel maps a
 * single row back to a model, and the list methods return raw DataSets. GetConsigneeCity picks the
 * more specific of the stored region codes for one consignee.
 */
using System; 
using System.Data; 
using System.Text; 
using System.Data.SqlClient; 
using ObneLin.CMS.IDbTask;
using ObneLin.CMS.Model;


namespace ObneLin.CMS.SqlServerTask
{
    /// <summary>
    /// 数据访问类:dbt_Consignee
    /// </summary>
    public class dbt_Consignee
    {
        //连接串
        public static readonly string sqlConnectionString = System.Configuration.ConfigurationManager.AppSettings["SQLConnString"];

        public dbt_Consignee()
        { }

        private static SqlParameter MakeParam(string name, string value)
        {
            // Binds a text value to a named parameter, replacing null with an empty string so a
            // null model field is written as "".
            return new SqlParameter(name, value ?? "");
        }

        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(ObneLin.CMS.Model.mt_Consignee model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into T_Consignee(");
            strSql.Append("Conty,City,District,Address,Name,Email,PostCode,Tel,Mobile,CustID");
            strSql.Append(")");
            strSql.Append(" values (");
            // Region codes are appended as literal numbers, e.g. Conty 1, City 12, District 0 give
            // "values (1,12,0,@Address,...", and only the text columns use parameters.
            strSql.Append("" + model.Conty + ",");
            strSql.Append("" + model.City + ",");
            strSql.Append("" + model.District + ",");
            strSql.Append("@Address,");
            strSql.Append("@Name,");
            strSql.Append("@Email,");
            strSql.Append("@PostCode,");
            strSql.Append("@Tel,");
            strSql.Append("@Mobile,");
            strSql.Append("@CustID");
            strSql.Append(")");
            // The second statement in the same batch returns the identity produced by the insert,
            // which ExecuteScalar hands back as obj.
            strSql.Append(";select @@IDENTITY");
            object obj = SqlHelper.ExecuteScalar(sqlConnectionString, CommandType.Text, strSql.ToString(),
                MakeParam("@Address", model.Address),
                MakeParam("@Name", model.Name),
                MakeParam("@Email", model.Email),
                MakeParam("@PostCode", model.PostCode),
                MakeParam("@Tel", model.Tel),
                MakeParam("@Mobile", model.Mobile),
                MakeParam("@CustID", model.CustID));
            // When no scalar comes back the method returns 1 instead of an ID; otherwise the
            // identity value is converted to int.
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
        public void Update(ObneLin.CMS.Model.mt_Consignee model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update T_Consignee set ");
            // Region codes are spliced in as numbers; the text columns below are bound under the
            // same parameter names that Add uses.
            strSql.Append("Conty=" + model.Conty + ",");
            strSql.Append("City=" + model.City + ",");
            strSql.Append("District=" + model.District + ",");
            strSql.Append("Address=@Address,");
            strSql.Append("Name=@Name,");
            strSql.Append("Email=@Email,");
            strSql.Append("PostCode=@PostCode,");
            strSql.Append("Tel=@Tel,");
            strSql.Append("Mobile=@Mobile,");
            strSql.Append("CustID=@CustID");
            // The WHERE clause targets model.ID, so the model must carry the ID of an existing
            // row; with no match the statement changes nothing.
            strSql.Append(" where ID=" + model.ID + " ");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString(),
                MakeParam("@Address", model.Address),
                MakeParam("@Name", model.Name),
                MakeParam("@Email", model.Email),
                MakeParam("@PostCode", model.PostCode),
                MakeParam("@Tel", model.Tel),
                MakeParam("@Mobile", model.Mobile),
                MakeParam("@CustID", model.CustID));
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int ID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete T_Consignee ");
            // Removes the row with this ID; an ID with no row deletes nothing.
            strSql.Append(" where ID=" + ID + " ");
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, strSql.ToString());
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ObneLin.CMS.Model.mt_Consignee GetModel(int ID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select   ");
            strSql.Append(" ID,Conty,City,District,Address,Name,Email,PostCode,Tel,Mobile,CustID ");
            strSql.Append(" from T_Consignee ");
            strSql.Append(" where ID=" + ID + " ");
            ObneLin.CMS.Model.mt_Consignee model = new ObneLin.CMS.Model.mt_Consignee();
            DataSet ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
            // Only the first row is read; if none matched, null is returned rather than an empty
            // model.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A NULL column becomes an empty string through ToString, so this check skips
                // int.Parse and leaves the model's default for that field.
                if (ds.Tables[0].Rows[0]["ID"].ToString() != "")
                {
                    model.ID = int.Parse(ds.Tables[0].Rows[0]["ID"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Conty"].ToString() != "")
                {
                    model.Conty = int.Parse(ds.Tables[0].Rows[0]["Conty"].ToString());
                }
                if (ds.Tables[0].Rows[0]["City"].ToString() != "")
                {
                    model.City = int.Parse(ds.Tables[0].Rows[0]["City"].ToString());
                }
                if (ds.Tables[0].Rows[0]["District"].ToString() != "")
                {
                    model.District = int.Parse(ds.Tables[0].Rows[0]["District"].ToString());
                }
                // Text columns are copied without a check, so NULL values arrive as empty strings.
                model.Address = ds.Tables[0].Rows[0]["Address"].ToString();
                model.Name = ds.Tables[0].Rows[0]["Name"].ToString();
                model.Email = ds.Tables[0].Rows[0]["Email"].ToString();
                model.PostCode = ds.Tables[0].Rows[0]["PostCode"].ToString();
                model.Tel = ds.Tables[0].Rows[0]["Tel"].ToString();
                model.Mobile = ds.Tables[0].Rows[0]["Mobile"].ToString();
                model.CustID = ds.Tables[0].Rows[0]["CustID"].ToString();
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
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,Conty,City,District,Address,Name,Email,PostCode,Tel,Mobile,CustID ");
            strSql.Append(" FROM T_Consignee ");
            // strWhere is placed after WHERE exactly as given; a blank or whitespace-only string
            // returns the whole table, and null makes Trim throw.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());
        }

        /// <summary>
        /// 获得某客户的收货人列表
        /// </summary>
        public DataSet GetListByCustID(string CustID)
        {
            // Unlike GetList, the customer ID is bound as a parameter; every consignee row for
            // that customer is returned.
            return SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text,
                "select ID,Conty,City,District,Address,Name,Email,PostCode,Tel,Mobile,CustID FROM T_Consignee where CustID=@CustID", MakeParam("@CustID", CustID));
        }

        /// <summary>
        /// Returns the District code when it is not "0" and falls back to City otherwise; e.g.
        /// District 0, City 120 gives 120, while District 305 gives 305. Rows[0] is read without a
        /// count check, so ConsigneeId must match a row.
        /// </summary>
        public int GetConsigneeCity(int ConsigneeId)
        {
            StringBuilder strSql = new StringBuilder();
            DataSet ds = new DataSet();
            strSql.Append("select ID,Conty,City,District,Address,Name,Email,PostCode,Tel,Mobile,CustID ");
            strSql.Append(" FROM T_Consignee ");
            strSql.Append(" where ID=" + ConsigneeId);
            ds = SqlHelper.ExecuteDataset(sqlConnectionString, CommandType.Text, strSql.ToString());

            if (ds.Tables[0].Rows[0]["District"].ToString() != "0")
            {
                return int.Parse(ds.Tables[0].Rows[0]["District"].ToString());
            }
            else
            {
                return int.Parse(ds.Tables[0].Rows[0]["City"].ToString());
            }
        }
        #endregion  BasicMethod
    }
}
