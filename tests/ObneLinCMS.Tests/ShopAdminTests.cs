using System.Text;
using System.Text.RegularExpressions;
using Xunit;
using static ObneLinCMS.Tests.Site;

namespace ObneLinCMS.Tests;

[Collection("site")]
public class ShopAdminTests(Site site)
{
    /// <summary>The postback target ending in `suffix` that follows `text` on the page (the row's link button).</summary>
    static string Target(string html, string text, string suffix) =>
        Regex.Match(html, Regex.Escape(text) + @"[\s\S]*?__doPostBack\((?:&#39;|')([^&']*\$" + suffix + ")").Groups[1].Value;

    object Scalar(string sql, params (string name, object value)[] args) => site.Scalar(sql, args);

    /// <summary>A brand with a logo, in the shop class 4, added on brand.aspx; returns its id.</summary>
    string AddBrand(Browser b, string name)
    {
        b.Get("Admin/goods/brand.aspx");
        b.PostBackEvent("add");
        b.Submit(null, "btUpoad", ("file1", "logo.jpg", Jpeg));
        b.Submit(new() { ["brand_name"] = name, ["brand_desc"] = "desc", ["sort_order"] = "2" }, "btnUP");
        b.Submit(new() { ["txtGoodsName"] = name }, "btnQuery");
        string id = Regex.Match(Flat(b.Html), @"<td>(\d+)</td><td>" + name + "</td>").Groups[1].Value;
        b.PostBackEvent(Target(b.Html, name, "lkClass"));
        b.Submit(new() { ["hfarticle"] = "4" }, "btnAdd");
        return id;
    }

    /// <summary>Searches the goods list by name; returns the id of the goods found ("" when none).</summary>
    static string FindGoods(Browser b, string name)
    {
        b.Get("Admin/goods/goods.aspx");
        b.Submit(new() { ["drpField"] = "ProductName", ["txtKeywords"] = name }, "btnSearchConfirm");
        return Regex.Match(b.Html, @"goodsid=(\d+)'>" + name).Groups[1].Value;
    }

    [Fact]
    public void BrandIsAddedWithLogoAndClassesEditedSearchedAndDeleted()
    {
        var b = site.Admin;
        string name = Name(), renamed = name + "X";
        AddBrand(b, name);

        b.Submit(new() { ["txtGoodsName"] = name }, "btnQuery");
        Assert.Matches("<img src=\"../../it/upload/[^\"]+\\.jpg\"", b.Html);
        b.PostBackEvent(Target(b.Html, name, "lkClass"));
        Assert.Matches(@"<select name=""listRight""[^>]*>\s*<option value=""4"">", b.Html);

        b.Submit(new() { ["txtGoodsName"] = name }, "btnQuery");
        b.PostBackEvent(Target(b.Html, name, "lkEdit"));
        Assert.Equal(name, b.Fields()["brand_name"]);
        b.Submit(new() { ["brand_name"] = renamed }, "btnUP");

        b.Submit(new() { ["txtGoodsName"] = renamed }, "btnQuery");
        Assert.Contains("<td>" + renamed + "</td>", Flat(b.Html));
        b.PostBackEvent(Target(b.Html, renamed, "lkDel"));
        b.Submit(new() { ["txtGoodsName"] = renamed }, "btnQuery");
        Assert.DoesNotContain("<td>" + renamed + "</td>", Flat(b.Html));
    }

    [Fact]
    public void GoodsAreAddedWithBrandPictureAndPinyinAndListedByClass()
    {
        var b = site.Admin;
        string brand = Name(), brandId = AddBrand(b, brand), name = Name() + "测试商品";
        b.Get("Admin/goods/goods_add.aspx");
        b.PostBackEvent("ddlgoodsclass", "", new() { ["ddlgoodsclass"] = "4" });
        Assert.Contains($"<option value=\"{brandId}\">{brand}</option>", b.Html);

        string id = site.AddGoods(name, "1500", "15.50", brandId, false);
        FindGoods(b, name);
        Assert.Contains($"<td>{name[..9].ToUpper()}CSSP</td><td>4</td><td>30.00</td><td>15.50</td><td>10</td>", Flat(b.Html));

        b.PostBackEvent("ddlGoodType", "", new() { ["ddlGoodType"] = "4" });
        Assert.Contains(">" + name + "</a>", b.Html);
        b.PostBackEvent("ddlGoodType", "", new() { ["ddlGoodType"] = "1" });
        Assert.DoesNotContain(">" + name + "</a>", b.Html);

        // the picture is stored with the goods' id, so its edit page shows it
        b.Get("Admin/goods/goods_add.aspx?goodsid=" + id);
        Assert.EndsWith(".jpg", b.Fields()["LogoPicName"]);
        Assert.Equal((name, brandId), (b.Fields()["txtGoodsName"], b.Fields()["ddlbrand"]));
        b.Submit(new() { ["txtGoodsName"] = name + "x", ["ddlischeck"] = "0" }, "btnAdd");
        Assert.Equal(brandId + "/0", Scalar("select BrandId || '/' || IsCheck from t_goods where GoodsId = $g", ("$g", id)).ToString());
    }

