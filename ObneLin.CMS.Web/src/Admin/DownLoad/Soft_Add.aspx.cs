/*
 * Admin form that creates or edits one download record. On the first request it fills the class
 * and special-topic lists and defaults the date to now. When the query string carries softid, it
 * also copies that record into the controls, and the same softid later decides whether Btnadd
 * updates or adds. The two upload buttons run on earlier postbacks and leave their results where
 * Btnadd reads them: the image path goes in ViewState["pic"], and the file folder and name go in
 * the LogoUrl and LogoPicName text boxes. Size and the seven antivirus flags are packed into
 * single strings that BindOld unpacks and Btnadd packs again.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ObneLin.CMS.SqlServerTask;
using System.Configuration;
using ObneLin.CMS.Model;
using ObneLin.CMS.Config;
using ObneLin.CMS.BLL.Page;
using ObneLin.FrameWork.Common;

namespace ObneLin.CMS.Web.Admin.DownLoad
{
    public partial class Soft_Add : ObneLin.CMS.BLL.Page.BasePage
    {

        #region 网站目录

        /// <summary>
        /// This is read when the page object is built, so a missing sitedir setting throws before
        /// Page_Load runs.
        /// </summary>
        private string SiteDir = System.Configuration.ConfigurationSettings.AppSettings["sitedir"].ToString();
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {

            if (Page.IsPostBack == false)
            {
                BindClass();

                BindData("2");
                // BindOld runs last so that the class and topic lists already hold the values it
                // selects, and so that the stored SoftTime replaces the default date set by
                // BindData. A non-numeric softid makes Convert.ToInt32 throw.
                if (!string.IsNullOrEmpty(Request["softid"]))
                {
                    BindOld(Convert.ToInt32(Request["softid"]));

                }

            }
        }

        /// <summary>
        /// 绑定类别
        /// </summary>
        private void BindClass()
        {
            // Clearing first keeps items from doubling if the list is bound again. The
            // placeholder's value "0" is what Btnadd stores as ClassID when no class is picked.
            ddlClassID.Items.Clear();
            this.ddlClassID.SiteID = SiteID.ToString();
            ddlClassID.Items.Add(new ListItem("请选择..", "0"));
            ddlClassID.Bind();


        }

        private void BindData(string channelid)
        {
            AddDate.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            sCommon dal = new sCommon();

            #region 专题
            DataTable SpecialType = dal.GetSql("select * from  t_special where siteid='' order by SpecialID desc").Tables[0];

            ddlSpecial.Items.Add(new ListItem("不设置专题", "0"));

            if (SpecialType.Rows.Count > 0)
            {
                foreach (DataRow dr in SpecialType.Rows)
                {
                    // Only rows whose ParentID is "0" after trimming are listed, so child topics
                    // never appear here. The first entry's value "0" is saved as SpecialID when no
                    // topic is chosen.
                    if (dr["ParentID"].ToString().Trim() == "0")
                    {
                        ddlSpecial.Items.Add(new ListItem(dr["SpecialName"].ToString(), dr["SpecialID"].ToString()));
                    }
                }
            } 
            #endregion

        }

        private void BindOld(int softid)
        {

            mt_download mt = new mt_download();
            st_download st = new st_download();
            mt = st.GetModel(softid);
            txtHits.Value = mt.AllHits.ToString();
            author.Value = mt.Author;
            txtbad.Value = mt.bad.ToString();
            txtgood.Value = mt.Good.ToString();
            // Btnadd stores Head, IsTop, Commend, Flash and State as 1 or 0, and Convert.ToBoolean
            // turns any nonzero number into true.
            cbHead.Checked = Convert.ToBoolean(mt.Head);
            txtHomePage.Value = mt.HomePage;
            ddlImpower.SelectedValue = mt.Impower;
            cbTop.Checked = Convert.ToBoolean(mt.IsTop);
            cbCommend.Checked = Convert.ToBoolean(mt.Commend);
            cbFlash.Checked = Convert.ToBoolean(mt.Flash);
            KeyWords.Value = mt.KeyWords;
            ddllang.SelectedValue = mt.Languages;
            txtHitsByMonth.Value = mt.MonthHits.ToString();
            txtOrigin.Value = mt.Origin;
            txtsystem.Value = mt.RunSystem;
            // Size holds the number followed by a two-character unit from ddldx, so "512KB" splits
            // into "512" and "KB". A Size shorter than two characters makes Substring throw.
            txtSize.Value = mt.Size.Substring(0, mt.Size.Length - 2);
            ddldx.SelectedValue = mt.Size.Substring(mt.Size.Length - 2, 2);
            txtsoftname.Value = mt.SoftName;
            LogoUrl.Text = mt.DownUrls;
            txtsoftprice.Value = mt.SoftPrice.ToString();
            AddDate.Value = mt.SoftTime.ToString();
            ddlsofttype.SelectedValue = mt.SoftType;
            txtsoftVer.Value = mt.SoftVerSion;
            ddlstar.SelectedValue = mt.Star;
            cbstate.Checked = Convert.ToBoolean(mt.State);
            ddlClassID.SelectedValue = mt.ClassID.ToString();
            txtHitsByWeek.Value = mt.WeekHits.ToString();
            // Btnadd writes seven flags, each followed by "|", for example "1|0|1|0|0|0|0|". That
            // splits into eight parts with an empty last one. Shorter strings are ignored and
            // every box stays unchecked.
            string[] pp = mt.Anti_virus.Split('|');
            if (pp.Length >= 7)
            {
                if (pp[0] == "1")
                {
                    cbAnti1.Checked = true;
                }
                if (pp[1] == "1")
                {
                    cbAnti2.Checked = true;
                }
                if (pp[2] == "1")
                {
                    cbAnti3.Checked = true;
                }
                if (pp[3] == "1")
                {
                    cbAnti4.Checked = true;
                }
                if (pp[4] == "1")
                {
                    cbAnti5.Checked = true;
                }
                if (pp[5] == "1")
                {
                    cbAnti6.Checked = true;
                }
                if (pp[6] == "1")
                {
                    cbAnti7.Checked = true;
                }
            }


            // Btnadd stores the introduction HTML-encoded, so it is decoded before it goes back
            // into the editor box.
            content5.Text = Server.HtmlDecode(mt.Introduction);
            ddlSpecial.SelectedValue = mt.SpecialID.ToString();
            cblPermissions.SelectedValue = mt.Permissions;
            ReadPoint.Value = mt.Points.ToString();
            TemplateID.Value = mt.TemplateID;
            WapTemplateID.Value = mt.WapTemplateID;



        }
        /// <summary>
        /// Adds the rows whose ParentID equals ClassID, ordered by ClassID, and follows each one at
        /// once with its own children one level deeper, so the list reads as a depth-first tree. A
        /// cycle in the ParentID links would make the recursion never end.
        /// </summary>
        private void BindChildData(DataTable dt, string ClassID, int n)
        {
            DataRow[] dr = dt.Select("ParentID=" + ClassID, "ClassID");
            for (int i = 0; i < dr.Length; i++)
            {
                ddlClassID.Items.Add(new ListItem(SpaceLength(n) + dr[i]["ClassName"].ToString(), dr[i]["ClassID"].ToString()));
                BindChildData(dt, dr[i]["ClassID"].ToString(), n + 1);

            }
        }

        /// <summary>
        /// Builds the tree prefix from i full-width spaces followed by "└". Depth 2 gives two
        /// spaces before the corner, and depth 0 gives the corner alone.
        /// </summary>
        private string SpaceLength(int i)
        {
            string rtString = "";
            for (int s = 0; s < i; s++)
            {
                rtString += "　";
            }

            return rtString + "└";

        }


        protected void btUpoad_Click(object sender, EventArgs e)
        {


            ObneLin.FrameWork.Common.File_Upload file = new ObneLin.FrameWork.Common.File_Upload();
            // Files go into a per-year and per-month folder under the site path, with the month
            // unpadded, so March ends in "/3/".
            file.UploadDir = this.SitePath+ "/upload/" + System.DateTime.Now.Year + "/" + System.DateTime.Now.Month + "/"; ;
            file.UploadFileExt = "gif|jpg|jpeg|swf";
            file.UploadFileSize = 2048;
            file.IsUseRandFileName = true;
            file.Upload(this.Page, "file1");


            ViewState["url"] = file.UploadDir;
            ViewState["pic_name"] = file.UploadName;
            //将路径绑定到PreviewImg上

            Image1.ImageUrl = SysConfig.InstallPath + "/" + file.UploadPath;
            // Btnadd copies this into PicUrl, so the stored picture only changes when an image was
            // uploaded during this page's life.
            ViewState["pic"] = file.UploadPath;
        }

        protected void Btnadd_Click(object sender, EventArgs e)
        {
            mt_download mt = new mt_download();
            st_download st = new st_download();

            // Loading the stored record first keeps any of its fields that the form does not set.
            // Without softid, a new model is filled and added.
            if (!string.IsNullOrEmpty(Request["softid"]))
            {
                mt = st.GetModel(Convert.ToInt32(Request["softid"]));
                
            }
            mt.SiteID = this.SiteID;

            // The numeric, price and date inputs must hold parseable text. An empty or non-numeric
            // value makes the Convert call throw, and nothing is saved.
            mt.AllHits = Convert.ToInt32(txtHits.Value);//点击量
            mt.Author = author.Value; //作者
            mt.bad = Convert.ToInt32(txtbad.Value); //差评
            mt.Good = Convert.ToInt32(txtgood.Value); //好评
            mt.Head = (cbHead.Checked) ? 1 : 0; //是否图片栏目
            mt.HomePage = txtHomePage.Value; //作者主页
            mt.Impower = ddlImpower.SelectedValue; //授权方式
            mt.IsTop = (cbTop.Checked) ? 1 : 0; //是否置顶
            mt.Commend = (cbCommend.Checked) ? 1 : 0;
            mt.Flash = (cbFlash.Checked) ? 1 : 0;
            mt.KeyWords = KeyWords.Value;//关键字
            mt.Languages = ddllang.SelectedValue; //语言
            mt.MonthHits = Convert.ToInt32(txtHitsByMonth.Value);
            mt.Origin = txtOrigin.Value;//授权信息
            mt.RunSystem = txtsystem.Value;
            mt.Size = txtSize.Value + ddldx.SelectedValue;
            mt.SoftName = txtsoftname.Value;
            mt.SoftPrice = Convert.ToDecimal(txtsoftprice.Value.Trim());
            mt.SoftTime = Convert.ToDateTime(AddDate.Value);
            mt.SoftType = ddlsofttype.SelectedValue;
            mt.SoftVerSion = txtsoftVer.Value;
            mt.Star = ddlstar.SelectedValue;
            mt.State = (cbstate.Checked) ? 1 : 0;
            mt.WeekHits = Convert.ToInt32(txtHitsByWeek.Value);
            mt.Anti_virus = (cbAnti1.Checked) ? "1|" : "0|";
            mt.Anti_virus = mt.Anti_virus + ((cbAnti2.Checked) ? "1|" : "0|");
            mt.Anti_virus = mt.Anti_virus + ((cbAnti3.Checked) ? "1|" : "0|");
            mt.Anti_virus = mt.Anti_virus + ((cbAnti4.Checked) ? "1|" : "0|");
            mt.Anti_virus = mt.Anti_virus + ((cbAnti5.Checked) ? "1|" : "0|");
            mt.Anti_virus = mt.Anti_virus + ((cbAnti6.Checked) ? "1|" : "0|");
            mt.Anti_virus = mt.Anti_virus + ((cbAnti7.Checked) ? "1|" : "0|");
            // The text is HTML-encoded, and any single quote left after encoding is removed.
            // BindOld reverses only the encoding.
            mt.Introduction = Server.HtmlEncode(content5.Text).Replace("'", "");
            // Joins the folder and file name that FileUpoad_Click put into the two text boxes, or
            // whatever the editor typed there.
            mt.DownUrls = LogoUrl.Text + LogoPicName.Text; ;
            if (ViewState["pic"] != null) mt.PicUrl = ViewState["pic"].ToString();
            mt.ModifyDate = DateTime.Now;
            mt.SpecialID = Convert.ToInt32(ddlSpecial.SelectedValue);
            mt.Permissions = cblPermissions.SelectedValue;
            mt.ClassID = Convert.ToInt32(ddlClassID.SelectedValue);
            mt.Points = Convert.ToInt32(ReadPoint.Value.Trim());
            mt.TemplateID = TemplateID.Value;
            mt.WapTemplateID = WapTemplateID.Value;

            if (!string.IsNullOrEmpty(Request["softid"]))
            {

                st.Update(mt);
            }
            else
            {
                st.Add(mt);
            }

            message.Show(this.Page, "保存成功!");
        }
        protected void FileUpoad_Click(object sender, EventArgs e)
        {

            ObneLin.FrameWork.Common.File_Upload file = new File_Upload();
            file.UploadDir = this.SitePath + "/upload/" + System.DateTime.Now.Year + "/" + System.DateTime.Now.Month + "/";
            file.UploadFileExt = "gif|jpg|jpeg|png|bmp|doc|xls|hlp|chm|rar|zip|exe";
            file.UploadFileSize = 102400;
            file.IsUseRandFileName = true;
            file.Upload(this.Page, "file2");

            // The text boxes keep the folder and the random file name across postbacks so Btnadd
            // can join them into DownUrls. upresult shows the uploader's own result message.
            ViewState["fileurl"] = file.UploadDir;
            ViewState["file_name"] = file.UploadName;
            LogoUrl.Text = file.UploadDir;
            LogoPicName.Text = file.UploadName;
            ViewState["file"] = file.UploadPath;
            upresult.Text = file.UploadResult;

        }
    }
}
