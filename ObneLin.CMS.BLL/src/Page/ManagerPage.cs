/*
 * Derives from BasePage so pages built on it get user, role and site fields filled from the
 * sign-in ticket; its own Load handler runs after the base one.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using ObneLin.CMS.Config;
using ObneLin.CMS.Config.Enum;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Model;

namespace ObneLin.CMS.BLL.Page
{
  public class ManagerPage : BasePage
  {
    public ManagerPage()
    {
      Load += new EventHandler(ManagerPage_Load);



    }

    private void ManagerPage_Load(object sender, EventArgs e)
    {

    }

    protected void addCache()
    {
    }
  }
}
