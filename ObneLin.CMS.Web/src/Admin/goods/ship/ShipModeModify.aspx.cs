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
using ObneLin.FrameWork.Common;
using ObneLin.CMS.BLL.Page;


namespace ObneLin.CMS.Web.Admin.goods.ship
{
    public class ShipModeModify : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.RadioButtonList rblgateway;
        protected System.Web.UI.WebControls.DropDownList ddlweight;
        protected System.Web.UI.WebControls.DropDownList ddladdweight;
        protected System.Web.UI.WebControls.CheckBox isprotect;
        protected System.Web.UI.WebControls.TextBox txtprotect_rate;
        protected System.Web.UI.WebControls.TextBox txtminprice;
        protected System.Web.UI.WebControls.TextBox txtmaxprice;
        protected System.Web.UI.WebControls.RadioButtonList rbltype;
        protected System.Web.UI.WebControls.CheckBox cbdisabled;
        protected System.Web.UI.WebControls.TextBox txtprice;
        protected System.Web.UI.WebControls.TextBox txtaddprice;
        protected System.Web.UI.WebControls.TextBox txtlevel;
        protected System.Web.UI.WebControls.RadioButtonList rblstatus;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Label lbresult;

        dbt_ShipMode dsm = new dbt_ShipMode();
        mt_ShipMode msm = new mt_ShipMode();
        dbt_ShipArea dsa = new dbt_ShipArea();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack && !(Request["ModeId"] == null || Request["ModeId"].ToString() == ""))
            {
                BindDate();
            }
        }
        private void BindDate()
        {
            msm = dsm.GetModel(int.Parse(Request["ModeId"].ToString()));
            txtName.Text = msm.Name;
            rblgateway.SelectedValue = msm.Gateway.ToString();
            ddlweight.SelectedValue = msm.Weight.ToString();
            ddladdweight.SelectedValue = msm.AddWeight.ToString();
            isprotect.Checked = Convert.ToBoolean(msm.Protect);
            txtprotect_rate.Text = msm.Protect_Rate.ToString();
            txtminprice.Text = msm.MinPrice.ToString();
            txtmaxprice.Text = msm.MaxPrice.ToString();
            rbltype.SelectedValue = msm.Type.ToString();
            txtprice.Text = msm.Price.ToString();
            txtaddprice.Text = msm.AddPrice.ToString();
            cbdisabled.Checked = Convert.ToBoolean(msm.Disabled);
            txtlevel.Text = msm.SearchLevel.ToString();         

            string str = "";

            if (msm.Protect == 1)
            {
                str = str + "document.getElementById('ifprotect').style.display='block';";
            }

            if (msm.Type == 1)//按地区
            {
                DataSet ds = dsa.GetList(" ModeId='" + int.Parse(Request["ModeId"].ToString()) + "' ");

                str = str + "document.all.tr1.style.display='block';document.all.tr2.style.display='none';document.all.tb1.style.display='block';";
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    str = str + "CreaterNew('SelctCity','" + HttpUtility.JavaScriptStringEncode(ds.Tables[0].Rows[i]["Start_Areas"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(ds.Tables[0].Rows[i]["Start_Areas_Id"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(ds.Tables[0].Rows[i]["End_Areas"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(ds.Tables[0].Rows[i]["End_Areas_Id"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(ds.Tables[0].Rows[i]["Price"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(ds.Tables[0].Rows[i]["AddPrice"].ToString()) + "',300);";
                }
            }

            if (str != "")
            {
                message.ResponseScript(this.Page, str);
            }

        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            //修改时从已保存的配送方式开始, 保留页面上没有的字段
            mt_ShipMode model = (Request["ModeId"] == null || Request["ModeId"].ToString() == "") ? new mt_ShipMode() : dsm.GetModel(int.Parse(Request["ModeId"].ToString()));
            dbt_ShipArea td = new dbt_ShipArea();
            dbt_ShipMode tdb = new dbt_ShipMode();
            model.Name = txtName.Text.Trim();
            model.Gateway = Convert.ToInt32(rblgateway.SelectedValue);
            model.Weight = Convert.ToInt32(ddlweight.SelectedValue);
            model.AddWeight = Convert.ToInt32(ddladdweight.SelectedValue);
            model.Protect = isprotect.Checked ? 1 : 0;
            model.Protect_Rate = Convert.ToDecimal(txtprotect_rate.Text.Trim() == "" ? "0" : txtprotect_rate.Text.Trim());
            model.MinPrice = Convert.ToDecimal(txtminprice.Text.Trim() == "" ? "0" : txtminprice.Text.Trim());
            model.MaxPrice = Convert.ToDecimal(txtmaxprice.Text.Trim() == "" ? "0" : txtmaxprice.Text.Trim());
            model.Type = Convert.ToInt32(rbltype.SelectedValue);

            model.Price = Convert.ToDecimal(txtprice.Text.Trim() == "" ? "0" : txtprice.Text.Trim());
            model.AddPrice = Convert.ToDecimal(txtaddprice.Text.Trim() == "" ? "0" : txtaddprice.Text.Trim());
            model.Disabled =   (cbdisabled.Checked)?  1:0;            
            int Id = model.ModeID;
            if (Id == 0)
            {
                Id = tdb.Add(model);
            }
            else
            {
                tdb.Update(model);
                foreach (DataRow dr in td.GetList(" ModeId='" + Id + "' ").Tables[0].Rows)
                {
                    td.Delete(Convert.ToInt32(dr["ID"]));
                }
            }

            if (rbltype.SelectedValue == "1")
            {
                int areaid = 0;
                for (int i = 0; i < Request.Form.Count; i++)
                {
                    string str = Request.Form.GetKey(i);
                    if (str.IndexOf("ValueName_") == 0)
                    {
                        areaid = int.Parse(str.Substring(10, str.Length - 10));
                        if (areaid % 2 == 0)
                        {
                            mt_ShipArea area = new mt_ShipArea();
                            area.Start_Areas_Id = Request.Form["ValueName_" + areaid].ToString();
                            area.Start_Areas = Request.Form["TextName_" + areaid].ToString();
                            areaid++;
                            area.End_Areas_Id = Request.Form["ValueName_" + areaid].ToString();
                            area.End_Areas = Request.Form["TextName_" + areaid].ToString();
                            area.Price = Convert.ToDecimal(Request.Form["AreaPrice_" + areaid].ToString() == "" ? "0" : Request.Form["AreaPrice_" + areaid].ToString());
                            area.AddPrice = Convert.ToDecimal(Request.Form["AreaAddPrice_" + areaid].ToString() == "" ? "0" : Request.Form["AreaAddPrice_" + areaid].ToString());
                            area.ModeID = Id;
                            td.Add(area);

                        }
                    }
                }
            }
            Response.Redirect("ShipModeList.aspx?");
        }
    }
}
