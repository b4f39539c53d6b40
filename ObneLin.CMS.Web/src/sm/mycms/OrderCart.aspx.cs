/*
 * Shopping-cart page for the signed-in user, who is identified by UID from the base page. Cart
 * lines are grouped by shop: the outer ShopRepeater lists the user's shops, and as each shop row
 * binds, an inner cartRepeater is filled with that shop's lines. Item commands change quantities
 * or delete lines after checking that the line belongs to the user, and each change ends with a
 * rebind that recomputes the total. Checkout collects the ticked cart ids, joins them with commas,
 * base64-encodes the list and passes it to an order page in the query string.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ObneLin.CMS.SqlServerTask;
using ObneLin.CMS.Model;
using ObneLin.CMS.BLL;

namespace ObneLin.CMS.Web.sm.mycms
{
	public partial class OrderCart : ObneLin.CMS.BLL.Page.FrontPage
	{
		dbt_OrderCart dbCart=new dbt_OrderCart();
		dbt_Goods1 dbGoods=new dbt_Goods1();
		buCart buCart=new buCart();
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// This runs on postbacks too, so the repeater and the empty-cart label match the
			// stored cart before any event handler fires.
			CheckUserAction1();	
			if(!IsPostBack)
			{
				// A Goodsid in the query adds one unit of that product and then redirects, so the
				// rebind below only runs when no product was given.
				if(Request["Goodsid"]!=null)
				{
					string Goodsid=Request["Goodsid"].ToString();
					AddToCart(Goodsid);


				}
				
				ShopRepeaterDataBind();
			}
		}		
		public void AddToCart(string a_strGoodsId)
		{
			mt_OrderCart Cart=new mt_OrderCart();
			mt_Goods1 Goodsmodel=new mt_Goods1();

			Goodsmodel=dbGoods.GetModel(a_strGoodsId);
			Cart.ShopId=Goodsmodel.ShopId.ToString();
			Cart.GoodsId=Goodsmodel.GoodsId.ToString()     ;
			Cart.UserId=UID;
			Cart.BuyNumber=1;
			Cart.GoodsProperty="";
			Cart.CreateDate=System.DateTime.Now.ToString();
			string strMsg;
			// The result message is not read; the redirect back to this page drops Goodsid, so
			// refreshing the page does not add the item again.
			buCart.Add(Cart,out strMsg);
			//强制加入购物车

			Response.Redirect("OrderCart.aspx");
		}
		protected void ShopRepeaterDataBind()
		{
			DataSet ds=new DataSet();
			
			ds=dbCart.GetShopIdtByUserId(UID);
			ShopRepeater.DataSource=ds;
			ShopRepeater.DataBind();

			DataSet ds1=new DataSet();
			ds1=dbCart.GetOrderCartByUserId(UID);
			if(ds1.Tables[0].Rows.Count>0)
			{
				decimal Cartcount=0;
				foreach(DataRow dr in ds1.Tables[0].Rows)
				{
					// The total is the sum of BuyNumber × GoodsPrice over all of the user's lines,
					// e.g. 2 × 10.50 plus 1 × 3 gives 24.00; a non-numeric value in either column
					// throws.
					Cartcount=Cartcount+ (int.Parse(dr["BuyNumber"].ToString())*decimal.Parse(dr["GoodsPrice"].ToString()));
				}

				lblCartTotal.Text=string.Format("{0:C}",Cartcount.ToString());
			}
			else
			{
				// Empty cart: the list and the clear and pay buttons are hidden, and the empty
				// label is shown with a total of 0.
				ShopRepeater.Visible=false;
				lblEmptyCart.Visible=true;
				lblCartTotal.Text="0";	
				lbClearCart.Visible=false;
				LBPayMent.Visible=false;
			}
		}
		public  void CheckUserAction1()
		{
			DataSet ds=new DataSet();
			ds=dbCart.GetOrderCartByUserId(UID);
			if(ds.Tables[0].Rows.Count>0)
			{
				ShopRepeater.Visible=true;
				lblEmptyCart.Visible=false;

			}
			else
			{
				ShopRepeater.Visible=false;
				lblEmptyCart.Visible=true;				
			}
		}
		//修改购物车内容
		protected void cartRepeater_ItemCommand(object source, System.Web.UI.WebControls.RepeaterCommandEventArgs e)
		{
			int Cartid;
			TextBox txtBuyNumber;
			int quantity;
			string Msg;
			// Lower-casing lets "Delete", "ADD" and "add" reach the same case; any other command
			// name skips the switch and only rebinds.
			string _cmdName = e.CommandName.ToString().ToLower();
			switch( _cmdName )
			{
				case "delete":
					Cartid=int.Parse(e.CommandArgument.ToString());
					if(IsOwnCartItem(dbCart.GetModel(Cartid)))
					{
						dbCart.Delete(Cartid);
					}
					break;
				case "add":
					Cartid=int.Parse(e.CommandArgument.ToString());
					txtBuyNumber=(TextBox)e.Item.FindControl("txtBuyNumber");
					// The new quantity comes from the text box as shown, not from the stored
					// value, so a box edited to 4 saves 5; non-numeric text throws.
					quantity=int.Parse(txtBuyNumber.Text)+1;
					txtBuyNumber.Text=quantity.ToString();
					if(quantity<1)
					{	
						Msg="数量不能小于1";
						ObneLin.FrameWork.Common.message.Show(this.Page,Msg);
						return;
					}
					else
					{
						mt_OrderCart model=new mt_OrderCart();
						model=dbCart.GetModel(Cartid);
						if(IsOwnCartItem(model))
						{
							model.BuyNumber=int.Parse(txtBuyNumber.Text);
							dbCart.Update(model);
						}
					}
					break;
				case "decrease":
					Cartid=int.Parse(e.CommandArgument.ToString());
					txtBuyNumber=(TextBox)e.Item.FindControl("txtBuyNumber");
					// Going below 1 is refused: a box showing 1 gives 0, which shows the message,
					// resets the box to 1 and returns without saving or rebinding.
					quantity=int.Parse(txtBuyNumber.Text)-1;
					txtBuyNumber.Text=quantity.ToString();
					if(quantity>0)
					{
						mt_OrderCart model=new mt_OrderCart();
						model=dbCart.GetModel(Cartid);
						if(IsOwnCartItem(model))
						{
							model.BuyNumber=int.Parse(txtBuyNumber.Text);
							dbCart.Update(model);
						}
					}
					else
					{	
						Msg="数量不能小于1";
						ObneLin.FrameWork.Common.message.Show(this.Page,Msg);
						txtBuyNumber.Text="1";
						return;
					}
					break;
			}
			
			// Rebinding rebuilds the inner repeaters from the database and recomputes the total
			// after the change.
			ShopRepeaterDataBind();
		}

		/// <summary>
		/// A line counts as the user's only when both user ids are present and their string forms
		/// match; a missing line returns false, so nothing is changed.
		/// </summary>
		private bool IsOwnCartItem(mt_OrderCart model)
		{
			return model!=null && model.UserId!=null && UID!=null && model.UserId.ToString()==UID.ToString();
		}

		protected void cartRepeater_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
		{
			// Header, footer and separator rows carry no data item, so only item rows get a
			// picture.
			if(e.Item.ItemType== System.Web.UI.WebControls.ListItemType.Item || e.Item.ItemType== System.Web.UI.WebControls.ListItemType.AlternatingItem)
			{
				DataRowView drv = (DataRowView)e.Item.DataItem;
				Image imgGoods = (Image)e.Item.FindControl("ImgGoods");

				ObneLin.CMS.SqlServerTask.dbt_pic dbpic=new ObneLin.CMS.SqlServerTask.dbt_pic();
				imgGoods.ImageUrl=dbpic.GetPicByGoodsID(drv["GoodsId"].ToString(),"",false);					
			}
		}
		protected void btnUpdateNumber_OnClick(object sender, System.EventArgs e) 
		{			
			ShopRepeaterDataBind();
		}
		public string getShoppingName(string ShoppingID)
		{
			return ObneLin.CMS.BLL.buGlobal.getShoppingName(ShoppingID);

		}
		public string getGoodsName(string GoodsID)
		{
			return ObneLin.CMS.BLL.buGlobal.GetGoodsName( GoodsID);					
		}
		//计算商品小计
		public decimal subtotal(decimal a_decProductPrice,int a_intBuyNumber)
		{
			// Line subtotal used by the markup, e.g. price 10.50 with 3 units gives 31.50.
			return a_decProductPrice * a_intBuyNumber;
		}
		protected void lbClearCart_Click(object sender, System.EventArgs e)
		{			
			// Every line of this user is removed, then the rebind switches the page to its empty
			// state.
			dbCart.DeleteByUserId(UID);
			lblCartTotal.Text="0";	
			ShopRepeaterDataBind();
		}

		protected void lbGoShopping_Click(object sender, System.EventArgs e)
		{			
			Response.Redirect("../default.aspx");
		}

		protected void LBPayMent_Click(object sender, System.EventArgs e)
		{	
		
			string CartID=string.Empty;
			System.Collections.ArrayList  CartIDArrlist=new System.Collections.ArrayList(); 
			// Ticked lines are found by walking each shop row's inner repeater and reading the
			// checkbox and cart id label of each line.
			foreach(RepeaterItem item1 in ShopRepeater.Items)
			{
				Repeater  cartRepeater=(Repeater)item1.FindControl("cartRepeater");
			
				foreach(RepeaterItem item in cartRepeater.Items)
				{
					CheckBox cbSelect=(CheckBox)item.FindControl("cbSelect");
					Label lblCartID=(Label)item.FindControl("lblCartID");
					if(cbSelect.Checked==true)
					{
						 CartIDArrlist.Add(lblCartID.Text.Trim());
					}
				}
			}
			if(CartIDArrlist.Count>0)
			{			
				for(int i=0;i<CartIDArrlist.Count;i++)
				{
					// Every id but the last gets a trailing comma, so ids 12, 15 and 20 become
					// "12,15,20".
					if( CartIDArrlist.Count > (i+1)   )
					{
						CartID=CartID + CartIDArrlist[i].ToString() + ","; 
					}
					else
					{
						CartID += CartIDArrlist[i].ToString();
					}
				}
				// The comma list travels base64-encoded as the CartID query value of the order
				// page.
				string CartIDstr=FrameWork.Common.Tools.base64_encode(CartID);
				Response.Redirect("order.aspx?CartID="+CartIDstr);

			}
			else
			{
				// With nothing ticked there is no redirect, and a message asks for at least one
				// product.
				ObneLin.FrameWork.Common.message.Show(this.Page,"请至少选择一个产品！");
			}
			

		}

		protected void ShopRepeater_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
		{
			if(e.Item.ItemType== System.Web.UI.WebControls.ListItemType.Item || e.Item.ItemType== System.Web.UI.WebControls.ListItemType.AlternatingItem)
			{
				string ShopId=DataBinder.Eval(e.Item.DataItem, "ShopId").ToString();
				Repeater cartRepeater = (Repeater)e.Item.FindControl("cartRepeater");
				DataSet ds=new DataSet();
				// Each shop's inner list is queried by both user and shop id, so a shop row shows
				// only this user's lines from that shop.
				ds=dbCart.GetOrderCartByUserId(UID,ShopId);
				cartRepeater.DataSource=ds;
				cartRepeater.DataBind();
			}
		}

		/// <summary>
		/// Same selection and encoding as LBPayMent_Click; the order is taken on the admin's
		/// checkout page for a customer.
		/// </summary>
		protected void LinkButton1_Click(object sender, System.EventArgs e)
		{
			string CartID=string.Empty;
			System.Collections.ArrayList  CartIDArrlist=new System.Collections.ArrayList(); 
			foreach(RepeaterItem item1 in ShopRepeater.Items)
			{
				Repeater  cartRepeater=(Repeater)item1.FindControl("cartRepeater");
			
				foreach(RepeaterItem item in cartRepeater.Items)
				{
					CheckBox cbSelect=(CheckBox)item.FindControl("cbSelect");
					Label lblCartID=(Label)item.FindControl("lblCartID");
					if(cbSelect.Checked==true)
					{
						CartIDArrlist.Add(lblCartID.Text.Trim());
					}
				}
			}
			if(CartIDArrlist.Count>0)
			{			
				for(int i=0;i<CartIDArrlist.Count;i++)
				{
					if( CartIDArrlist.Count > (i+1)   )
					{
						CartID=CartID + CartIDArrlist[i].ToString() + ","; 
					}
					else
					{
						CartID += CartIDArrlist[i].ToString();
					}
				}
				string CartIDstr=FrameWork.Common.Tools.base64_encode(CartID);
				// The path is relative to sm/mycms and climbs two levels to reach
				// Admin/goods/order.
				Response.Redirect("../../Admin/goods/order/order.aspx?CartID="+CartIDstr);

			}
			else
			{
				ObneLin.FrameWork.Common.message.Show(this.Page,"请至少选择一个产品！");
			}
		

		}

	}
}
