using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;
using ObneLin.CMS.SqlServerTask;

namespace ObneLin.CMS.Controls
{
    /// <summary>
    /// A site dropdown filled from the site tree, headed by a "0" item for a top-level site.
    /// </summary>
    public class ddlSite : System.Web.UI.WebControls.DropDownList
    {
        private string _parentid = "0";
        private string _siteid;

        /// <summary>
        /// The site whose branch is listed when SiteID is not set; "0" lists every site.
        /// </summary>
        public string ParentID
        {
            get { return _parentid; }
            set { _parentid = value; }
        }

        /// <summary>
        /// The site whose branch (itself and its children) is listed and selected.
        /// </summary>
        public string SiteID
        {
            get { return _siteid; }
            set { _siteid = value; }
        }

        public void Bind()
        {
            string root = string.IsNullOrEmpty(_siteid) ? _parentid : _siteid;
            DataTable dt = new st_WebSite().BindWebSite("");
            if (!string.IsNullOrEmpty(root) && root != "0")
            {
                List<string> branch = new List<string> { root };
                foreach (DataRow dr in dt.Select())
                {
                    string id = dr["id"].ToString();
                    if (id == root || branch.Contains(dr["parentid"].ToString().Trim()))
                    {
                        if (!branch.Contains(id)) branch.Add(id);
                    }
                    else
                    {
                        dt.Rows.Remove(dr);
                    }
                }
            }
            ObneLin.FrameWork.Common.Controls.BindCtrl("0", "设置为一级站点", "id", "site_name", dt, this);
            if (!string.IsNullOrEmpty(_siteid) && Items.FindByValue(_siteid) != null)
            {
                SelectedValue = _siteid;
            }
        }
    }
}
