using System;
using System.Linq;
using System.Data;

using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using ObneLin.CMS.Model;
using ObneLin.CMS.SqlServerTask;

using ObneLin.FrameWork.Common; 
namespace ObneLin.CMS.Web.Admin.goods.ship
{
    public partial class ShipModeAdd : System.Web.UI.Page
    {
        mt_ShipMode msm = new mt_ShipMode();
        dbt_ShipArea dsa = new dbt_ShipArea();
        dbt_ShipMode dsm = new dbt_ShipMode();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                if (Request["ModeId"] != null && Request["ModeId"].ToString() != "")
                {
                    BindDate();
                }
                else
                {
                    message.ResponseScript(this.Page, "CreaterNew('SelctCity','','','','','','');var tb_pathToImage ='../images/loadingAnimation.gif';$(document).ready(function(){tb_init('a.thickbox, area.thickbox, input.thickbox');imgLoader = new Image();imgLoader.src = tb_pathToImage;});");
                }
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (Request["ModeId"] != null && Request["ModeId"].ToString() != "")
            {
                msm.ModeID = int.Parse(Request["ModeId"].ToString());
            }
            msm.Name = txtName.Text.Trim();
            msm.Gateway = Convert.ToInt32(rblgateway.SelectedValue);
            msm.Weight = Convert.ToInt32(ddlweight.SelectedValue);
            msm.AddWeight = Convert.ToInt32(ddladdweight.SelectedValue);
            msm.Protect = isprotect.Checked ? 1 : 0;
            msm.Protect_Rate = Convert.ToDecimal(txtprotect_rate.Text.Trim() == "" ? "0" : txtprotect_rate.Text.Trim()) / 100;
            msm.MinPrice = Convert.ToDecimal(txtminprice.Text.Trim() == "" ? "0" : txtminprice.Text.Trim());
            msm.MaxPrice = Convert.ToDecimal(txtmaxprice.Text.Trim() == "" ? "0" : txtmaxprice.Text.Trim());
            msm.Type = Convert.ToInt32(rbltype.SelectedValue);
            msm.Price = Convert.ToDecimal(txtprice.Text.Trim() == "" ? "0" : txtprice.Text.Trim());
            msm.AddPrice = Convert.ToDecimal(txtaddprice.Text.Trim() == "" ? "0" : txtaddprice.Text.Trim());
            msm.Status = int.Parse(rblstatus.SelectedValue);
            msm.Disabled = cbdisabled.Checked ? 1 : 0;