    [Fact]
    public void PictureIsAddedToGoodsSavedWithoutOneAndDeleted()
    {
        var b = site.Admin;
        string id = site.AddGoods(Name(), "100", "5", picture: false);
        b.Get("Admin/goods/goods_add.aspx?goodsid=" + id);
        b.Submit(null, "btUpoad", ("file1", "goods.jpg", Jpeg));
        b.Submit(null, "btnAdd");
        Assert.Equal(1L, Scalar("select count(*) from t_pic where goods_id = $g", ("$g", id)));
        b.Get("Admin/goods/goods_add.aspx?goodsid=" + id);
        b.Submit(null, "btDel");
        Assert.Equal(0L, Scalar("select count(*) from t_pic where goods_id = $g", ("$g", id)));
    }

    [Fact]
    public void GoodsFlagsAreSetAndClearedAndFilteredBySearchType()
    {
        var b = site.Admin;
        string name = Name();
        site.AddGoods(name, "100", "5", buyerPays: false);
        string Status()
        {
            FindGoods(b, name);
            return Regex.Match(b.Html, name + @"</a>([\s\S]*?)goods_add").Groups[1].Value;
        }
        void Press(string button)
        {
            FindGoods(b, name);
            b.Submit(new() { [Regex.Match(b.Html, @"name=""(gridProductList\$ctl\d+\$chkSelect)""").Groups[1].Value] = "on" }, button);
        }
        Assert.Contains("审", Status());
        foreach (var (set, clear, mark) in new[] { ("btnSetOnTop", "btnCancelOnTop", "顶"), ("btnSetBest", "btnCancelBest", "荐"),
            ("BtnSetHot", "btnCancelHot", "热"), ("btnSetisnewt", "btnCancelisnew", "新"), ("btnStartSale", "btnStopSale", "售"), ("btnAudit", "rbtnAudit", "审") })
        {
            Press(set);
            Assert.Contains(mark, Status());
            Press(clear);
            Assert.DoesNotContain(mark, Status());
        }

        Press("btnSetOnTop");
        b.PostBackEvent("drpSearchType", "", new() { ["drpSearchType"] = "9" });
        Assert.Contains(">" + name + "</a>", b.Html);
        b.PostBackEvent("drpSearchType", "", new() { ["drpSearchType"] = "3" });
        Assert.DoesNotContain(">" + name + "</a>", b.Html);

        Press("btnDeleteConfim");
        Assert.Equal("", FindGoods(b, name));
    }

    [Fact]
    public void GoodsAttributesAreSaved()
    {
        var b = site.Admin;
        string id = site.AddGoods(Name(), "100", "5", buyerPays: false);
        b.Get("Admin/goods/goods_ext_add.aspx?goodsid=" + id);
        Assert.Contains("材质", b.Html);
        b.Submit(new() { ["attr_values"] = "纯棉" }, "btSave");
        Assert.Contains("添加成功!", b.Alerts());
        Assert.Equal("纯棉", Scalar("select attr_value from t_goodsattr a join t_attribute t on a.attr_id = t.attr_id where goods_id = $g and attr_name = '材质'", ("$g", id)));
    }

    [Fact]
    public void GoodsAttributesPageWithoutGoodsAsksForTheBasicInformationFirst()
    {
        var b = site.Admin;
        b.Get("Admin/goods/goods_ext_add.aspx");
        Assert.Contains("请先维护基本信息", b.Alerts());
    }

    [Fact]
    public void SpecialPriceWithoutDatesIsRefused()
    {
        var b = site.Admin;
        string name = Name();
        b.Get("Admin/goods/goods_add.aspx");
        b.Submit(new()
        {
            ["txtGoodsName"] = name, ["txtPlace"] = "北京", ["txtWeight"] = "100", ["txtGoods_number"] = "1", ["TextNormal"] = "10",
            ["txtVip"] = "9", ["txtclear"] = "0", ["cbspecial"] = "on", ["txtts"] = "8",
        }, "btnAdd");
        Assert.Contains("请输入特价的开始或结束时间　格式如：2010-01-01", b.Alerts());
        Assert.Equal("", FindGoods(b, name));
    }

