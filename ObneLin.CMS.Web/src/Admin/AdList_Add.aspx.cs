/*
 * Admin page that creates or edits one ad record and then rebuilds the ad script file for that
 * ad's placement. On first load it fills the placement list for the current site and, when an id
 * query value is present, copies that record into the form. The upload handler saves
 * ViewState["file"], and the save handler copies it into the record as picurl. Saving updates the
 * record when an id is present and adds one otherwise, then writes a document.writeln script into
 * the site's adjs folder under the placement's file name and redirects to the list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ObneLin.FrameWork.Common;
using ObneLin.CMS.User;
using ObneLin.CMS.SqlServerTask;
using log4net;
using System.IO;
using ObneLin.CMS.BLL.Page;
using ObneLin.CMS.Model;
using ObneLin.CMS.Config;
namespace ObneLin.CMS.Web.Admin
{
public partial class AdList_Add : BasePage
{
    private st_class blog_class = new st_class();
    private st_article blog_post = new st_article();
    private ILog logger = LogManager.GetLogger("loginfo");
    ST_Adlist dal = new ST_Adlist();
    /// <summary>
    /// The page object is created fresh for every request, so the record loaded by BindData is gone
    /// by the save postback; Button1_Click fills this field from the form instead.
    /// </summary>
    MT_Adlist model = new MT_Adlist();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            BindDropDown();
            // The id query value switches the page between edit and add mode; Button1_Click
            // repeats the same check to choose Update or Add.
            if (Request["id"] != null)
            {
                // The id must be an integer string, because Convert.ToInt32 throws on any other
                // text.
                int id = Convert.ToInt32(Request["id"].ToString());
                BindData(id);
            }
        }  
    }

    /// <summary>
    /// 绑定下拉列表
    /// </summary>
    private void BindDropDown()
    {
        sT_AdPlace st = new sT_AdPlace();
        // Only placements whose siteid equals the current SiteID are listed; BindCtrl receives a
        // "0" value with a prompt text plus boardid as the value column and boardname as the text
        // column.
        System.Data.DataTable dr = st.GetList(" siteid="+SiteID.ToString()).Tables[0];
       ObneLin.FrameWork.Common.Controls.BindCtrl("0", "请选择...", "boardid", "boardname", dr, ddlAdPlace);
    }
    private void BindData(int id)
    {
        model = dal.GetModel(id);
        // Setting SelectedValue throws if the stored boardid or Type has no matching list item, so
        // the record's placement must still belong to this site.
        ddlAdPlace.SelectedValue = model.boardid.ToString();
        ddlType.SelectedValue = model.Type.ToString();
        // An isFlash of 1 checks the Flash radio, and any other value checks the picture radio.
        rbflash.Checked = model.isFlash == 1;
        rbpic.Checked = !rbflash.Checked;
        txtTitle.Text = model.title;
        txturl.Text = model.url;
        // The stored picurl is relative; the preview prefixes it with SysConfig.BasePath.
        Image1.ImageUrl=SysConfig.BasePath+"/"+model.picurl;
        txtWidth.Text = model.width.ToString();
        txtHeight.Text = model.height.ToString();
        // Keeping picurl in ViewState lets a later save without a new upload reuse the existing
        // picture.
        ViewState["file"] = model.picurl;
    }
    protected void ddlIsHide_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        model.boardid = Convert.ToInt32(ddlAdPlace.SelectedValue);
        model.Type = Convert.ToInt32(ddlType.SelectedValue);
        // If neither radio is checked, isFlash keeps the model's default value.
        if (rbpic.Checked == true)
        {
            model.isFlash = 0;
        }
        else if(rbflash.Checked ==true)
        {
            model.isFlash = 1;
        }
        model.title = txtTitle.Text;
        model.url = txturl.Text;
        model.SiteID = this.SiteID.ToString();
        if (ViewState["file"] != null)
        {
            model.picurl = ViewState["file"].ToString();
        }

        try
        {
            // Width or height text that is not an integer throws FormatException here, before
            // anything is saved, and the catch below shows the message.
            model.width = Convert.ToInt32(txtWidth.Text);
            model.height = Convert.ToInt32(txtHeight.Text);

            if (Request["id"] != null)
            {
                model.id = Convert.ToInt32(Request["id"].ToString());
                model.picurl = ViewState["file"].ToString();
                dal.Update(model);
                message.Show(this, "信息修改成功！");
            }
            else
            {
                dal.Add(model);
                message.Show(this, "信息添加成功！");
            }
            #region 生成js广告代码
            sT_AdPlace st = new sT_AdPlace();
            // The placement row is read again by the selected boardid to get its script file name;
            // by this point the record is already stored, so an exception here changes the
            // database but writes no script.
            DataTable dr = st.GetList(" boardid=" + Convert.ToInt32(ddlAdPlace.SelectedValue)).Tables[0];
            string filename = dr.Rows[0]["filename"].ToString();
            //生成广告文件
            string path = SysConfig.BasePath+"/"+this.SitePath+"/adjs/";
            path = Server.MapPath(path);
            MyFile.CreateDirectory(path);
            string filepath = path + filename;
            string str = "";
            if (rbpic.Checked == true)
            {
                // A picture ad becomes a link that opens in a new window and wraps the image,
                // sized by width and height.
                str = "<a href='" + model.url + "' target='_blank'><img src='" + model.picurl + "' width='" + model.width + "' height='" + model.height + "' border='0' alt=''></a>";
            }
            else if (rbflash.Checked == true)
            {
                // A Flash ad becomes an object element with an embed fallback, and both point at
                // picurl with the same size.
                str = "<object  classid='clsid:d27cdb6e-ae6d-11cf-96b8-444553540000'  codebase='http://fpdownload.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=8,0,0,0' width='" + model.width + "' height='" + model.height + "'>";
                str = str + "<param name='movie' value='" + model.picurl + "' />";
                str = str + "<embed src='" + model.picurl + "' quality='high' pluginspage='http://www.macromedia.com/go/getflashplayer' type='application/x-shockwave-flash' width='" + model.width + "' height='" + model.height + "'></embed>";
                str = str + "</object>";
            }
            // The markup above uses single quotes for its attributes so that it can sit inside the
            // double-quoted document.writeln argument.
            string textstr = "document.writeln(\"" + str + "\")";
            MyFile.WriteFile(filepath, textstr);

            #endregion

            Response.Redirect("AdList.aspx");
        }
        catch (Exception ex)
        {
            // Any failure in parsing, saving or writing the script is shown in red in labinfo.
            labinfo.Attributes["color"] = "red";
            labinfo.Text = ex.Message;
        }
    }

    protected void btUpoad_Click(object sender, EventArgs e)
    {
        File_Upload fu = new File_Upload();

        // Each upload goes into a year/month folder under the site path, and the month has no
        // leading zero, so May gives ".../5/".
        fu.UploadDir = this.SitePath + "/upload/" + DateTime.Now.Year + "/" + DateTime.Now.Month + "/";
        fu.UploadFileExt = "gif|jpg|jpeg|swf";
        fu.UploadFileSize = 2048;
        fu.IsUseRandFileName = true;
        // This reads the posted file from the input named file1.
        fu.Upload(this.Page, "file1");
        ViewState["url"] = fu.UploadDir;
        ViewState["pic_name"] = fu.UploadName;
        LogoUrl.Text = fu.UploadDir;
        LogoPicName.Text = fu.UploadName;
        labmsg.Text = fu.UploadResult;

        Image1.ImageUrl =SysConfig.InstallPath+"/"+fu.UploadPath;
        // Button1_Click reads this value as picurl.
        ViewState["file"] = fu.UploadPath;
    }

    protected void btDel_Click(object sender, EventArgs e)
    {

    }
}
}
