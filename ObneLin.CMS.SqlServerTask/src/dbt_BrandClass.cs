/*
 * Maintains the t_brandclass rows that link a brand to its classes: Add inserts one pair with its
 * creation time, and Delete removes every pair for a brand. Replacing a brand's classes therefore
 * means calling Delete first and then Add once for each class.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ObneLin.CMS.Model;

namespace ObneLin.CMS.SqlServerTask
{
    /// <summary>
    /// 数据访问类:dbt_BrandClass (品牌所属分类 t_brandclass)
    /// </summary>
    public class dbt_BrandClass
    {
        public static readonly string sqlConnectionString = System.Configuration.ConfigurationManager.AppSettings["SQLConnString"];
        public dbt_BrandClass()
        { }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(mt_BrandClass model)
        {
            SqlParameter[] parameters = {
                new SqlParameter("@BrandID", model.BrandID),
                new SqlParameter("@ClassID", model.ClassID),
                new SqlParameter("@CreateDateTime", model.CreateDateTime)
                                        };
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, "insert into t_brandclass(BrandID,ClassID,CreateDateTime) values (@BrandID,@ClassID,@CreateDateTime)", parameters);
        }

        /// <summary>
        /// 删除该品牌的全部分类
        /// </summary>
        public void Delete(mt_BrandClass model)
        {
            // Only model.BrandID is read and ClassID is ignored, so one call clears all of that
            // brand's rows.
            SqlHelper.ExecuteNonQuery(sqlConnectionString, CommandType.Text, "delete from t_brandclass where BrandID=@BrandID", new SqlParameter("@BrandID", model.BrandID));
        }
    }
}
