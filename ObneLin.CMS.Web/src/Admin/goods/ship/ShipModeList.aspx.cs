/*
 * Loads shipping modes with an empty filter string and binds them to a repeater on every request,
 * postbacks included.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Model;
using System.Data;
using ObneLin.CMS.BLL;
namespace ObneLin.CMS.Web.Admin.goods.ship
{
    public partial class ShipModeList : System.Web.UI.Page
    {
       dbt_ShipMode dsm = new dbt_ShipMode();
        mt_ShipMode msm = new mt_ShipMode();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Page_Load runs before postback event handlers, so each response shows the rows read
            // at its start.
            BindDate();
        }

        void BindDate()
        {

            DataSet ds = dsm.GetList("");
            ModeList.DataSource = ds;
            ModeList.DataBind();
            
        }
    }
}
