/*
 * Shows the first stored vote as a radio or checkbox list and records a ballot by rewriting that
 * vote's count string. Options and counts are two pipe-separated strings whose positions match.
 * Page_Load parses them and rebuilds the list on every request, so the click handler, which runs
 * later in the same request, finds the fields filled and the list values posted.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using ObneLin.CMS.SqlServerTask;

namespace evlatra
{
    public partial class vote : System.Web.UI.UserControl
    {
        private int votetype = 0;
        private string voteid = "";
        private string[] votes;
        private string[] votenums;
        private string flag = "0";
        private ObneLin.CMS.SqlServerTask.st_vote myvote = new st_vote();
        protected void Page_Load(object sender, EventArgs e)
        {
            System.Data.DataSet myds;
            myds = myvote.GetList("");
            int num;
            // With no vote stored, nothing is shown and the fields stay unset.
            if (myds.Tables[0].Rows.Count == 0)
            {
                return;
            }

            Labtitle.Text = myds.Tables[0].Rows[0]["votetitle"].ToString();
            voteid = myds.Tables[0].Rows[0]["voteid"].ToString();
            string votesdata = myds.Tables[0].Rows[0]["vote"].ToString();
            string votesdataNums = myds.Tables[0].Rows[0]["votenum"].ToString();
            // Split always returns at least one element, so Items[0] below exists even when the
            // option string is empty.
            votes = votesdata.Split('|');
            votenums = votesdataNums.Split('|');
            System.Web.UI.WebControls.RadioButtonList rdl = new RadioButtonList();
            System.Web.UI.WebControls.CheckBoxList chl = new CheckBoxList();
            // Type 0 gives a single-choice radio list with the first option preselected; any other
            // type gives a checkbox list.
            votetype = Convert.ToInt32(myvote.GetList("").Tables[0].Rows[0]["votetype"]);
            if (votetype == 0)
            {
                for (num = 0; num < votes.Length; num++)
                {
                    rdl.Items.Add(votes[num]);
                }
                // Fixed ids let the click handler find the posted values by name.
                rdl.ID = "radio1";
                rdl.Items[0].Selected = true;
                PlaceHolder1.Controls.Add(rdl);
            }
            else
            {
                for (num = 0; num < votes.Length; num++)
                {
                    chl.Items.Add(votes[num]);
                }
                chl.ID = "check1";
                chl.CssClass = "font1";
                PlaceHolder1.Controls.Add(chl);
            }
        }

        protected void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            string aaa = "";
            int num;
            if (votetype == 0)
            {
                for (num = 0; num < votes.Length; num++)
                {
                    // The option lists post under their own names: this control's id, the
                    // separator and the list id (e.g. "Myvote1$radio1", "Myvote1$check1$0").
                    if (Request.Form[UniqueID + IdSeparator + "radio1"] == votes[num])
                    {
                        // The chosen option's count is parsed, raised by one and stored back as
                        // text, and every count is appended with a trailing pipe, so counts 3|5
                        // with the second option chosen become "3|6|".
                        votenums[num] = Convert.ToString(Convert.ToInt32(votenums[num]) + 1);
                    }
                    aaa = aaa + votenums[num] + "|";
                }
            }
            else if (votetype == 1)
            {
                for (num = 0; num < votes.Length; num++)
                {
                    // A checked box posts "on" under its index, so one ballot can count several
                    // options.
                    if (Request.Form[UniqueID + IdSeparator + "check1" + IdSeparator + num] == "on")
                    {
                        votenums[num] = Convert.ToString(Convert.ToInt32(votenums[num]) + 1);
                    }
                    aaa = aaa + votenums[num] + "|";
                }
            }
            try
            {
                //直接在页面投票，不弹出投票结果窗口
                if (flag == "0")
                {
                    // Writes the whole count string back to this vote; any failure during the
                    // update is ignored.
                    myvote.Update(voteid, aaa);
                    flag = "1";
                    ImageButton2.Attributes.Add("onclick", "return openwin()");
                }
            }
            catch { };
        }
    }
}
