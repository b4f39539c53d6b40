/*
 * User control that shows one article. It loads the article row for the request id into rep1, sets
 * title, class id, class name and the class text in Literal1, and then counts a view.
 * Page.DataBind runs on every request, so markup expressions that read these public fields are
 * evaluated on postbacks too.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ObneLin.CMS.Template;
namespace ObneLin.CMS.Web.it.ascx
{
	public class showarticle : System.Web.UI.UserControl
	{
		protected head head1;
		protected System.Web.UI.WebControls.Literal Literal1;
		protected System.Web.UI.WebControls.Repeater rep1;
		protected foot foot1;
	
		public string basepath = "";
		public string classid = "";
		public string classname = "";
		public string title = "";
		public string id = "";
		protected void Page_Load(object sender, EventArgs e)
		{
			if (!this.Page.IsPostBack)
			{

                basepath = ObneLin.CMS.Config.SysConfig.BasePath;
				id = Request["id"].ToString();
                
                BindData(id);

			}
			this.Page.DataBind();
		}
		private void BindData(string id)
		{
            ObneLin.CMS.SqlServerTask.st_article dal = new ObneLin.CMS.SqlServerTask.st_article();
			int articleId;
			// A non-numeric id returns before any query, so the fields stay empty and the repeater
			// stays unbound.
			if (!int.TryParse(id, out articleId))
			{
				return;
			}
			DataSet ds = dal.GetList("id=" + articleId);
			if (ds.Tables[0].Rows.Count > 0)
			{
				title = ds.Tables[0].Rows[0]["title"].ToString();
			}
			rep1.DataSource = ds;
			rep1.DataBind();
			// If no article matches, the repeater is still bound, but empty, and the class lookup
			// and view count are skipped.
			if (ds.Tables[0].Rows.Count == 0)
			{
				return;
			}
			classid = ds.Tables[0].Rows[0]["classid"].ToString();
			Literal1.Text =Engine.GetClass(classid);
            ObneLin.CMS.SqlServerTask.st_class bllclass = new ObneLin.CMS.SqlServerTask.st_class();
			DataSet dsclass = bllclass.GetList("classid=" + classid);
			if (dsclass.Tables[0].Rows.Count > 0)
			{
				classname = dsclass.Tables[0].Rows[0]["classname"].ToString();
			}
			// The view count is updated only on first load and only when an article is found.
			dal.UpdateTotalViews(id);
		}
	}
}
