/*
 * Draws the first vote record as a pie chart with one slice per option. The vote column holds the
 * option labels and votenum the matching counts, both '|'-separated and paired by position; the
 * chart title comes from votetitle. Clicking a slice or legend entry reloads the page with that
 * point's index, and that slice is then drawn exploded.
 */
namespace evlatra
{
    using System;
    using System.Drawing;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Dundas.Charting.WebControl;
    using ObneLin.CMS.SqlServerTask;

    public class voteview : Page
    {
        protected Chart Chart1;
        protected HtmlForm Form1;
        protected Label Label1;

        protected void Page_Load(object sender, EventArgs e)
        {
            st_vote tvote = new st_vote();
            // Each field read calls GetList("") again and always takes row 0.
            string vote = tvote.GetList("").Tables[0].Rows[0]["vote"].ToString();
            string[] c = vote.Split('|');
            string votenum = tvote.GetList("").Tables[0].Rows[0]["votenum"].ToString();
            string[] c2 = votenum.Split('|');
            double[] y = new double[c.Length];
            string[] xValues = new string[c.Length];
            // The loop runs over the label count, so votenum needs at least as many entries. "A|B"
            // with "3|5" gives slices A=3 and B=5.
            for (int i = 0; i < c.Length; i++)
            {
                y[i] = Convert.ToInt64(c2[i]);
                xValues[i] = c[i];
            }
            Series s1 = this.Chart1.Series.Add("My series");
            s1.ChartType = "Pie";
            s1.ShadowOffset = 2;
            s1.BorderColor = Color.DarkGray;
            s1.CustomAttributes = "LabelStyle=Outside";
            s1.ToolTip = "#VALX: #VAL{} 人投票";
            s1.LegendToolTip = "#PERCENT";
            s1.Href = "voteview.aspx?pointIndex=#INDEX";
            s1.LegendHref = "voteview.aspx?pointIndex=#INDEX";
            this.Chart1.Title = tvote.GetList("").Tables[0].Rows[0]["votetitle"].ToString();
            s1.Points.DataBindXY(xValues, new double[][] { y });
            if (this.Page.Request["pointIndex"] != null)
            {
                int pointIndex = int.Parse(this.Page.Request["pointIndex"]);
                // An index outside the points range is ignored; a value that is not a number makes
                // int.Parse throw.
                if ((pointIndex >= 0) && (pointIndex < s1.Points.Count))
                {
                    DataPoint point = s1.Points[pointIndex];
                    // Exploded=true is appended to whatever custom attributes the point already
                    // has.
                    point.CustomAttributes = point.CustomAttributes + "Exploded=true";
                }
            }
        }
    }
}
