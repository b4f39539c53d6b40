/*
 * Turns one set of article-list choices (site, class, special topic, count, order and four flag
 * checkboxes) into two kinds of label markup, and previews each. One button writes an Article
 * server-control tag into txtContents, and its preview applies the same choices straight to the
 * embedded Article1 control and binds it. The other pair writes a {sm:loop} template tag into
 * txtContents0 and renders that text through the template engine into litInfo. The drop-downs are
 * filled only on first load, so the postbacks read the user's selections.
 */
namespace ObneLin.CMS.Web
{
    using ObneLin.CMS.SqlServerTask;
    using ObneLin.FrameWork;
    using System;
    using System.Data;
    using System.Text;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class LabelMemo : Page
    {
        protected Button btLabel;
        protected Button btpriview;
        protected Button btstaticlabel;
        protected Button btstaticpriview;
        protected CheckBox cbCommend;
        protected CheckBox cbFlash;
        protected CheckBox cbHead;
        protected CheckBox cbIsTop;
        private ObneLin.CMS.SqlServerTask.st_class dal_class = new ObneLin.CMS.SqlServerTask.st_class();
        private st_article dal_article = new st_article();
        protected DropDownList ddlClassID;
        protected DropDownList ddlCount;
        protected DropDownList ddlOrders;
        protected ObneLin.CMS.Controls.ddlSite ddlSite1;
        protected DropDownList ddlSpecial;
        protected ObneLin.CMS.Controls.Article Article1;
        protected HtmlForm form1;
        protected Literal litInfo;
        protected TextBox txtContentLen;
        protected TextBox txtContents;
        protected TextBox txtContents0;
        protected TextBox txtTitleLen;

        private void Bind()
        {
        }

        private void BindClassID()
        {
            // BindClassToDropList is called with the path "1". The item inserted here and BindCtrl
            // both use the value "0" with the same prompt text.
            string Path = "1";
            DataTable dt = this.dal_class.BindClassToDropList(Path);
            this.ddlClassID.Items.Insert(0, new ListItem("请选择分类", "0"));
            ObneLin.FrameWork.Common.Controls.BindCtrl("0", "请选择分类", "classid", "classname", dt, this.ddlClassID);
        }

        private void BindSpecial()
        {
            sT_Special special = new sT_Special();
            // An empty filter reads all special topics; the "0" entry stands for no topic.
            DataTable dt = special.GetList("").Tables[0];
            ObneLin.FrameWork.Common.Controls.BindCtrl("0", "不指定文章专题", "specialid", "specialname", dt, this.ddlSpecial);
        }

        protected void btLabel_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            // Each checkbox becomes "1" or "0", so every flag attribute is always written into the
            // tag.
            string Flash = this.cbFlash.Checked ? "1" : "0";
            string IsTop = this.cbIsTop.Checked ? "1" : "0";
            string Commend = this.cbCommend.Checked ? "1" : "0";
            string Head = this.cbHead.Checked ? "1" : "0";
            sb.AppendLine("需要在aspx页面顶部引用");
            // The lines above the tag are instructions and a Register directive for the page
            // author to copy, separated from the tag by a <br>.
            sb.AppendLine("<%@ Register Assembly=\"ObneLin.CMS.WebControls\" Namespace=\"ObneLin.CMS.Controls\" TagPrefix=\"IxviRen\" %>");
            sb.AppendLine("<br>");
            // Every value except Orders is written unquoted. For example, site 1, class 5, special
            // 0, count 10 with only Flash checked gives SiteID=1  ClassID=5 SpecialID=0
            // DisplayItemCount=10 Flash=1 IsTop=0 Commend=0 Head=0 Orders="…".
            sb.AppendLine(string.Concat(new object[] { "<LORVONIX:Article ID=\"Article1\" runat=\"server\"  SiteID=", this.ddlSite1.SelectedValue, "  ClassID=", this.ddlClassID.SelectedValue, " SpecialID=", this.ddlSpecial.SelectedValue, " DisplayItemCount=", this.ddlCount.SelectedValue, " Flash=", Flash, " IsTop=", IsTop, " Commend=", Commend, " Head=", Head, " Orders=\"", this.ddlOrders.SelectedValue, "\">" }));
            sb.AppendLine("<ItemTemplate>");
            // The item template binds each article's title and id into a link to showarticle.aspx.
            sb.AppendLine("<a title=\"<%# Eval(\"title\") %>\" href=\"showarticle.aspx?id=<%# Eval(\"id\") %>\" target=\"_blank\">");
            sb.AppendLine("<%# Eval(\"title\") %></a>");
            sb.AppendLine("</ItemTemplate>");
            sb.AppendLine("</LORVONIX:Article>");
            this.txtContents.Text = sb.ToString();
        }

