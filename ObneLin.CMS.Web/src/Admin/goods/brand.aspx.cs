/*
 * Admin page for brands: it lists them in a paged grid filtered by name, adds or edits one brand
 * through a form, and links a brand to product classes. A MultiView switches between the list
 * (view 0), the edit form (view 1) and the class-linking lists (view 3). Grid row commands load
 * data into the other views. The button handlers write to the brand tables and then return to the
 * list. A logo upload keeps its directory and file name in ViewState, and btnUP_Click reads them
 * when it saves.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Model;
using ObneLin.CMS.BLL.Page;
using ObneLin.FrameWork.Common;
using ObneLin.CMS.Config;

namespace ObneLin.CMS.Web.Admin.goods
{
    public partial class brand : BasePage
    {
        /// <summary>
        /// GetListPage fills RecordCount by ref on each BindData call, and the pager receives it.
        /// PageSize sets both the pager's page size and the query's page size.
        /// </summary>
        int RecordCount = 0;
        int PageSize = 20;
        /// <summary>
        /// On a save postback this is a new instance, not the model loaded by the edit command, so
        /// btnUP_Click sets each field from the form.
        /// </summary>
        mt_Brand mtBrand = new mt_Brand();
        dbt_Brand dbtBrand = new dbt_Brand();
        /// <summary>
        /// Channel id that limits the class tree built in BindDataClass to one channel.
        /// </summary>
        protected int channelid = Convert.ToInt32(ObneLin.CMS.Config.Enum.EnumGoods.channel.商城);
        protected void Page_Load(object sender, EventArgs e)
        {
            // The pager is set up and bound only on the first request; on postbacks it keeps its
            // state and the handlers rebind.
            if (!Page.IsPostBack)
            {
                AspNetPager1.PageSize = PageSize;
                AspNetPager1.GroupingText = "";
                AspNetPager1.PrevPageText = "上一页";
                AspNetPager1.NextPageText = "下一页";
                AspNetPager1.FirstPageText = "首页";
                AspNetPager1.LastPageText = "尾页";
                AspNetPager1.ShowInputBox = Wuqi.Webdiyer.ShowInputBox.Always;
                AspNetPager1.CurrentPageIndex = 1;
                AspNetPager1.AlwaysShow = true;
                BindData();
            }
        }

        private void BindData()
        {
            // The filter starts as an always-true condition so optional clauses can be added with
            // " and ".
            string sql = " 1=1";
            if (txtGoodsName.Text != "") 
            {
                // Single quotes are doubled so the typed name stays inside the SQL literal, e.g.
                // O'Neil becomes O''Neil.
                sql = sql + " and brandname like '%" + this.txtGoodsName.Text.Replace("'", "''") + "%' ";
            }
            string selectSql = "  select * from t_brand  where  " + sql;
            ObneLin.CMS.SqlServerTask.sCommon tProduct = new ObneLin.CMS.SqlServerTask.sCommon();
            // The second table of the returned DataSet holds the current page's rows. RecordCount
            // receives the total number of matching rows.
            DataTable dtList = tProduct.GetListPage(selectSql, PageSize, this.AspNetPager1.CurrentPageIndex, ref RecordCount).Tables[1];
           
                this.gridBrandList.DataSource = dtList;
                this.gridBrandList.DataBind();
          

            // RecordCount must be set before PageCount is read, because the pager derives
            // PageCount from it and PageSize; e.g. 45 records at 20 per page gives 3 pages.
            this.AspNetPager1.RecordCount = RecordCount;
            AspNetPager1.CustomInfoHTML = "记录总数：<b>" + this.AspNetPager1.RecordCount.ToString() + "</b>";
            AspNetPager1.CustomInfoHTML += " 总页数：<b>" + this.AspNetPager1.PageCount.ToString() + "</b>";
            AspNetPager1.CustomInfoHTML += " 当前页：<font color=\"red\"><b>" + this.AspNetPager1.CurrentPageIndex.ToString() + "</b></font>";  
        }

        /// <summary>
        /// The pager has already moved CurrentPageIndex when this fires, so rebinding fetches the
        /// new page.
        /// </summary>
        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
            BindData();
        }

        protected void gridBrandList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            string id;
            // Edit command: the argument is the row's brand id. The stored brand fills the form,
            // which then becomes the active view.
            if (e.CommandName == "update1")
            {
                id = e.CommandArgument.ToString();
                mtBrand = dbtBrand.GetModel(Convert.ToInt32(id));
                txtbrandid.Text = id;
                brand_name.Text = mtBrand.BrandName;
                brand_desc.Text = mtBrand.BrandDesc;
                sort_order.Text = mtBrand.SortOrder.ToString();
                // IsShow must match one of the is_show item values.
                is_show.SelectedValue = mtBrand.IsShow.ToString();
                Image1.ImageUrl = mtBrand.BrandLogo;
                // The delete button and txtUrl are set only when a logo is stored; btDel_Click and
                // btnUP_Click use txtUrl as the current logo path.
                if (mtBrand.BrandLogo != null && mtBrand.BrandLogo != "")
                {
                    btDel.Visible = true;
                    this.txtUrl.Text = mtBrand.BrandLogo;
                }



                multiview.ActiveViewIndex = 1;

            }
            // Deletes the brand by id and rebinds so the row leaves the grid.
            if (e.CommandName == "movetorecycle")
            {
                id = e.CommandArgument.ToString();
                dbtBrand.Delete(Convert.ToInt32(id));
                this.BindData();
            }
            // Class-link command: the brand id is kept in txtBrand for btnAddClass_Click. The left
            // list gets the full class tree and the right list the classes already linked.
            if (e.CommandName == "ConClass")
            {
                multiview.ActiveViewIndex = 3;
                id = e.CommandArgument.ToString();
                this.txtBrand.Text = id;
                listLeft.Items.Clear();
                listRight.Items.Clear();
                BindDataClass();
                BindDataBrand(id);
            }
        }

        /// <summary>
        /// Adds each top-level class (ParentID "0") and, right after it, all of its descendants
        /// depth-first through BindChildData, so the list reads as an indented tree.
        /// </summary>
        private void BindDataClass()
        {
            st_class myTable = new st_class();
            listLeft.Items.Clear();

            DataTable dt = myTable.GetClass(channelid.ToString());
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["ParentID"].ToString().Trim() == "0")
                    {
                        listLeft.Items.Add(new ListItem(dr["ClassName"].ToString(), dr["ClassID"].ToString()));
                        BindChildData(dt, dr["ClassID"].ToString(), 1);
                    }
                }
            }

        }
        /// <summary>
        /// Fills the right list with the name and id of every class joined to this brand through
        /// t_brandclass.
        /// </summary>
        private void BindDataBrand(string brandID)
        {
            listRight.Items.Clear();
            sCommon c= new sCommon();
            DataTable dt = c.GetSql(" select b.classname as classname,a.classid as classid from t_brandclass a,t_class b where a.classid=b.classid and a.brandID='" + (brandID ?? "").Replace("'", "''") + "'").Tables[0];
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    listRight.Items.Add(new ListItem(dr["classname"].ToString(), dr["classid"].ToString()));
                }
            }
        }

        /// <summary>
        /// Selects the children of ClassID, highest ClassID first, adds each with an indent of
        /// depth n, then recurses at n+1. It stops at classes without children. ClassID goes
        /// unquoted into the filter, so it must be numeric.
        /// </summary>
        private void BindChildData(DataTable dt, string ClassID, int n)
        {
            DataRow[] dr2 = dt.Select("ParentID=" + ClassID, "ClassID desc");

            for (int i = 0; i < dr2.Length; i++)
            {
                listLeft.Items.Add(new ListItem(SpaceLength(n) + dr2[i]["ClassName"].ToString(), dr2[i]["ClassID"].ToString()));
                BindChildData(dt, dr2[i]["ClassID"].ToString(), n + 1);
            }
        }

        /// <summary>
        /// Builds the indent prefix: i full-width spaces followed by a corner glyph, e.g. i=2 gives
        /// two spaces then └.
        /// </summary>
        private string SpaceLength(int i)
        {
            string s = "";
            for (int j = 0; j < i; j++)
            {
                s += "　";
            }
            return s + "└";

        }

        /// <summary>
        /// Returns to the list view and rebinds with the current name filter.
        /// </summary>
        protected void btnQuery_Click(object sender, EventArgs e)
        {
            multiview.ActiveViewIndex = 0;
            this.BindData();
        }
        /// <summary>
        /// Opens the form without loading a brand; btnUP_Click chooses add or update from
        /// txtbrandid's value.
        /// </summary>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            multiview.ActiveViewIndex = 1;
        }
        /// <summary>
        /// Replaces the brand's class links with the submitted set. The same model instance is
        /// reused for each Add, with only ClassID changing.
        /// </summary>
        protected void btnAddClass_Click(object sender, EventArgs e)
        {
            mt_BrandClass mtBrandClass = new mt_BrandClass();
            dbt_BrandClass dbtBrandClass = new dbt_BrandClass();
            mtBrandClass.BrandID = Convert.ToInt32(txtBrand.Text);
            mtBrandClass.CreateDateTime = DateTime.Now.ToLocalTime();
            string ss;
            string[] ssArray;
            ss = hfarticle.Value;
            // Existing links are deleted before the new ones are added, so an empty hfarticle
            // leaves the brand with no links.
            dbtBrandClass.Delete(mtBrandClass);
            // hfarticle holds class ids separated by '|'; e.g. "3|7|" yields 3 and 7 once the
            // empty entries are dropped.
            ssArray = ss.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < ssArray.Length; i++)
            {
                mtBrandClass.ClassID = Convert.ToInt32(ssArray[i]);
                dbtBrandClass.Add(mtBrandClass);
            }
            multiview.ActiveViewIndex = 0;
            this.BindData();
        }
        /// <summary>
        /// Builds the brand from the form. txtbrandid "0" inserts a new brand, and any other value
        /// updates that id. A non-numeric id or sort order throws FormatException.
        /// </summary>
        protected void btnUP_Click(object sender, EventArgs e)
        {
            mtBrand.BrandId = Convert.ToInt32(this.txtbrandid.Text);
            mtBrand.BrandName = this.brand_name.Text;
            mtBrand.BrandDesc = this.brand_desc.Text;
            mtBrand.SortOrder = Convert.ToInt32(this.sort_order.Text);
            mtBrand.IsShow = Convert.ToInt32(this.is_show.SelectedValue);
            mtBrand.Modifier = System.Web.HttpContext.Current.User.Identity.Name;
            mtBrand.ModifyDate = System.DateTime.Now;
            // A logo uploaded on an earlier postback of this page takes priority over txtUrl; its
            // path is the upload directory plus the generated file name.
            if (this.ViewState["pic_name"] != null)
            {
                mtBrand.BrandLogo = this.ViewState["url"].ToString() + this.ViewState["pic_name"].ToString(); ;
               
            }
            else
            {
                mtBrand.BrandLogo = this.txtUrl.Text;
               
            }
            if (this.txtbrandid.Text == "0")
            {
                dbtBrand.Add(mtBrand);
            }
            else
            {
                dbtBrand.Update(mtBrand);
            }
            // Redirecting reloads the page as a fresh GET, so the list view and the pager start
            // over.
            Response.Redirect("brand.aspx?");
        }

        /// <summary>
        /// Accepts gif, jpg or jpeg up to the size limit, saves it under a random name in a
        /// year/month folder below SitePath, and keeps the directory and name in ViewState for
        /// btnUP_Click.
        /// </summary>
        protected void btUpoad_Click(object sender, EventArgs e)
        {

            File_Upload up = new File_Upload();
            up.UploadDir = SitePath + "/upload/" + System.DateTime.Now.Year + "/" + System.DateTime.Now.Month + "/photo/";
            up.UploadFileExt = "gif|jpg|jpeg";
            up.UploadFileSize = 512;
            up.IsUseRandFileName = true;
            up.Upload(this.Page, "file1");
            this.ViewState["url"] = up.UploadDir; //将路径存入viewstate
            this.ViewState["pic_name"] = up.UploadName;//文件名称  文件名称+扩展名=完整文件名
            labmsg.Text = up.UploadResult;
            Image1.ImageUrl = up.UploadPath;
        }
        protected void btDel_Click(object sender, EventArgs e)
        {

            // Resolves the logo path against the parent folder of this page.
            if (this.txtUrl.Text != "0")
            {

                string baseDir = Server.MapPath("../");
                string filepath = baseDir + "/" +this.txtUrl.Text;
                // The file is deleted only if the resolved path stays inside baseDir; the brand's
                // logo column is cleared either way.
                if (IsUnderFolder(baseDir, filepath))
                {
                    MyFile.FileDelete(filepath);
                }
                dbtBrand.UpdateLOGO(Convert.ToInt32(this.txtbrandid.Text));
                this.txtUrl.Text ="";
                Image1.ImageUrl = SysConfig.BasePath + "/images/mobileno.jpg";
            }
        }

        /// <summary>
        /// Both paths are normalised, and the root is given exactly one trailing separator so that
        /// base\a matches but base2\a does not; case is ignored.
        /// </summary>
        private static bool IsUnderFolder(string baseDir, string path)
        {
            string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
