/*
 * Lets the signed-in user edit their profile. The user record and its extension record are loaded
 * by UserName. UserType 1 shows only a true-name row, while UserType 2 also shows company,
 * contact, scope and introduction rows. Three cascading drop-downs (ddl1 → ddl2 → ddl3) come from
 * dbt_City.GetCityByParentID, and each level is loaded from the ID selected one level up.
 * Button1_Click reloads both records, copies the form values in, rebuilds Address from the region
 * texts and the street, and saves. Any exception is shown through message.Show.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Web.Caching;
using ObneLin.FrameWork.Common;
using ObneLin.CMS;
using ObneLin.CMS.Model;
using ObneLin.CMS.Web;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Config;
using ObneLin.CMS.BLL;
using ObneLin.CMS.BLL.Page;

namespace ObneLin.CMS.Web.sm.mycms
{
	public class myInfo : FrontPage
    {
        /// <summary>
        /// Both BindData and Button1_Click replace these instances with fresh records, so the
        /// initial objects only serve as placeholders.
        /// </summary>
        mt_User muser = new mt_User();
        dbt_User buser = new dbt_User();
        mt_ShopperExt muserExt = new mt_ShopperExt();
        dbt_ShopperExt buserExt = new dbt_ShopperExt();
        dbt_City dalCity = new dbt_City();

        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager2;
        protected System.Web.UI.WebControls.Label laname;
        protected System.Web.UI.HtmlControls.HtmlTableRow name1;
        protected System.Web.UI.WebControls.TextBox txtTrueName1;
        protected System.Web.UI.HtmlControls.HtmlTableRow company;
        protected System.Web.UI.WebControls.TextBox txtCompany;
        protected System.Web.UI.HtmlControls.HtmlTableRow TrueName2;
        protected System.Web.UI.WebControls.TextBox txtTrueName2;
        protected System.Web.UI.HtmlControls.HtmlTableRow name2;
        protected System.Web.UI.WebControls.TextBox txtContact;
        protected System.Web.UI.UpdatePanel UpdatePanel3;
        protected System.Web.UI.WebControls.DropDownList ddl1;
        protected System.Web.UI.UpdatePanel UpdatePanel4;
        protected System.Web.UI.WebControls.DropDownList ddl2;
        protected System.Web.UI.UpdatePanel UpdatePanel5;
        protected System.Web.UI.WebControls.DropDownList ddl3;
        protected System.Web.UI.WebControls.TextBox txtstreet;
        protected System.Web.UI.WebControls.TextBox txtPhone;
        protected System.Web.UI.WebControls.TextBox txtMobile;
        protected System.Web.UI.WebControls.TextBox txtFax;
        protected System.Web.UI.WebControls.TextBox email;
        protected System.Web.UI.WebControls.RegularExpressionValidator emailRegexVal;
        protected System.Web.UI.WebControls.TextBox txtQQ;
        protected System.Web.UI.HtmlControls.HtmlTableRow TrScope;
        protected System.Web.UI.WebControls.TextBox txtScope;
        protected System.Web.UI.HtmlControls.HtmlTableRow TrComIntr;
        protected System.Web.UI.WebControls.TextBox txtComIntr;
        protected System.Web.UI.WebControls.Button Button1;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                BindData();
            }
        }
        #region BindData
        private void BindData()
        {
            try
            {
                muser = buser.GetModel(UserName);
                muserExt = buserExt.GetModel(UserName);
                laname.Text = TrueName;
                // Only UserType 1 and 2 reveal extra rows. Any other value leaves those rows at
                // their markup defaults.
                if (muser.UserType == 1)
                {
                    name1.Visible = true;
                    txtTrueName1.Text = muser.TrueName;
                }
                else if (muser.UserType == 2)
                {
                    name2.Visible = true;
                    txtContact.Text = muserExt.ContactName;
                    company.Visible = true;
                    txtCompany.Text = muserExt.CompanyName;
                    TrComIntr.Visible = true;
                    txtComIntr.Text = muserExt.Info;
                    TrScope.Visible = true;
                    txtScope.Text = muserExt.Scope;
                    TrueName2.Visible = true;
                    txtTrueName2.Text = muser.TrueName;
                }

                // The order matters here. Each list is bound before its SelectedValue is set, and
                // each child list is filled using the parent ID just selected.
                BindConty();
                ddl1.SelectedValue = muser.Conty.ToString();
                BindCity(muser.Conty);
                ddl2.SelectedValue = muser.City.ToString();
                BindDistrict(muser.City);
                // A District of 0 means none is stored. In that case ddl3 keeps its default first
                // item, because that list has no placeholder.
                if (!muser.District.ToString().Equals("0"))
                {
                    ddl3.SelectedValue = muser.District.ToString();
                }

                txtstreet.Text = muser.OtherAddress;
                txtPhone.Text = muser.Phone;
                txtMobile.Text = muser.Mobile;
                txtQQ.Text = muser.QQ;
                txtFax.Text = muser.Fax;
                email.Text = muser.Email;
            }
            catch(Exception ex)
            {
                message.Show(this, "失败,请检查!原因" + ex.Message);
            }
           
        }
        #endregion

        #region button1_click
        protected void Button1_Click(object sender, EventArgs e)
        {
            try
            {
                muser = buser.GetModel(UserName);
                muserExt = buserExt.GetModel(UserName);
                muser.Phone = txtPhone.Text;
                muser.QQ = txtQQ.Text;
                muser.Fax = txtFax.Text;
                muser.Mobile = txtMobile.Text;
                muser.Email = email.Text;
                // int.Parse throws on the "" placeholder or on an empty ddl3. The user must
                // therefore pick all three levels, or the catch reports the error.
                muser.City = int.Parse(ddl2.SelectedValue);
                muser.Conty = int.Parse(ddl1.SelectedValue);
                muser.District = int.Parse(ddl3.SelectedValue);
                muser.OtherAddress = txtstreet.Text;
                // Example: region texts X, Y and Z with street S give "X Y Z S".
                muser.Address = ddl1.SelectedItem.Text + " " + ddl2.SelectedItem.Text + " " + ddl3.SelectedItem.Text + " " + txtstreet.Text;

                // Only types 1 and 2 write anything. Type 2 also saves the extension record and
                // resets Status to 0 on every save.
                if (muser.UserType == 1)
                {
                    muser.TrueName = txtTrueName1.Text;
                    buser.Update(muser);
                }
                else if (muser.UserType == 2)
                {
                    muser.TrueName = txtTrueName2.Text; 
                    muserExt.ContactName = txtContact.Text;
                    muserExt.CompanyName = txtCompany.Text;
                    muserExt.Info = txtComIntr.Text;
                    muserExt.Scope = txtScope.Text;
                    muser.Status = 0;
                    buser.Update(muser);
                    buserExt.Update(muserExt);
                }
                message.ShowAndRedirect(this, "修改成功", "../default.aspx");
            }
            catch (Exception ex)
            {
                message.Show(this, "失败,请检查!原因"+ex.Message);
            }
        } 
        #endregion
        #region 远程获取地址
        private void BindConty()
        {
            // Parent ID 0 returns the top level of the region table.
            DataSet ds = dalCity.GetCityByParentID(0);
            ddl1.DataSource = ds;
            ddl1.DataTextField = "cityname";//联动名称
            ddl1.DataValueField = "cityid";
            ddl1.DataBind();
            // A placeholder with value "" sits at index 0 in ddl1 and ddl2, but ddl3 never gets
            // one.
            ddl1.Items.Insert(0, new System.Web.UI.WebControls.ListItem("请选择...", ""));
            
        }


        private void BindCity(int Conty)
        {
            DataSet ds = dalCity.GetCityByParentID(Conty);
            ddl2.DataSource = ds;
            ddl2.DataTextField = "cityname";//联动名称
            ddl2.DataValueField = "cityid";
            ddl2.DataBind();
            ddl2.Items.Insert(0, new System.Web.UI.WebControls.ListItem("请选择...", ""));

        }

        private void BindDistrict(int City)
        {
            DataSet ds = dalCity.GetCityByParentID(City);
            ddl3.DataSource = ds;
            ddl3.DataTextField = "cityname";//联动名称
            ddl3.DataValueField = "cityid";
            ddl3.DataBind();
        }


        protected void ddl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the parent empties both lower lists so no stale city or district stays
            // selected.
            if (ddl1.SelectedValue == "")
            {
                ddl2.Items.Clear();
                ddl2.Items.Insert(0, new System.Web.UI.WebControls.ListItem("请选择...", ""));
                ddl3.Items.Clear();
                return;
            }
            // Only ddl2 is reloaded here. ddl3 keeps its old list until ddl2 changes.
            DataSet ds = dalCity.GetCityByParentID(Convert.ToInt32(ddl1.SelectedValue));
            ddl2.DataSource = ds;
            ddl2.DataTextField = "cityname";//联动名称
            ddl2.DataValueField = "cityid";
            ddl2.DataBind();
            ddl2.Items.Insert(0, new System.Web.UI.WebControls.ListItem("请选择...", ""));
        }
        protected void ddl2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddl2.SelectedValue == "")
            {
                ddl3.Items.Clear();
                return;
            }
            DataSet ds = dalCity.GetCityByParentID(Convert.ToInt32(ddl2.SelectedValue));
            ddl3.DataSource = ds;
            ddl3.DataTextField = "cityname";//联动名称
            ddl3.DataValueField = "cityid";
            ddl3.DataBind();
        }
        #endregion
    }
}
