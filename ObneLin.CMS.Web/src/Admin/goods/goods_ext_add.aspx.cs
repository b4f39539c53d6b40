/*
 * Saves the extended attribute values of the product named by the goodsid request value.
 * Single-value attributes arrive as parallel attr_id and attr_values arrays. Multi-value ones
 * arrive as fields named check_attr_values_ plus the attribute id. Both are merged into one
 * dictionary keyed by attribute id, the product's existing attribute rows are deleted, and one row
 * is added per entry.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ObneLin.FrameWork.Common;
using System.Data.SqlClient;
using ObneLin.CMS.BLL.Page;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Model;
namespace ObneLin.CMS.Web.Admin.goods
{
    public partial class goods_ext_add : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            // Without goodsid the page only shows an alert and steps back in history.
            if (Request["goodsid"] == null)
            {
                Page.ClientScript.RegisterStartupScript(GetType(), "aa", "javascript:alert('请先维护基本信息');history.go(-1);", true);
            }
            else if (!Page.IsPostBack)
            {
                BindClass();
            }
        }

        private void BindClass()
        {
            ddlgoodsclass.Items.Clear();
            ddlgoodsclass.SiteID = SiteID.ToString();
            // The placeholder item with value "0" is added before Bind fills the class list.
            ddlgoodsclass.Items.Add(new ListItem("请选择..", "0"));
            ddlgoodsclass.Bind();
        }

        protected void btSave_Click(object sender, EventArgs e)
        {
            //配置属性值
            if (Request.Form.GetValues("attr_id") != null)
            {
                string[] myarray = Request.Form.GetValues("attr_id");
                string[] myarray2 = Request.Form.GetValues("attr_values");
                string[] myarray3 = Request.Form.GetValues("attr_values_m");
                string[] myarray4 = Request.Form.GetValues("attr_id_m");
                //把属性向量申明一个哈希表，为了排除相同属性
                Dictionary<int, string> d1 = new Dictionary<int, string>();
                // The nested loop pairs entries by position, so id i gets value i; ids beyond the
                // length of the values array get none.
                for (int i = 0; i < myarray.Length; i++)
                {
                    for (int j = 0; j < myarray2.Length; j++)
                    {
                        if (i == j)
                        {
                            // Add throws on a repeated attribute id, which stops the save before
                            // any row is deleted.
                            d1.Add(Convert.ToInt32(myarray[i]), myarray2[j]);
                        }
                    }
                }

                //把多行的属性值添加进哈希表
                string tempvalue = "";
                for (int z = 0; z < Request.Form.Count; z++)
                {
                    string str = Request.Form.GetKey(z);
                    if (str.IndexOf("check_attr_values_") == 0)
                    {
                        // 18 is the prefix length, so check_attr_values_12 yields the id 12.
                        str = str.Substring(18, str.Length - 18);
                        // Values of a check-box group posted under one name come back joined by
                        // commas.
                        tempvalue = Request["check_attr_values_" + str].ToString();
                        d1.Add(Convert.ToInt32(str), tempvalue);
                    }
                }

                //开始操作数据库
                T_Goods_Attr model = new T_Goods_Attr();
                dbt_goods_attr dbt = new dbt_goods_attr();
                // Existing rows are removed first so the save replaces the product's attributes
                // instead of adding to them.
                dbt.Delete(Request["goodsid"].ToString());

                foreach (KeyValuePair<int, string> entry in d1)
                {
                    // One model object is refilled for each entry before Add.
                    model.goods_id = Request["goodsid"].ToString();
                    model.attr_id = entry.Key;
                    model.attr_value = entry.Value;
                    try
                    {
                        dbt.Add(model);
                        message.Show(Page, "添加成功!");
                    }
                    catch { throw; }
                }
            }
        }
    }
}
