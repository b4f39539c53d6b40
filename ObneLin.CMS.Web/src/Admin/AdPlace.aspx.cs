/*
 * Lists the current site's ad placements a page at a time, narrowed by a name prefix, and lets an
 * admin add, edit and delete them. QueryStr turns the site ID and keyword box into a WHERE clause.
 * BindData appends that clause to the table name and fills the repeater and the pager. Every
 * action handler rebinds with the same clause afterwards, so the list keeps its filter.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using log4net;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Model;
using ObneLin.CMS.BLL.Page;

namespace ObneLin.CMS.Web.Admin
{
	public partial class AdPlace : BasePage
	{
		private int PageSize = 10;
		/// <summary>
		/// Read only by the "up" row command, to load one record by id.
		/// </summary>
		ST_Adlist dal = new ST_Adlist();
		st_class dd = new st_class();
		ILog logger = LogManager.GetLogger("loginfo");
		private int RecordCount;
		private int PageCount;
		protected void Page_Load(object sender, EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				// Binding runs before the pager's properties are set. The query takes its page
				// size from the PageSize field, not from the pager.
				BindData(QueryStr());
				AspNetPager1.PageSize = PageSize;
				 AspNetPager1.GroupingText = "";
				 AspNetPager1.PrevPageText = "上一页";
				 AspNetPager1.NextPageText = "下一页";
				 AspNetPager1.FirstPageText = "首页";
				 AspNetPager1.LastPageText = "尾页";
				 AspNetPager1.ShowInputBox = Wuqi.Webdiyer.ShowInputBox.Always;
				 AspNetPager1.CurrentPageIndex = 1;
				 AspNetPager1.AlwaysShow = true;
			}
		}

		//绑定数据
		private void BindData(string sql)
		{

			// This local hides the ST_Adlist field of the same name inside BindData.
			sCommon dal = new sCommon();
			// The QueryStr text is appended to the table name, so it must begin with " where".
			// RecordCount and PageCount are passed by ref, and RecordCount as it stands after the
			// call goes to the pager.
			DataSet ds = dal.GetListPage("boardid", "*", "t_adplace " + sql, "order by boardid desc", PageSize, this.AspNetPager1.CurrentPageIndex, ref this.RecordCount, ref this.PageCount);
			Repeater1.DataSource = ds;
			Repeater1.DataBind();
			int nCount = ds.Tables[0].Rows.Count;
			this.AspNetPager1.RecordCount = RecordCount;            
		}

		//行命令
		protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
		{
			//顺序调整
			if (e.CommandName == "Move")
			{
				Response.Write("<script language='javascript'>alert('参数错误');</script>");
			}
			else if (e.Item.ItemIndex != -1 && e.CommandName == "up")
			{
				// Every branch below tests ItemIndex to keep out header and footer items, whose
				// index is -1. Going through Convert.ToInt32 makes a non-numeric hidden value
				// throw before it reaches the query text.
				HiddenField hfid = (HiddenField)e.Item.FindControl("hfid");
				string id = Convert.ToInt32(hfid.Value).ToString();

				//显示记录
				DataSet ds = dal.GetList("id=" + id);

				// Rows[0] needs the record to exist, so an id with no row throws here.
				int ordid = Convert.ToInt32(ds.Tables[0].Rows[0]["orderid"].ToString());

				BindData(this.QueryStr());
			}
			//修改信息
			else if (e.Item.ItemIndex != -1 && e.CommandName == "modify")
			{
				// The row's id comes from the command argument, while its new values come from the
				// text boxes in that same row.
				int id = Convert.ToInt32(e.CommandArgument.ToString());
				TextBox BoardName = (TextBox)e.Item.FindControl("txtBoardName");
				TextBox FileName = (TextBox)e.Item.FindControl("txtFileName");

				mT_AdPlace model = new mT_AdPlace();
				model.boardid = id;
				model.BoardName = BoardName.Text;
				model.FileName = FileName.Text;
				sT_AdPlace bll = new sT_AdPlace();
				bll.Update(model);


				BindData(this.QueryStr());
			}
			//删除信息
			else if (e.Item.ItemIndex != -1 && e.CommandName == "delete")
			{
				string id = e.CommandArgument.ToString();
				sT_AdPlace bll = new sT_AdPlace();
				// The list is rebound only when Delete reports success.
				if (bll.Delete(id))
				{
					BindData(this.QueryStr());
				}
			}
		}

		//页面切换
		protected void AspNetPager1_PageChanged(object sender, EventArgs e)
		{
			BindData(this.QueryStr());
		}
		//查询
		protected void btnQuery_Click(object sender, EventArgs e)
		{
			BindData(this.QueryStr());
		}
		//查询信息
		private string QueryStr()
		{
			StringBuilder sbSql = new StringBuilder();
			// "1=1" lets each later condition start with " and". For example, site 3 and keyword
			// "top" give " where 1=1 and siteid =3 and boardname like 'top%'", which is a prefix
			// match.
			sbSql.Append(" where 1=1");
			sbSql.Append(" and siteid =" + this.SiteID);
			if (txtKeyWord.Text.Trim() != "")
			{
				// Doubling single quotes keeps the keyword inside the SQL string literal, so
				// "Tom's" becomes 'Tom''s%'.
				sbSql.Append(" and boardname like '" + txtKeyWord.Text.Trim().Replace("'", "''") + "%'");
			}
			return sbSql.ToString();
		}

		//广告位批量处理
		protected void btOK_Click(object sender, EventArgs e)
		{

			if (ddloperation.SelectedValue == "0")
			{
				return;
			}
			else if (ddloperation.SelectedValue == "1")
			{
				// Only option "1" does work: it deletes every checked row one at a time.
				foreach (RepeaterItem ri in Repeater1.Items)
				{
					CheckBox chkSelect = (CheckBox)ri.FindControl("WillBeDeleted");
					HiddenField hfid = (HiddenField)ri.FindControl("hfid");
					if (chkSelect.Checked)
					{
						int id = Convert.ToInt32(hfid.Value);
						new sT_AdPlace().Delete(id.ToString());
					}
				}

				BindData(this.QueryStr());
			}
			else if (ddloperation.SelectedValue == "2")
			{
				return;
			}
			else if (ddloperation.SelectedValue == "3")
			{
				return;
			}
			else if (ddloperation.SelectedValue == "4")
			{
				return;
			}
		}

		//新增广告位素
		protected void btAdd_Click(object sender, EventArgs e)
		{
			// A new placement starts with an empty readme, rate 0, at most one ad, useup 0 and the
			// page's site ID. QueryStr filters on that same site ID, so the new placement shows in
			// the rebound list.
			mT_AdPlace model = new mT_AdPlace();
			model.BoardName = this.txtBoardNameAdd.Text;
			model.FileName = this.txtFileNameAdd.Text;
			model.Readme = "";
			model.AdRate = 0;
			model.Maxads = 1;
			model.useup = 0;
			model.SiteID = this.SiteID.ToString();
			sT_AdPlace bll = new sT_AdPlace();
			bll.Add(model);


			BindData(this.QueryStr());
		}
	}
}