    [Fact]
    public void AttributePageListsTheAttributesOfTheChosenClass()
    {
        var b = site.Admin;
        b.Get("Admin/goods/attribute.aspx");
        b.PostBackEvent("ddlgoodsclass", "", new() { ["ddlgoodsclass"] = "4" });
        Assert.Contains("<td>颜色</td><td>4</td>", Flat(b.Html));
        b.PostBackEvent("ddlgoodsclass", "", new() { ["ddlgoodsclass"] = "1" });
        Assert.DoesNotContain("颜色", b.Html);
    }

    [Fact]
    public void NoticeIsAddedEditedWithItsContentKeptListedAndDeleted()
    {
        var b = site.Admin;
        string title = Name(), renamed = title + "X";
        b.Get("Admin/goods/board_add.aspx?action=0");
        b.Submit(new() { ["txtTitle"] = title, ["boardclass"] = "2", ["content5"] = "<b>正文</b>" }, "btCommit");
        Assert.EndsWith("/board_list.aspx", b.Url.AbsolutePath);
        string id = Regex.Match(b.Html, @"id=(\d+)'>" + title + "<").Groups[1].Value;

        b.Get("Admin/goods/board_add.aspx?action=1&id=" + id);
        Assert.Equal("<b>正文</b>", b.Fields()["content5"]);
        Assert.Equal("2", b.Fields()["boardclass"]);
        b.Submit(new() { ["txtTitle"] = renamed }, "btCommit");
        Assert.Contains(renamed + "</a>", b.Html);
        b.Get("Admin/goods/board_add.aspx?action=1&id=" + id);
        Assert.Equal("<b>正文</b>", b.Fields()["content5"]);

        b.Get("Admin/goods/board_list.aspx");
        b.PostBackEvent(Target(b.Html, renamed, "lkDel"));
        Assert.DoesNotContain(renamed, b.Html);
    }

    [Fact]
    public void ShipModeIsAddedWithAreaPricesEditedAndListed()
    {
        var b = site.Admin;
        string name = Name(), renamed = name + "X";
        var fields = new Dictionary<string, string>
        {
            ["txtName"] = name, ["ddlweight"] = "1000", ["ddladdweight"] = "500", ["rbltype"] = "1", ["txtprice"] = "12", ["txtaddprice"] = "4",
            ["cbdisabled"] = "on", ["isprotect"] = "on", ["txtprotect_rate"] = "5",
            // the area rows the page's script creates: even n start, odd n + 1 end and prices
            ["TextName_0"] = "全国", ["ValueName_0"] = "0", ["TextName_1"] = "北京,上海", ["ValueName_1"] = "110000,310000", ["AreaPrice_1"] = "8", ["AreaAddPrice_1"] = "2",
            ["TextName_2"] = "全国", ["ValueName_2"] = "0", ["TextName_3"] = "广东", ["ValueName_3"] = "440000", ["AreaPrice_3"] = "15", ["AreaAddPrice_3"] = "6",
        };
        b.Get("Admin/goods/ship/ShipModeAdd.aspx");
        b.Submit(fields, "Button1");
        Assert.EndsWith("/ShipModeList.aspx", b.Url.AbsolutePath);
        string id = Regex.Match(Flat(b.Html), $@"<td>(\d+)</td><td>{name}</td><td>按地区设置</td><td>1000</td><td>500</td><td>12.00</td><td>4.00</td><td>启用</td>").Groups[1].Value;
        Assert.NotEqual("", id);

        b.Get("Admin/goods/ship/ShipModeAdd.aspx?ModeId=" + id);
        Assert.Equal("5.00", b.Fields()["txtprotect_rate"]);
        Assert.Contains("CreaterNew('SelctCity','全国','0','北京,上海','110000,310000','8.00','2.00')", b.Html);
        Assert.Contains("CreaterNew('SelctCity','默认城市','默认城市','000000','000000','12.00','4.00')", b.Html);
        fields["txtName"] = renamed;
        fields["txtprotect_rate"] = b.Fields()["txtprotect_rate"];
        fields["AreaPrice_1"] = "9";
        fields["AreaAddPrice_1"] = "";
        b.Submit(fields, "Button1");
        Assert.Contains($"<td>{id}</td><td>{renamed}</td>", Flat(b.Html));

        b.Get("Admin/goods/ship/ShipModeAdd.aspx?ModeId=" + id);
        Assert.Equal("5.00", b.Fields()["txtprotect_rate"]);
        Assert.Contains("CreaterNew('SelctCity','全国','0','北京,上海','110000,310000','9.00','0.00')", b.Html);

        b.Get("Admin/goods/ship/ShipModeModify.aspx?ModeId=" + id);
        fields["txtName"] = name;
        fields["txtprotect_rate"] = b.Fields()["txtprotect_rate"];
        b.Submit(fields, "Button1");
        Assert.Contains($"<td>{id}</td><td>{name}</td>", Flat(b.Html));
        Assert.DoesNotContain(renamed, b.Html);
        b.Get("Admin/goods/ship/ShipModeAdd.aspx?ModeId=" + id);
        Assert.Single(Regex.Matches(b.Html, "CreaterNew\\('SelctCity','全国','0','北京,上海'"));
    }

