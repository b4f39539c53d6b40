/*
 * On first load, when the request carries a signed-in identity name, that user's record is loaded
 * into the protected user field for the page markup; BindData then gets the same name on every
 * request, postbacks included.
 */
using System;
using System.Web;

using ObneLin.CMS.SqlServerTask;



namespace ObneLin.CMS.Web.sm
{
	public partial class _default : ObneLin.CMS.BLL.Page.FrontPage
	{
		protected ObneLin.CMS.Model.mt_User user=new Model.mt_User();
		dbt_User dal=new SqlServerTask.dbt_User();
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				if(HttpContext.Current.User.Identity.Name!="")
				{
				string username=HttpContext.Current.User.Identity.Name;
			user=dal.GetModel(username);
					

				
				}
			}

			BindData(HttpContext.Current.User.Identity.Name);


		}
		private void BindData(string username)
		{
		}
	

	}
}