        protected void btpriview_Click(object sender, EventArgs e)
        {
            this.Article1.SiteID = this.ddlSite1.SelectedValue;
            this.Article1.ClassID = this.ddlClassID.SelectedValue;
            this.Article1.SpecialID = this.ddlSpecial.SelectedValue;
            this.Article1.Orders = this.ddlOrders.SelectedValue;
            this.Article1.DisplayItemCount = this.ddlCount.SelectedValue;
            this.Article1.Flash = this.cbFlash.Checked ? "1" : "0";
            this.Article1.IsTop = this.cbIsTop.Checked ? "1" : "0";
            this.Article1.Commend = this.cbCommend.Checked ? "1" : "0";
            this.Article1.Head = this.cbHead.Checked ? "1" : "0";
            // Bind comes after all the assignments so the preview reflects the current selections.
            this.Article1.Bind();
        }

        protected void btstaticlabel_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            string Flash = this.cbFlash.Checked ? "1" : "0";
            string IsTop = this.cbIsTop.Checked ? "1" : "0";
            string Commend = this.cbCommend.Checked ? "1" : "0";
            string Head = this.cbHead.Checked ? "1" : "0";
            string sql_s = "";
            sql_s = sql_s + " SiteID=" + this.ddlSite1.SelectedValue;
            sql_s = sql_s + " ClassID=" + this.ddlClassID.SelectedValue;
            sql_s = sql_s + " SpecialID=" + this.ddlSpecial.SelectedValue;
            sql_s = sql_s + " Count=" + this.ddlCount.SelectedValue;
            // Unlike the control tag, flags here appear only when checked; unchecked ones are left
            // out.
            sql_s = sql_s + (this.cbFlash.Checked ? " Flash=1" : "");
            sql_s = sql_s + (this.cbIsTop.Checked ? " IsTop=1" : "");
            sql_s = sql_s + (this.cbCommend.Checked ? " Commend=1" : "");
            sql_s = sql_s + (this.cbHead.Checked ? " Head=1" : "");
            sql_s = sql_s + " Orders=" + this.ddlOrders.SelectedValue;
            // Only the exact text "0" omits the attribute. Any other text, including an empty box,
            // is appended as typed, so an empty box gives "TitleLen=".
            if (this.txtTitleLen.Text != "0")
            {
                sql_s = sql_s + " TitleLen=" + this.txtTitleLen.Text;
            }
            if (this.txtContentLen.Text != "0")
            {
                sql_s = sql_s + " ContentLen=" + this.txtContentLen.Text;
            }
            // With site 1, class 5, special 0, count 10 and only Head checked, this gives {sm:loop
            // channelid="article"  SiteID=1 ClassID=5 SpecialID=0 Count=10 Head=1 Orders=…}.
            sb.AppendLine("{sm:loop channelid=\"article\" " + sql_s + "}");
            sb.AppendLine("<li>");
            sb.AppendLine("<a title=\"{title}\" href=\"{sm.SiteUrl}/showarticle.aspx?id={id}\" target=\"_blank\">");
            sb.AppendLine("{title}");
            sb.AppendLine("</a>");
            sb.AppendLine("</li>");
            sb.AppendLine("{/sm:loop}");
            this.txtContents0.Text = sb.ToString();
        }

        protected void btstaticpriview_Click(object sender, EventArgs e)
        {
            // Renders whatever txtContents0 holds now, so hand edits to the generated text show in
            // the preview.
            this.litInfo.Text = ObneLin.CMS.Template.Engine.replaceIndex(this.txtContents0.Text);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.Page.IsPostBack)
            {
                this.BindClassID();
                this.BindSpecial();
                // ParentID is set before Bind so the site list is built from parent "0".
                this.ddlSite1.ParentID = "0";
                this.ddlSite1.Bind();
            }
        }
    }
}
