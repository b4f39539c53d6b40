/*
 * Shopping-cart business rules layered over the dbt_OrderCart data class. Add rejects a null model
 * or a non-positive quantity with return code 0 and an HTML list-item message. If the same user
 * already has a row for the same goods, it adds the new quantity to that row; otherwise it inserts
 * a new row. Update overwrites a row's quantity by ID. GetTotalMoney sums quantity times price
 * over a user's rows.
 */
using System;
using System.Data;
using ObneLin.CMS.Config;
using ObneLin.CMS.Model;
using ObneLin.CMS.SqlServerTask;
using ObneLin.FrameWork;

namespace ObneLin.CMS.BLL
{
    /// <summary>
    /// 购物车
    /// </summary>
    public class buCart
    {
        private ObneLin.CMS.SqlServerTask.dbt_OrderCart dbCart = new ObneLin.CMS.SqlServerTask.dbt_OrderCart();

        /// <summary>
        /// 购物车:添加一条记录
        /// </summary>
        /// <returns>0：操作失败;1：操作成功</returns>
        public int Add(mt_OrderCart model, out string msg)
        {
            msg = "";

            if (model == null)
            {
                msg = "<li>数据不能为空</li>";
                return 0;
            }

            if (model.BuyNumber <= 0)
            {
                msg = "<li>购买数量不能为０</li>";
                return 0;
            }

            if (model.BuyNumber > int.MaxValue)
            {
                model.BuyNumber = int.MaxValue;
            }

            if (dbCart.Exist(model.UserId, model.GoodsId))
            {
                DataSet dsTmp = new DataSet();
                // The filter is built by string concatenation, and each value passes through
                // SqlEscape first. Only the first matching row is used.
                dsTmp = dbCart.GetList(" UserId='" + SqlEscape(model.UserId) + "' and GoodsId='" + SqlEscape(model.GoodsId) + "'");
                // The requested quantity is saved because the next line replaces model with the
                // stored row; with stored 3 and requested 2, the row is updated to 5.
                int intTmp = model.BuyNumber;
                model = dbCart.GetModel(int.Parse(dsTmp.Tables[0].Rows[0]["ID"].ToString()));
                model.BuyNumber = intTmp + model.BuyNumber;
                dbCart.Update(model);
                return 1;
            }

            dbCart.Add(model);

            return 1;
        }

        /// <summary>
        /// 购物车:更新一条记录
        /// </summary>
        /// <returns>0：操作失败;1：操作成功</returns>
        public int Update(int a_intID, int a_intBuyNumber)
        {
            // Zero or negative quantities are rejected with 0 and the row is left unchanged, not
            // deleted.
            if (a_intBuyNumber <= 0) return 0;

            mt_OrderCart model = new mt_OrderCart();
            model = dbCart.GetModel(a_intID);
            model.BuyNumber = a_intBuyNumber;
            dbCart.Update(model);

            return 1;
        }

        /// <summary>
        /// 购物车:得到购物车总金额
        /// </summary>
        /// <returns>购物车总金额</returns>
        public decimal GetTotalMoney(string a_strUserId)
        {
            decimal decMoney = 0;

            DataSet ds = new DataSet();
            ds = dbCart.GetOrderCartByUserId(a_strUserId);
            if (ds.Tables.Count > 0)
            {
                // With no result table or no rows, the total is 0.
                if (ds.Tables[0].Rows.Count <= 0) return decMoney;

                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Each row adds BuyNumber × GoodsPrice; rows (2, 9.50) and (1, 3.00) give
                    // 22.00. A non-numeric cell throws FormatException.
                    decMoney = decMoney + int.Parse(dr["BuyNumber"].ToString()) * decimal.Parse(dr["GoodsPrice"].ToString());
                }
            }

            return decMoney;
        }

        private static string SqlEscape(string value)
        {
            // Doubles every single quote so the value stays inside its quoted SQL literal ("a'b"
            // becomes "a''b"); null is returned unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
