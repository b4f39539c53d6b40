using System;
using System.Data;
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
using log4net;

using ObneLin.CMS.Config;
namespace ObneLin.CMS.Web.Admin.goods
{
    public partial class goods_add : BasePage
    {
        //商品表的帮助类
        dbt_Goods1 dal = new dbt_Goods1();
        //商品表的实体类
        mt_Goods1 model = new mt_Goods1();
        dbt_pic d_pic = new dbt_pic();
        mt_pic m_pic = new mt_pic();
       
        
        protected int channelid = (int)ObneLin.CMS.Config.Enum.EnumGoods.channel.商城;

        private ILog logger = LogManager.GetLogger("evrito");

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                Image1.ImageUrl = SysConfig.BasePath + "/images/product_no.jpg";

                BindClass();
                if (!string.IsNullOrEmpty(Request["goodsid"]))
                {
                    GetData();
                }
            }
        }
        private void GetData()
        {
            model = dal.GetModel(Request["goodsid"].ToString());

            m_pic = d_pic.GetModel(Request.QueryString["goodsid"]);
            this.ViewState["pic"] = m_pic;
            this.ViewState["goods_id"] = Request["goodsid"];

            txtGoodsName.Text = model.GoodsName;
            txtPlace.Text = model.Place;
            txtFormat.Text = model.Format;
            txtWeight.Text = model.GoodsWeight.ToString();

            txtKeywords.Text = model.Keywords;
            txtGoods_number.Text = model.GoodsNumber.ToString();


            string c = Server.HtmlDecode(model.GoodsInfo);
            content5.Text = c;

            ddlgoodsclass.SelectedValue = model.ClassId.ToString();
            BindBrand();
            ddlbrand.SelectedValue = model.BrandId.ToString();

            TextNormal.Text = model.NormalPrice.ToString();
            txtVip.Text = model.VipPrice.ToString();
           

            if (m_pic == null)
            {
                Image1.ImageUrl = SysConfig.BasePath + "/images/product_no.jpg";
            }
            else
            {
                Image1.ImageUrl = SysConfig.ImgShowUrl + m_pic.url + m_pic.pic_name;
                LogoUrl.Text = m_pic.url;
                LogoPicName.Text = m_pic.pic_name;
            }
            if (model.Assume == Convert.ToInt32(ObneLin.CMS.Config.Enum.EnumGoods.cariage_type.卖家承担运费))
            {
                rbsale.Checked = true;
            }
            else
            {
                rbbuy.Checked = true;
            }

            ddlmoney.SelectedValue = model.BalanceType.ToString();
            if (model.BalanceType==0)
            {
                txtclear.Text = model.BalancePrice.ToString();
            }
            else
            {
                txtclear.Text = (model.BalancePrice*100).ToString();
            }
            ddlischeck.SelectedValue = model.IsCheck.ToString();
            ddlbook.SelectedValue = model.Book.ToString();
            chkIsBest.Checked = model.IsBest == 1 ? true : false;
            chkIsTop.Checked = model.IsTop == 1 ? true : false;
            chkIsNew.Checked = model.IsNew == 1 ? true : false;
            chkIsHot.Checked = model.IsHot == 1 ? true : false;
            sort.Text = model.Sort.ToString();
            cbspecial.Checked = model.Special == 1 ? true : false;
            txtts.Text = model.SpecialPrice.ToString();


            txtSBegin.Text = model.SpecialBegin.ToString();
            txtSEnd.Text = model.SpecialEnd.ToString();
        }
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            decimal d = 100;
           
            string creater;
            string message;
            if (!string.IsNullOrEmpty(Request["goodsid"]))
            {
                model = dal.GetModel(Request["goodsid"].ToString());
            }
            creater = System.Web.HttpContext.Current.User.Identity.Name;

            model.GoodsName = txtGoodsName.Text.Trim();

            model.PYM = Tools.getPinYin(txtGoodsName.Text.Trim());
          

            model.IsCheck = Convert.ToInt32(ddlischeck.SelectedValue);
            model.GoodsWeight = Convert.ToInt32(txtWeight.Text.Trim());

            model.Keywords = txtKeywords.Text;
            model.GoodsNumber = Convert.ToInt32(txtGoods_number.Text);
            if (cbspecial.Checked)
            {
                model.SpecialPrice = Convert.ToDecimal(txtts.Text);
                model.Special = 1;
                if (txtSBegin.Text != "" && txtSEnd.Text != "")
                {
                    model.SpecialBegin = Convert.ToDateTime(txtSBegin.Text);
                    model.SpecialEnd = Convert.ToDateTime(txtSEnd.Text);
                }
                else
                {
                    message = "请输入特价的开始或结束时间　格式如：2010-01-01";
                    Response.Write("<script language='javascript'>alert('" + message + "');</script>");
                   
                    return;
                }
            }
            else
            {
                model.SpecialPrice = 0;
                model.Special = 0;
                model.SpecialBegin = Convert.ToDateTime("2010-01-01");
                model.SpecialEnd = Convert.ToDateTime("2010-12-30");
            }
            if (sort.Text.ToString().Trim() == "")
            {
                model.Sort = 0;
            }
            else
                model.Sort = int.Parse(sort.Text);
            model.VipPrice = decimal.Parse(txtVip.Text.Trim());
           
            model.NormalPrice = decimal.Parse(TextNormal.Text.Trim());
           
            model.CreateDate = DateTime.Now;
            model.IsTop = chkIsTop.Checked?1:0;
            model.IsBest = chkIsBest.Checked ? 1 : 0;
            model.IsNew = chkIsNew.Checked ? 1 : 0;
            model.IsHot = chkIsHot.Checked ? 1 : 0;
            model.Book = Convert.ToInt32(ddlbook.SelectedValue);
            model.BalanceType = Convert.ToInt32(ddlmoney.SelectedValue);
            if (ddlmoney.SelectedValue.Trim().Equals("1"))
            {
                model.BalancePrice = Convert.ToDecimal(txtclear.Text) / d;
            }
            else
            {
                model.BalancePrice = Convert.ToDecimal(txtclear.Text);
            }
            model.Creater = System.Web.HttpContext.Current.User.Identity.Name;
            model.BrandId = Convert.ToInt32(ddlbrand.SelectedValue);
            if(rbsale.Checked){
                model.Assume = Convert.ToInt32(ObneLin.CMS.Config.Enum.EnumGoods.cariage_type.卖家承担运费.ToString("D"));
            }
             if(rbbuy.Checked){
                 model.Assume = Convert.ToInt32(ObneLin.CMS.Config.Enum.EnumGoods.cariage_type.买家承担运费.ToString("D"));
            }
            model.Place = txtPlace.Text.Trim();
            model.Format = txtFormat.Text.Trim();
            model.GoodsInfo = Server.HtmlEncode(content5.Text).Replace("'", "");
           
            if (ddlgoodsclass.SelectedValue != "")
            {
                model.ClassId = Convert.ToInt32(ddlgoodsclass.SelectedValue);
            }
            else
            {
                model.ClassId = 0;
            }
            model.modifydate = DateTime.Now;
           
            if (LogoUrl.Text == "")
            { 
                model.LogUrl = "";
            }
            else
            {
                model.LogUrl = LogoUrl.Text;
            }
            if (LogoPicName.Text == "")
            {
                model.LogPicName = "";
            }
            else
            {
                model.LogPicName = LogoPicName.Text;
            }
            model.Creater = UID.ToString();
          
            try { 			 
                string goodsid = "";
                bool picExists = false;
                if(!string.IsNullOrEmpty(Request["goodsid"]))
                    {
                        goodsid = model.GoodsId;
                        dal.Update(model,creater,"商家");
                        m_pic = d_pic.GetModel(Request.QueryString["goodsid"]);
                        picExists = m_pic != null;
                        if (!picExists)
                            m_pic = new mt_pic();
                    }
                    else
                    {
                         goodsid =  dal.Add(model,creater, "商家");
                    }
                    if (this.ViewState["url"] != null)
                    {
                        m_pic.url = this.ViewState["url"].ToString();
                        m_pic.goods_id = goodsid;
                        m_pic.introduce = "";
                        m_pic.ischeck = 1;
                        m_pic.title = "";
                        m_pic.up_data = DateTime.Now;
                        m_pic.up_user = System.Web.HttpContext.Current.User.Identity.Name;
                        if (this.ViewState["pic_name"] != null)
                        {
                            m_pic.pic_name = this.ViewState["pic_name"].ToString();
                        }
                        m_pic.status = 1;
                        if(picExists)
                        d_pic.Update(m_pic);
                        else
                       
                            d_pic.Add(m_pic);
                    }
                }
                catch (Exception ex)
                {
                    logger.Info(ex.Message);
                    message = "保存失败，请重试";
                    Response.Write("<script language='javascript'>alert('" + message + "');</script>");
                }
            

        }
      //图片的操作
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
            LogoUrl.Text = up.UploadDir;
            LogoPicName.Text = up.UploadName;
            labmsg.Text = up.UploadResult;
            Image1.ImageUrl = up.UploadPath;

        }
        protected void btDel_Click(object sender, EventArgs e)
        {
         
           m_pic = d_pic.GetModel(this.ViewState["goods_id"].ToString());
           if (m_pic != null)
           {
               string filepath = Server.MapPath("../") + "/" + m_pic.url + m_pic.pic_name;
               MyFile.FileDelete(filepath);
               d_pic.Delete(Convert.ToInt32(this.ViewState["goods_id"]));
               Image1.ImageUrl = SysConfig.BasePath + "/images/mobileno.jpg";
           }
        }
        //商品类型绑定到下拉
        private void BindClass()
        {
          
            this.ddlgoodsclass.Items.Clear();
            ddlgoodsclass.SiteID = SiteID.ToString();
            ddlgoodsclass.Items.Add(new ListItem("请选择..", "0"));
            ddlgoodsclass.Bind();

        }
        //绑定品牌
        private void BindBrand()
        {
            ObneLin.CMS.SqlServerTask.sCommon sc = new ObneLin.CMS.SqlServerTask.sCommon();
            string sql = "";

            sql = " select t_brand.brandid,brandname from t_class left join t_brandclass on t_class.classid=t_brandclass.classid  left join t_brand on t_brandclass.brandid=t_brand.brandid where   t_class.siteid=" + SiteID + "  and t_class.channelID=" + channelid + " and ',' + parentpath + ',' LIKE '%," + ddlgoodsclass.SelectedValue.Replace("'", "''") + ",%' group by t_brand.brandid,brandname";
            DataTable dt = sc.GetSql(sql).Tables[0];
            ddlbrand.Items.Clear();
            this.ddlbrand.DataSource = dt;
            this.ddlbrand.DataTextField = "brandname";
            this.ddlbrand.DataValueField = "brandid";
            this.ddlbrand.DataBind();
          
            this.ddlbrand.Items.Insert(0, new ListItem("请选择...", "0"));  
        }
        //商品类型切换时绑定对应的品牌
        protected void ddlgoodsclass_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindBrand();
        }
    }
}
