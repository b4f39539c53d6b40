using System;
using System.Data;
using System.Web.UI.WebControls;
using ObneLin.CMS.SqlServerTask;

namespace ObneLin.CMS.Controls
{
    /// <summary>
    /// A class dropdown: Bind appends the class tree of one site (and channel) after the items
    /// the page has already added.
    /// </summary>
    public class ddlClass : System.Web.UI.WebControls.DropDownList
    {
        private string _siteid = "0";
        private string _channelid = "0";

        public string SiteID
        {
            get { return _siteid; }
            set { _siteid = value; }
        }

        /// <summary>
        /// "0" (the default) lists the classes of every channel of the site.
        /// </summary>
        public string ChannelID
        {
            get { return _channelid; }
            set { _channelid = value; }
        }

        public void Bind()
        {
            DataTable dt = new st_class().BindClassToDropList(_siteid, string.IsNullOrEmpty(_channelid) ? "0" : _channelid);
            foreach (DataRow dr in dt.Rows)
            {
                Items.Add(new ListItem(dr["ClassName"].ToString(), dr["ClassID"].ToString()));
            }
        }
    }
}
