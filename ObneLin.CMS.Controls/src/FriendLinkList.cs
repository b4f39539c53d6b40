/*
 * Shows friend links from the Builder business object in a DataList, running the query at render
 * time. View state is switched off in OnInit, and Render binds on every request, so the rows are
 * fetched fresh each time instead of being restored on postback. ClassID, Type and
 * DisplayItemCount are the only values passed to ShowFriendLinks; each data item then has its
 * FileOwner and FileName controls filled when present.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using ObneLin.CMS.BLL;


namespace ObneLin.CMS.Controls
{
    public class FriendLinkList : DataList
    {

        private string _ClassID;
        private int _CatagoryID;
        private int _OrderBy;
        private int _Action;
        private int _date;
        private string _type;
        /// <summary>
        /// Number of rows requested, kept as a string and passed straight to ShowFriendLinks.
        /// </summary>
        private string displayItemCount = "10";

        protected override void Render(HtmlTextWriter writer)
        {
            // Binding here, rather than in OnLoad, lets page code change the properties at any
            // point before rendering.
            Bind();
            base.Render(writer);
        }
        private void Bind()
        {
            // Hooking the handler right before DataBind ensures every DataList item created from
            // the rows reaches it.
            this.ItemDataBound += new  DataListItemEventHandler(BlogRepeater_ItemDataBound);
            Builder bll = new Builder();
            DataSet ds = bll.ShowFriendLinks(this.ClassID, this.Type, this.DisplayItemCount);
            this.DataSource = ds;
            this.DataBind();
        }
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Nothing from the list is written to view state; since Render rebinds each time, the
            // items never rely on it.
            this.EnableViewState = false;

        }
        #region SmallDetailsBinding

        private void BlogRepeater_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            // Header, footer, separator and selected or edit items are left untouched; only plain
            // and alternating items are filled.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {

                DataRowView rowv = (DataRowView)e.Item.DataItem;
                if (rowv != null)
                {
                    // Missing controls are skipped, and those present receive fixed strings, not
                    // data from rowv.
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
