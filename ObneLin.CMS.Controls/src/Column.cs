/*
 * Renders a list of class links as a Repeater. At render time it fetches a DataSet from
 * Builder.ShowColumn using ClassID, Type and DisplayItemCount, binds it, and fills the template's
 * hllink hyperlink for each data row. The link goes to the row's linkurl when there is one.
 * Otherwise a list page or a photo album page is chosen by channelid. Because binding happens in
 * Render, property values set at any point before rendering take effect.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ObneLin.CMS.BLL;

namespace ObneLin.CMS.Controls
{
    /// <summary>
    ///Column 的摘要说明
    /// </summary>
    public class Column : System.Web.UI.WebControls.Repeater
    {
        public Column()
        {
        }
        #region 基本元素定义
        private string _ClassID;
        private int _CatagoryID;
        private int _OrderBy;
        private int _Action;
        private int _date;
        private string _type;
        #endregion
        /// <summary>
        /// Binding here rather than in Load means the items are rebuilt from fresh data on every
        /// request, postback or not, just before they are written out.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            Bind();
            base.Render(writer);
        }
        private string displayItemCount = "10";
        #region 绑定定义
        private void Bind()
        {
                // The handler is attached before DataBind so that each created item raises
                // ItemDataBound while its DataItem is still set; the data item is only available
                // during binding.
                ItemDataBound += new RepeaterItemEventHandler(BlogRepeater_ItemDataBound);
                Builder task = new Builder();
                // ClassID falls back to "1" when it is an empty string (see its getter);
                // DisplayItemCount is passed as the stored string, default "10".
                DataSet ds = task.ShowColumn(ClassID, Type, DisplayItemCount);
                this.DataSource = ds;
                this.DataBind();
        }
        #endregion
        #region 数据绑定
        private void BlogRepeater_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
        {
            // Header, footer and separator items carry no data row, so only Item and
            // AlternatingItem are handled.
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                // With a DataSet as source, the rows of its first table arrive as DataRowView
                // items.
                DataRowView rowv =(DataRowView) e.Item.DataItem;
                if (rowv != null)
                {
                   
                    // FindControl returns null when the template has no control with this ID, so a
                    // template may leave the link out.
                    HyperLink hyper =(HyperLink) e.Item.FindControl("hllink");
                    if (hyper != null)
                    {
                        // The class name is HTML-encoded before being placed inside HTML markup.
                        hyper.Text = "<span class='sa'>"+HttpUtility.HtmlEncode(rowv["classname"].ToString())+"</span>";
                        // The tooltip takes the class name as plain text, without the span
                        // wrapper.
                        hyper.ToolTip = rowv["classname"].ToString();
                        // An empty linkurl selects an internal page by channel; a non-empty one is
                        // used as the URL unchanged. Example: linkurl empty, channelid 2, classid
                        // 7 gives ~/photoalbums.aspx?classid=7; a channelid other than 1 or 2
                        // leaves NavigateUrl unset.
                        if (rowv["linkurl"].ToString() == "")
                        {
                            if (rowv["channelid"].ToString() =="1")
                            {
                                // The ~ prefix is resolved against the application root when the
                                // HyperLink renders.
                                hyper.NavigateUrl ="~/list.aspx?classid="+rowv["classid"].ToString();
                            }
                            else if (rowv["channelid"].ToString() == "2")
                            {
                                hyper.NavigateUrl = "~/photoalbums.aspx?classid=" + rowv["classid"].ToString();
                            }
                        }
                        else
                        {
                            hyper.NavigateUrl = rowv["linkurl"].ToString();
                        }
                        hyper.Target = "_self";
                    }
                    HyperLink hypers =(HyperLink) e.Item.FindControl("FileName");
                    if (hypers != null)
                    {
                        hypers.Text = "dddddddd";
                        hypers.ToolTip = "cccccccccccccccccc";
                        hypers.NavigateUrl ="aaa.aspx";
                    }
                }
            }
        }
        #endregion
        #region 属性定义
        /// <summary>
        /// 父栏目
        /// </summary>
        public string ClassID
        {
            get 
            {
                // Only an empty string is replaced; a null ClassID is returned as null and passed
                // on to ShowColumn.
                if (_ClassID == "") _ClassID = "1";
                return _ClassID; 
            }
            set { _ClassID = value; }
        }
        /// <summary>
        /// 按栏目属性来显示，兼容过来的，已没作用
        /// </summary>
        public int CatagoryID
        {
            get { return _CatagoryID; }
            set { _CatagoryID = value; }
        }
        /// <summary>
        /// 排序
        /// </summary>
        public int OrderBy
        {
            get { return _OrderBy; }
            set { _OrderBy = value; }
        }
        /// <summary>
        /// 按日期排序
        /// </summary>
        public int Action
        {
            get { return _Action; }
            set { _Action = value; }
        }


        /// <summary>
        /// 日期
        /// </summary>
        public int Date
        {
            get { return _date; }
            set { _date = value; }
        }
        /// <summary>
        /// 类别
        /// </summary>
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }
        #endregion
        #region 输出、排序属性
        /// <summary>
        /// 输出列表项数目
        /// </summary>
        public string DisplayItemCount
        {
            get { return displayItemCount; }
            set { displayItemCount = value; }
        }
        #endregion
    }
}
