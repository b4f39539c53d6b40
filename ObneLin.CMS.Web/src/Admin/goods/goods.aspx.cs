/*
 * Admin list of goods that filters by keyword field, audit state, class and list type, shows one
 * page in a grid, and applies bulk flag changes to the checked rows. BindData rebuilds the WHERE
 * text from all the filter controls on every call, but its argument carries only the keyword. Bulk
 * actions therefore rebind with BindData(""), which drops the keyword and keeps the drop-down
 * filters. Checked ids reach the dbt_Goods1 object as one quoted, comma-separated string from
 * GetSelectValue. Search handlers reset the pager to page 1, while paging keeps the keyword box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.BLL.Page;
using ObneLin.CMS.BLL;

//商品管理
namespace ObneLin.CMS.Web.Admin.goods
{
    public partial class goods : BasePage
    {
        int RecordCount = 0;
        int PageSize = 20;
        /// <summary>
        /// Shared by all bulk actions; BindData uses its own local sCommon instead.
        /// </summary>
        dbt_Goods1 dal = new dbt_Goods1();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                AspNetPager1.PageSize = PageSize;
                 AspNetPager1.GroupingText = "";
                 AspNetPager1.PrevPageText = "上一页";
                 AspNetPager1.NextPageText = "下一页";
                 AspNetPager1.FirstPageText = "首页";
                 AspNetPager1.LastPageText = "尾页";
                 AspNetPager1.ShowInputBox = Wuqi.Webdiyer.ShowInputBox.Always;
                 // Page 1 and the page size are set before the first BindData, which reads both.
                 AspNetPager1.CurrentPageIndex = 1;
                 AspNetPager1.AlwaysShow = true;
                BindGoodTypes();
                BindData("");
            }
        }

        /// <summary>
        /// 绑定商品分类
        /// </summary>
        public void BindGoodTypes()
        {
            ddlGoodType.Items.Clear();
            ddlGoodType.SiteID = this.SiteID.ToString();
            // BindData reads the "0" entry as no class filter.
            ddlGoodType.Items.Add(new ListItem("所有", "0"));
            ddlGoodType.Bind();
        }

        private void BindData(string goodstype)
        {

            // For example, keyword "tea" with the ProductName field, class 5 and list type 10 give
            // " 1=1  and GoodsName like '%tea%'  and ClassId=5  and IsHot=1 ".
            string where = " 1=1 ";
            if (goodstype != "")
            {
                // Doubling quotes keeps the keyword inside the SQL literal. drpField picks which
                // column gets the contains match.
                goodstype = goodstype.Replace("'", "''");
                if (drpField.SelectedValue == "Keywords")
                {

                    where = where + " and Keywords like '%" + goodstype + "%' ";
                }
                else if (drpField.SelectedValue == "ProductName")
                {
                    where = where + " and GoodsName like '%" + goodstype + "%' ";
                }
                else if (drpField.SelectedValue == "ProductIntro")
                {
                    where = where + " and GoodsInfo like '%" + goodstype + "%' ";
                }
                else if (drpField.SelectedValue == "loginName")
                {
                    where = where + " and UserName like '%" + goodstype + "%' ";
                }
                else if (Dropcheck.SelectedValue != "")
                {
                    where = where + " and ischeck =" + Dropcheck.SelectedValue.ToString();

                }
            }
            // Applies the audit filter whether or not a keyword was given.
            if (Dropcheck.SelectedValue != "")
            {
                where = where + " and ischeck =" + Dropcheck.SelectedValue.ToString();

            }
            // The class value goes through Convert.ToInt32, so only a number reaches the text.
            if (ddlGoodType.SelectedValue != "0")
            {
                where = where + " and ClassId=" + Convert.ToInt32(ddlGoodType.SelectedValue) + " ";

            }

            // Each list type adds a fixed condition, and values without a branch add none. Type 6
            // is low stock, meaning below 3 but not 0. Type 8 is out of stock. Type 14 is
            // goodstype 2 with none of the best, new or special flags set.
            if (drpSearchType.SelectedValue == "1")
            {
                where += " and IsCheck=1 and Book =1 ";
            }
            else if (drpSearchType.SelectedValue == "2")
            {
                where += " and IsCheck!=1 and Book !=1 ";
            }
            else if (drpSearchType.SelectedValue == "3")
            {
                where += " and IsCheck=1 and Book !=1 ";
            }
            else if (drpSearchType.SelectedValue == "6")
            {
                where += " and GoodsNumber<3 and GoodsNumber!=0";
            }
            else if (drpSearchType.SelectedValue == "8")
            {
                where += " and GoodsNumber=0 ";
            }
            else if (drpSearchType.SelectedValue == "9")//置顶
            {

                where += " and IsTop=1 ";
            }
            else if (drpSearchType.SelectedValue == "10")//热卖
            {

                where += " and IsHot=1 ";
            }
            else if (drpSearchType.SelectedValue == "11")//推荐
            {
                where += " and IsBest=1 ";
            }
            else if (drpSearchType.SelectedValue == "12")//新品
            {
                where += " and IsNew=1 ";
            }
            else if (drpSearchType.SelectedValue == "13")
            {
                where += " and special=1 ";
            }
            else if (drpSearchType.SelectedValue == "14")
            {
                where += " and goodstype=2 and IsBest=0 and IsNew=0 and special=0 ";
            }
            else if (drpSearchType.SelectedValue == "15")//积分
            {

                where += " and IsScore=1 ";
            }

            sCommon dal = new sCommon();
            DataSet ds = new DataSet();
            // Type 14 uses the other GetListPage overload: the WHERE text follows "t_goods where",
            // rows are ordered by sort descending, and the page count goes into a throwaway local.
            // Other types page on createdate.
            if (drpSearchType.SelectedValue == "14")
            {
                int id = 0;
                ds = dal.GetListPage("GoodsId", "*", "  t_goods where" + where, " Order by sort desc", PageSize, this.AspNetPager1.CurrentPageIndex, ref this.RecordCount, ref id);
            }
            else
                ds = dal.GetListPage("t_goods", "createdate", "*", true, where, ref RecordCount, PageSize, AspNetPager1.CurrentPageIndex);
            //加载数据源   
            gridProductList.DataSource = ds;
            gridProductList.DataBind();

            // The pager derives PageCount from this RecordCount and the page size, so 41 records
            // at 20 a page give 3.
            AspNetPager1.RecordCount = RecordCount;
            AspNetPager1.CustomInfoHTML = "记录总数：<b>" + AspNetPager1.RecordCount.ToString() + "</b>";
            AspNetPager1.CustomInfoHTML += " 总页数：<b>" + AspNetPager1.PageCount.ToString() + "</b>";
            AspNetPager1.CustomInfoHTML += " 当前页：<font color=\"red\"><b>" + AspNetPager1.CurrentPageIndex.ToString() + "</b></font>";
           
        }

        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
            BindData(txtKeywords.Text);
        }

        /// <summary>
        /// 推荐
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSetBest_Click(object sender, EventArgs e)
        {
            DateTime now = System.DateTime.Now;
            // An empty string means no row was checked, and then nothing changes. Setting
            // recommended also calls UpdateModifydate with the current time.
            string productId = GetSelectValue();
            if (productId != "")
            {
                dal.UpdateBest(productId, 1, this.UserName);
                dal.UpdateModifydate(productId, now);
                this.BindData("");
            }
        }

        private string GetSelectValue()
        {
            // For example, checked rows with ids 12 and 15 give "'12','15'".
            StringBuilder productId = new StringBuilder();
            bool flag = false;
            foreach (GridViewRow gvr in gridProductList.Rows)
            {

                CheckBox chkSelect = (CheckBox)gvr.FindControl("chkSelect");
                if (chkSelect.Checked)
                {

                    TextBox txthidden = (TextBox)gvr.FindControl("txtgoodsid");

                    // Each id is quoted, with any quotes inside it doubled, and followed by a
                    // comma.
                    productId.Append("'" + txthidden.Text.Replace("'", "''") + "',");
                   
                    flag = true;
                }
            }
            if (!flag)
            {
                return "";
            }
            else
            {
                // Removes the trailing comma. This line is reached only when a row was checked, so
                // the builder is never empty here.
                productId = productId.Remove(productId.Length - 1, 1);
                return productId.ToString();
            }
        }

        /// <summary>
        /// 删除选中的商品
        /// </summary>
        protected void btnDeleteConfim_Click(object sender, EventArgs e)
        {
            // Deletes row by row with an integer id rather than through GetSelectValue, so a
            // non-numeric id text throws.
            foreach (GridViewRow gvr in gridProductList.Rows)
            {
                if (((CheckBox)gvr.FindControl("chkSelect")).Checked)
                {
                    dal.Delete(Convert.ToInt32(((TextBox)gvr.FindControl("txtgoodsid")).Text));
                }
            }
            this.BindData("");
        }

        /// <summary>
        /// 取消推荐
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnCancelBest_Click(object sender, EventArgs e)
        {
            // Cancelling recommended does not call UpdateModifydate, unlike setting it.
            string productId = GetSelectValue();
            if (productId != "")
            {
                dal.UpdateBest(productId, 0, this.UserName);
                this.BindData("");
            }
        }

        //热卖
        protected void BtnSetHot_Click(object sender, EventArgs e)
        {
            DateTime now = System.DateTime.Now;
            string productId = GetSelectValue();
            if (productId != "")
            {
                // Setting hot also calls UpdateModifydate; cancelling it does not.
                dal.UpdateHot(productId, 1, this.UserName);
                dal.UpdateModifydate(productId, now);
                this.BindData("");
            }
        }

        //取消热卖
        protected void btnCancelHot_Click(object sender, EventArgs e)
        {
            string productId = GetSelectValue();
            if (productId != "")
            {
                dal.UpdateHot(productId, 0, this.UserName);
                this.BindData("");
            }
        }

        //是否上架
        public string GetIsBook(string id)
        {
            // Each of these helpers returns a one-character marker when the flag value is exactly
            // "1", and an empty string for anything else, including "0" or null.
            return (id == "1" ? "售" : "");
        }
        //是否新品
        public string GetIsNew(string id)
        {
            return (id == "1" ? "新" : "");
        }
        //是否热卖
        public string GetIsHot(string id)
        {
            return (id == "1" ? "热" : "");
        }
        //是否推荐
        public string GetIsBest(string id)
        {
            return (id == "1" ? "荐" : "");
        }
        //是否置顶
        public string GetIsTop(string id)
        {
            return (id == "1" ? "顶" : "");
        }
        //是否积分商品
        public string GetIsScore(string id)
        {
            return (id == "1" ? "积" : "");
        }
        //上架
        protected void btnStartSale_Click(object sender, EventArgs e)
        {
            string productId = GetSelectValue();
            if (productId != "")
            {
                // Putting goods on or off sale, pinning and auditing each change only their flag
                // and do not call UpdateModifydate.
                dal.UpdateBook(productId, 1, this.UserName);
                this.BindData("");
            }
        }

        //下架
        protected void btnStopSale_Click(object sender, EventArgs e)
        {
            string productId = GetSelectValue();
            if (productId != "")
            {
                dal.UpdateBook(productId, 0, this.UserName);
                this.BindData("");
            }
        }

        //置顶
        protected void btnSetOnTop_Click(object sender, EventArgs e)
        {
            string productId = GetSelectValue();
            if (productId != "")
            {
                dal.UpdateTop(productId, 1, this.UserName);
                this.BindData("");
            }
        }

        //取消置顶
        protected void btnCancelOnTop_Click(object sender, EventArgs e)
        {
            string productId = GetSelectValue();
            if (productId != "")
            {
                dal.UpdateTop(productId, 0, this.UserName);
                this.BindData("");
            }
        }

        //审核通过
        protected void btnAudit_Click(object sender, EventArgs e)
        {
            string productId = GetSelectValue();
            if (productId != "")
            {
                dal.UpdateAud(productId, 1, this.UserName);
                this.BindData("");
            }
        }
        //审核未通过
        protected void rbtnAudit_Click(object sender, EventArgs e)
        {
            string productId = GetSelectValue();
            if (productId != "")
            {
                dal.UpdateAud(productId, 0, this.UserName);
                this.BindData("");
            }
        }
        //选择下拉框
        protected void drpSearchType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns to page 1 so the new filter's results start at their first page. This rebind
            // passes no keyword, so the keyword box is ignored.
            AspNetPager1.CurrentPageIndex = 1;
            BindData("");
        }
        //点击查询
        protected void btnSearchConfirm_Click(object sender, EventArgs e)
        {
            AspNetPager1.CurrentPageIndex = 1;
            // Only this button and paging pass the keyword box to BindData.
            BindData(this.txtKeywords.Text);
        }
        //切换商品类型
        protected void ddlGoodType_SelectedIndexChanged(object sender, EventArgs e)
        {
            AspNetPager1.CurrentPageIndex = 1;
            BindData("");
        }

        protected void btnSetisnewt_Click(object sender, EventArgs e)
        {

            DateTime now = System.DateTime.Now;
            string productId = GetSelectValue();
            if (productId != "")
            {
                // UpdateIsNew takes no user name, unlike the other flag updates. Marking goods as
                // new also calls UpdateModifydate.
                dal.UpdateIsNew(productId, 1);
                dal.UpdateModifydate(productId, now);
                this.BindData("");
            }
        }

        protected void btnCancelisnew_Click(object sender, EventArgs e)
        {
            string productId = GetSelectValue();
            if (productId != "")
            {
                dal.UpdateIsNew(productId, 0);
                this.BindData("");
            }
        }


        public string getURL(string goodid)
        {
            // Class "4" links to the mobile show page, so goods 37 gives
            // "~/mobile/show_37_4.aspx". Any other class links to the product view with
            // goodstype=2.
            if (ddlGoodType.SelectedValue == "4")
            {
                return "~/mobile/show_" + goodid + "_4.aspx";
            }
            else
                return "~/ProductManagerView.aspx?goodsid=" + goodid + "&goodstype=2";
        }

        //积分
        protected void BtnScore_Click(object sender, EventArgs e)
        {
            DateTime now = System.DateTime.Now;
            string productId = GetSelectValue();
            if (productId != "")
            {
                // Setting and clearing the score flag both call UpdateModifydate.
                dal.UpdateScore(productId, 1, this.UserName);
                dal.UpdateModifydate(productId, now);
                this.BindData("");
            }
        }

        protected void BtnClScore_Click(object sender, EventArgs e)
        {
            DateTime now = System.DateTime.Now;
            string productId = GetSelectValue();
            if (productId != "")
            {
                dal.UpdateScore(productId, 0, this.UserName);
                dal.UpdateModifydate(productId, now);
                this.BindData("");
            }
        }
    }
}
