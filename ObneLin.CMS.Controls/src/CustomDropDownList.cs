/*
 * Fills a drop-down list on the first request only, choosing its source by a channel number kept
 * in view state. Channel 3 lists brands as a flat list. Any other channel lists classes as a tree:
 * it starts from rows whose ParentID is "0", and each row's children are placed right after it. A
 * placeholder item with value "0" always comes first.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Data;
using ObneLin.CMS.SqlServerTask;

namespace ObneLin.CMS.Controls
{
	[ DefaultProperty("Text"), ToolboxData("<{0}:CustomDropDownList runat=server></{0}:CustomDropDownList>") ]
	public class CustomDropDownList : DropDownList
	{
		int _ChannelID = 0;

		[ Bindable(true), Category("Appearance"), DefaultValue(""), Localizable(true) ] 
		public int ChannelID
		{
			get
			{
				// An unset entry is null, which Convert turns into 0.
				return Convert.ToInt32((ViewState["_ChannelID"]));
			}
			set
			{
				ViewState["_ChannelID"] = value;
			}
		}

		[ Bindable(true), Category("Appearance"), DefaultValue(""), Localizable(true) ] 
		public string DropValue
		{
			get
			{
				return SelectedValue;
			}
		}


		protected override void Render( HtmlTextWriter writer )
		{
			base.Render (writer);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			base.RenderContents (writer);
		}


		protected override void OnLoad(EventArgs e)
		{
			
			// On postback the items come back from view state, so binding again would add them a
			// second time.
			if(!Page.IsPostBack)
			{
				Bind();
			}
			base.OnLoad (e);
		}

		private void Bind()
		{
			st_class st = new st_class();

			dbt_Brand bd = new dbt_Brand();
			Items.Add(new ListItem("请选择...","0"));

			if(ChannelID == 3)
			{
				DataTable dt =bd.GetBrand(ChannelID.ToString());
				if(dt.Rows.Count>0)
				{
					foreach(DataRow dr in dt.Rows)
					{
						{
							Items.Add(new ListItem(dr["BrandName"].ToString(),dr["BrandId"].ToString()));
						}
					}
				}
			}
			else
			{
				DataTable dt = st.GetClass(ChannelID.ToString());
				if(dt.Rows.Count>0)
				{
					foreach(DataRow dr in dt.Rows)
					{
						// Only root rows start a branch. Their descendants are added by the
						// recursive call so they sit right beneath the parent.
						if(dr["ParentID"].ToString().Trim()=="0")
						{
							Items.Add(new ListItem(dr["ClassName"].ToString(),dr["ClassID"].ToString()));
							BindChildData(dt,dr["ClassID"].ToString(),1);
						}
					}
				}
			}
		}

		private void BindChildData(DataTable dt, string ClassID,int n)
		{
			
			// Children are ordered by ClassID, highest first.
			DataRow[] rows = dt.Select("ParentID=" + ClassID,"ClassID desc");

			for(int i=0;i<rows.Length;i++)
			{
 
				Items.Add(new ListItem(SpaceLength(n) + rows[i]["ClassName"].ToString(),rows[i]["ClassID"].ToString()));
				BindChildData(dt, rows[i]["ClassID"].ToString(),n+1);
			}
		}

		/// <summary>
		/// Builds a prefix of i full-width spaces followed by "└". For example, i = 2 gives two
		/// spaces then "└".
		/// </summary>
		private string SpaceLength(int i)
		{
			string str="";
			for(int j=0;j<i;j++)
			{
				str += "　";
			}
			return str + "└";
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit (e);
			EnableViewState = true;
		}

	}
}
