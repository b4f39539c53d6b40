/*
 * Shows friend links from the Builder business object in a Repeater, fetching the rows while
 * rendering rather than during load. OnInit turns view state off, and Render calls Bind on every
 * request, so the list is queried anew each time and nothing is carried across postbacks. Only
 * ClassID, Type and DisplayItemCount reach the query; the item handler then fills optional
 * FileOwner and FileName controls.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using ObneLin.CMS.BLL;


namespace ObneLin.CMS.Controls
{
	public class FriendLink : Repeater
	{

        private string _ClassID;
        private int _CatagoryID;
        private int _OrderBy;
        private int _Action;
        private int _date;
        private string _type;
        /// <summary>
        /// Row limit handed to ShowFriendLinks as a string; defaults to "10".
        /// </summary>
        private string displayItemCount = "10";

        protected override void Render(HtmlTextWriter writer)
        {
            // Binding inside Render runs the query after all page events, so property values set
            // up to rendering time are the ones used.
            Bind();
            base.Render(writer);
        }
        private void Bind()
        {
            // The handler is attached just before DataBind so each created item passes through it.
            this.ItemDataBound += new  RepeaterItemEventHandler(BlogRepeater_ItemDataBound);
            Builder bll = new Builder();
            DataSet ds = bll.ShowFriendLinks(this.ClassID, this.Type, this.DisplayItemCount);
            this.DataSource = ds;
            this.DataBind();
        }
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // With view state off, the items are not saved into the page; the bind in Render
            // supplies them on every request instead.
            this.EnableViewState = false;

        }
        #region SmallDetailsBinding

        private void BlogRepeater_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Only data rows are handled; header, footer and separator items are skipped.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {

                DataRowView rowv = (DataRowView)e.Item.DataItem;
                if (rowv != null)
                {
                    // Each template control is optional, and those found get fixed text rather
                    // than values from the row.
                    Literal FileOwner = (Literal)e.Item.FindControl("FileOwner");
                    if (FileOwner != null)
                    {
                        FileOwner.Text = "测试外文件名";
                    }
                    HyperLink FileName = (HyperLink)e.Item.FindControl("FileName");
                    if (FileName != null)
                    {
                        FileName.Text = "dddddddd";
                        FileName.ToolTip = "cccccccccccccccccc";
                        FileName.NavigateUrl = "aaa.aspx";
                    }
                }
            }
        }
        #endregion
        public string ClassID
        {
            get { return _ClassID; }
            set { _ClassID = value; }
        }
        public int CatagoryID
        {
            get { return _CatagoryID; }
            set { _CatagoryID = value; }
        }
        public int OrderBy
        {
            get { return _OrderBy; }
            set { _OrderBy = value; }
        }
        public int Action
        {
            get { return _Action; }
            set { _Action = value; }
        }
        public int Date
        {
            get { return _date; }
            set { _date = value; }
        }
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }
        public string DisplayItemCount
        {
            get
            {
                return displayItemCount;
            }
            set
            {
                displayItemCount = value;
            }
        }

	}
}