            int id = 0;
            if (Request["ModeId"] != null && Request["ModeId"].ToString() != "")
            {
                msm.ModeID = int.Parse(Request["ModeId"].ToString());
                dsm.Update(msm);
                id = int.Parse(Request["ModeId"].ToString());
            }
            else
            {
                id = dsm.Add(msm);

            }
            sCommon s = new ObneLin.CMS.SqlServerTask.sCommon();
            s.GetSql("delete from t_shiparea where modeid='" + id + "' ");
            if (rbltype.SelectedValue == "1")
            {
                int s_Key = 0;
                //循环所有表单，找出地区选择部分来进行数据库保存
                for (int i = 0; i < Request.Form.Count; i++)
                {
                    string strkey = Request.Form.GetKey(i);
                    //地区选择部分
                    if (strkey.IndexOf("ValueName_") == 0)
                    {
                        //记录该地区位置
                        s_Key = int.Parse(strkey.Substring(10, strkey.Length - 10));
                        //名字选择框得到值是偶数
                        if ((s_Key % 2) == 0)
                        {
                            mt_ShipArea msa = new mt_ShipArea();
                            msa.Start_Areas_Id = Request.Form["ValueName_" + s_Key].ToString();
                            msa.Start_Areas = Request.Form["TextName_" + s_Key].ToString();
                            s_Key = s_Key + 1;/*保证得到的是对选择框进行操作所得的选择框和值*/
                            msa.End_Areas_Id = Request.Form["ValueName_" + s_Key].ToString();
                            msa.End_Areas = Request.Form["TextName_" + s_Key].ToString();
                            msa.Price = Convert.ToDecimal(Request.Form["AreaPrice_" + s_Key].ToString() == "" ? "0" : Request.Form["AreaPrice_" + s_Key].ToString());
                            msa.AddPrice = Convert.ToDecimal(Request.Form["AreaAddPrice_" + s_Key].ToString() == "" ? "0" : Request.Form["AreaAddPrice_" + s_Key].ToString());
                            msa.ModeID = id;
                            dsa.Add(msa);
                        }
                    }
                }
                if (cbdisabled.Checked)
                {
                    mt_ShipArea msa = new mt_ShipArea();
                    msa.Start_Areas_Id = "默认城市";
                    msa.Start_Areas = "默认城市";
                    msa.End_Areas_Id = "000000";
                    msa.End_Areas = "000000";
                    msa.Price = Convert.ToDecimal(txtprice.Text.Trim() == "" ? "0" : txtprice.Text.Trim());
                    msa.AddPrice = Convert.ToDecimal(txtaddprice.Text.Trim() == "" ? "0" : txtaddprice.Text.Trim());
                    msa.ModeID = id;
                    dsa.Add(msa);
                }
            }
            else
            {//全国统一设置
                mt_ShipArea msa = new mt_ShipArea();
                msa.Start_Areas_Id = "全国统一设置";
                msa.Start_Areas = "全国统一设置";
                msa.End_Areas_Id = "0";
                msa.End_Areas = "0";
                msa.Price = Convert.ToDecimal(txtprice.Text.Trim() == "" ? "0" : txtprice.Text.Trim());
                msa.AddPrice = Convert.ToDecimal(txtaddprice.Text.Trim() == "" ? "0" : txtaddprice.Text.Trim());
                msa.ModeID = id;
                dsa.Add(msa);
            }
            Response.Redirect("ShipModeList.aspx?");
            string strValue = "";
            strValue = Request.Form["TextName_1"].ToString() + Request.Form["ValueName_1"].ToString();
            lbresult.Text = strValue;
        }


        private void BindDate()
        {
            msm = dsm.GetModel(int.Parse(Request["ModeId"].ToString()));
            txtName.Text = msm.Name;
            rblgateway.SelectedValue = msm.Gateway.ToString();
            ddlweight.SelectedValue = msm.Weight.ToString();
            ddladdweight.SelectedValue = msm.AddWeight.ToString();
            isprotect.Checked = Convert.ToBoolean(msm.Protect);
            txtprotect_rate.Text = (msm.Protect_Rate * 100).ToString();
            txtminprice.Text = msm.MinPrice.ToString();
            txtmaxprice.Text = msm.MaxPrice.ToString();
            rbltype.SelectedValue = msm.Type.ToString();
            txtprice.Text = msm.Price.ToString();
            txtaddprice.Text = msm.AddPrice.ToString();
            cbdisabled.Checked =Convert.ToBoolean(msm.Disabled);
            txtlevel.Text = msm.SearchLevel.ToString();
            rblstatus.SelectedValue = msm.Status.ToString();
            string strMsg = "";
            if (msm.Protect == 1)
            {
                strMsg += "document.getElementById('ifprotect').style.display='block';";
            }

            if (msm.Type == 1)
            {
                DataSet ds = dsa.GetList(" ModeId='" + int.Parse(Request["ModeId"].ToString()) + "' ");
                strMsg += "document.all.tr1.style.display='block';document.all.tr2.style.display='none';document.all.tb1.style.display='block';";
                for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                {
                    strMsg += "CreaterNew('SelctCity','" + HttpUtility.JavaScriptStringEncode(ds.Tables[0].Rows[j]["Start_Areas"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(ds.Tables[0].Rows[j]["Start_Areas_Id"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(ds.Tables[0].Rows[j]["End_Areas"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(ds.Tables[0].Rows[j]["End_Areas_Id"].ToString()) + "','" + ds.Tables[0].Rows[j]["Price"].ToString() + "','" + ds.Tables[0].Rows[j]["AddPrice"].ToString() + "');var tb_pathToImage ='images/loadingAnimation.gif';$(document).ready(function(){tb_init('a.thickbox, area.thickbox, input.thickbox');imgLoader = new Image();imgLoader.src = tb_pathToImage;});";
                }
            }
            
            if (strMsg != "")
            {
                ObneLin.FrameWork.Common.message.ResponseScript(this.Page, strMsg);
            }
        }
    }
}