    [Fact]
    public void OrderIsTakenFromTheCartWithConsigneeShippingFeeAndInvoice()
    {
        var b = site.Admin;
        string sellerPays = Name(), buyerPays = Name(), left = Name();
        string g1 = site.AddGoods(sellerPays, "1500", "15.50", buyerPays: false), g2 = site.AddGoods(buyerPays, "800", "25"), g3 = site.AddGoods(left, "100", "1", buyerPays: false);
        string uid = Scalar("select id from t_admin where username = 'admin'").ToString();

        // the admin puts the goods in the cart and takes the order for the customer from it ("代客下单")
        b.Get("sm/mycms/OrderCart.aspx");
        if (b.Html.Contains("name=\"lbClearCart\"")) b.Submit(null, "lbClearCart");
        foreach (var g in new[] { g1, g1, g2, g3 }) b.Get("sm/mycms/OrderCart.aspx?Goodsid=" + g);
        string Tick(string goods) => Regex.Matches(b.Html[..b.Html.IndexOf(">" + goods + "<")], @"name=""([^""]+\$cbSelect)""").Last().Groups[1].Value;
        b.Submit(new() { [Tick(sellerPays)] = "on", [Tick(buyerPays)] = "on" }, "LinkButton1");
        Assert.EndsWith("/Admin/goods/order/order.aspx", b.Url.AbsolutePath);
        Assert.Contains(sellerPays, b.Html);
        Assert.Contains(buyerPays, b.Html);
        Assert.Contains("普通快递</td><td>请选择收货人地址</td>", Flat(b.Html));

        b.PostBackEvent("ddlprovince", "", new() { ["ddlprovince"] = "110000" });
        b.PostBackEvent("ddlcity", "", new() { ["ddlcity"] = "110100" });
        // the seeded mode: the buyer pays for 800 g, within the first 1000 g at 10.00
        Assert.Contains("普通快递</td><td>10.00=10.00</td>", Flat(b.Html));
        string row = Regex.Match(b.Html, @"(Repeater2\$ctl\d+)\$ship""[^>]*>\s*<span[^>]*>1</span>").Groups[1].Value;
        b.PostBackEvent(row + "$RdoShip", "", new() { [row + "$ship"] = "RdoShip" });
        Assert.Contains("运费合计为：￥10.00", b.Html);
        Assert.Contains(">66.00<", b.Html);

        b.Submit(new()
        {
            ["txtyname"] = "订购人", ["txtymobile"] = "13900000000", ["txtconsignee"] = "收货人" + sellerPays, ["txtadress"] = "长安街1号",
            ["zipcode"] = "100000", ["txtmobile"] = "13800000000", ["txtemail"] = "a@b.c", ["txtRemark"] = "备注", ["cbinvoice"] = "on", ["txtinvoice"] = "发票抬头",
        }, "btnCreateOrder");
        Assert.EndsWith("/sm/mycms/my.aspx", b.Url.AbsolutePath);
        string orderId = Regex.Match(b.Url.Query, @"OrderId=([^,&]+)").Groups[1].Value;
        Assert.StartsWith("WEB", orderId);

        Assert.Equal("收货人" + sellerPays + "|" + uid + "|110100|1|普通快递|10|56|线下支付|1|发票抬头|备注",
            Scalar("select Consignee || '|' || CustomerId || '|' || City || '|' || ShippingId || '|' || ShippingName || '|' || ShippingFee || '|' || OrderPrice || '|' || " +
                "PayName || '|' || IsInvoice || '|' || InvoiceInfo || '|' || OrderPS from t_order where OrderId = $o", ("$o", orderId)));
        Assert.Equal(3L, Scalar("select sum(BuyNumber) from t_ordergoods where OrderId = $o and GoodsId in ($a, $b)", ("$o", orderId), ("$a", g1), ("$b", g2)));
        // the ordered cart rows are gone, the customer's other row stays
        Assert.Equal(g3, Scalar("select group_concat(GoodsId) from t_ordercart where UserId = $u", ("$u", uid)).ToString());
    }
}
