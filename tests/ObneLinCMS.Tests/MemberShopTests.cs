/*
 * Drives the member area as a browser would: each test opens a fresh Browser, usually signed in as
 * the seeded "member" account, then moves through pages with GET, form Submit and PostBackEvent.
 * Each test checks both the rendered HTML and the database through site.Scalar. The order helpers
 * are called in a fixed sequence: FillCart empties and refills the cart, CheckOut ticks every row
 * and lands on order.aspx, and PickShipMode then selects shipping mode 1 there. Tests share one
 * member record and its cart rows (UserId '1'), so cart tests clear the cart first and the
 * password test restores the stored hash in finally. Unique names from Name() keep assertions
 * apart from rows other tests leave behind.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;
using static ObneLinCMS.Tests.Site;

namespace ObneLinCMS.Tests;

/// <summary>The member area (sm/): sign-in, details, password, cart, orders, downloads, the vote and the samples.</summary>
[Collection("site")]
public class MemberShopTests(Site site)
{
    /// <summary>md5("member") as the schema seeds it.</summary>
    const string MemberHash = "AA08769CDCB26674C6706093503FF0A3";

    /// <summary>
    /// Returns the inner text of the span with this id. A failed match yields an empty
    /// Groups[1].Value rather than throwing. The id goes into the pattern unescaped, so it must
    /// hold no regex metacharacters.
    /// </summary>
    static string Text(string html, string id) => Regex.Match(html, @"<span id=""" + id + @""">([^<]*)</span>").Groups[1].Value;

    /// <summary>
    /// Parameters are passed with the same "$name" spelling the SQL text uses, for example ("$p",
    /// MemberHash).
    /// </summary>
    object Scalar(string sql, params (string name, object value)[] args) => site.Scalar(sql, args);

    /// <summary>
    /// A wrong password does not throw: the browser is returned with the refusal alert still in its
    /// page, which WrongMemberPasswordIsRefused and the password test read through Alerts().
    /// </summary>
    Browser Member(string password = "member")
    {
        var b = site.NewBrowser();
        b.SignIn("sm/login.aspx", "member", password);
        return b;
    }

    /// <summary>The cart row (ShopRepeater$ctlNN$cartRepeater$ctlNN) that shows the goods.</summary>
    static string CartRow(string html, string goods)
    {
        // Locates the goods name as element text. The ">" and "<" around it stop a partial match
        // inside another name or an attribute.
        int i = html.IndexOf(">" + goods + "<");
        Assert.True(i >= 0, goods + " is not in the cart");
        // The last cbSelect checkbox before the name belongs to the same row, because the checkbox
        // comes first in the row markup. The "$cbSelect" suffix is dropped so callers can append
        // "$txtBuyNumber", "$lbAdd", "$lbDecrease" or "$lbDelete".
        return Regex.Matches(html[..i], @"name=""(ShopRepeater\$ctl\d+\$cartRepeater\$ctl\d+)\$cbSelect""").Last().Groups[1].Value;
    }

    /// <summary>
    /// InvariantCulture makes a total such as "70.00" parse the same whatever the culture of the
    /// machine running the tests.
    /// </summary>
    static decimal Total(Browser b) => decimal.Parse(Text(b.Html, "lblCartTotal"), CultureInfo.InvariantCulture);

    /// <summary>An empty cart holding the goods, one GET of OrderCart.aspx?Goodsid= per piece.</summary>
    static void FillCart(Browser b, params string[] goodsIds)
    {
        b.Get("sm/mycms/OrderCart.aspx");
        // The clear button is posted only when the page renders it, so an already empty cart needs
        // no postback.
        if (b.Html.Contains("name=\"lbClearCart\"")) b.Submit(null, "lbClearCart");
        // Each GET adds one piece, so a repeated id raises that row's number: FillCart(b, ga, ga,
        // gc) gives 2 of ga and 1 of gc.
        foreach (var id in goodsIds) b.Get("sm/mycms/OrderCart.aspx?Goodsid=" + id);
    }

    /// <summary>Ticks every cart row and goes to the checkout page.</summary>
    static void CheckOut(Browser b)
    {
        // Collects every checkbox named "...$cbSelect" and posts each as "on", so the checkout
        // covers every cart row.
        var ticks = Regex.Matches(b.Html, @"name=""([^""]+\$cbSelect)""").ToDictionary(m => m.Groups[1].Value, _ => "on");
        b.Submit(ticks, "LBPayMent");
        // Checks that the postback ended on the checkout page, so the helpers that follow act on
        // order.aspx.
        Assert.EndsWith("/sm/mycms/order.aspx", b.Url.AbsolutePath);
    }

    /// <summary>Picks the seeded shipping mode 1 (普通快递) on the checkout page.</summary>
    static void PickShipMode(Browser b)
    {
        // Picks the Repeater2 row whose ship radio is followed by a span reading 1, which is the
        // seeded mode with id 1.
        string row = Regex.Match(b.Html, @"(Repeater2\$ctl\d+)\$ship""[^>]*>\s*<span[^>]*>1</span>").Groups[1].Value;
        // Posts back through the RdoShip radio with the group value set, so the server
        // recalculates the shipping fee that the order tests then assert.
        b.PostBackEvent(row + "$RdoShip", "", new() { [row + "$ship"] = "RdoShip" });
    }

    [Fact]
    public void MemberSignsInIsGreetedFromTheRecordAndSignsOut()
    {
        var b = Member();
        Assert.EndsWith("/sm/default.aspx", b.Url.AbsolutePath);
        // The expected greeting reads TrueName from the database rather than using a fixed string,
        // so it still holds after MemberDetailsAreChangedAndSaved renames the member.
        Assert.Contains($"欢迎您，{Scalar("select TrueName from t_user where UserName = 'member'")}（member）", b.Html);
        b.Get("sm/logout.aspx");
        Assert.Contains("location.href='login.aspx'", b.Html);
        b.Get("sm/default.aspx");
        Assert.DoesNotContain("欢迎您", b.Html);
        Assert.Contains("href=\"login.aspx\"", b.Html);

        // Signs in again to check that the second sign-out route, WebUI/logout.aspx, also ends the
        // member session.
        b = Member();
        b.Get("WebUI/logout.aspx");
        b.Get("sm/default.aspx");
        Assert.DoesNotContain("欢迎您", b.Html);
    }

    [Fact]
    public void WrongMemberPasswordIsRefused()
    {
        var b = Member("not-the-password");
        Assert.Contains("你的用户名或者密码不对，请检查！", b.Alerts());
        b.Get("sm/default.aspx");
        Assert.DoesNotContain("欢迎您", b.Html);
    }

    [Fact]
    public void AdminPagesSendAMemberToTheAdminSignInAndMemberPagesWorkForAnAdmin()
    {
        var b = Member();
        // A member session does not satisfy the admin pages: it is redirected to the admin sign-in
        // without an error page.
        b.Get("Admin/Index.aspx");
        Assert.EndsWith("/Admin/Login.aspx", b.Url.AbsolutePath);
        Assert.DoesNotContain("错误的信息", b.Html);
        b.Get("sm/default.aspx");
        Assert.Contains("欢迎您", b.Html);

        // The admin session is not greeted as a member on sm/default.aspx, yet it still reaches
        // Admin/Index.aspx.
        site.Admin.Get("sm/default.aspx");
        Assert.DoesNotContain("错误的信息", site.Admin.Html);
        Assert.DoesNotContain("欢迎您", site.Admin.Html);
        site.Admin.Get("Admin/Index.aspx");
        Assert.EndsWith("/Admin/Index.aspx", site.Admin.Url.AbsolutePath);
    }

    [Fact]
    public void MemberDetailsAreChangedAndSaved()
    {
        var b = Member();
        string name = Name();
        b.Get("sm/mycms/my_info.aspx");
        // The province postback fills the city list, and the city postback then fills the district
        // list. Without both steps, 440106 is not an option for ddl3 when the form is submitted.
        b.PostBackEvent("ddl1", "", new() { ["ddl1"] = "440000" });
        b.PostBackEvent("ddl2", "", new() { ["ddl2"] = "440100" });
        b.Submit(new() { ["ddl3"] = "440106", ["txtTrueName1"] = name, ["txtstreet"] = "天河路2号", ["txtPhone"] = "020-88888888", ["email"] = "m@example.com" }, "Button1");
        Assert.Contains("修改成功", b.Alerts());
        Assert.Contains("location.href='../default.aspx'", b.Html);

        // The stored Address puts the three region names in front of the street, while Conty, City
        // and District keep the codes.
        Assert.Equal(name + "|020-88888888|m@example.com|440000|440100|440106|广东省 广州市 天河区 天河路2号",
            Scalar("select TrueName || '|' || Phone || '|' || Email || '|' || Conty || '|' || City || '|' || District || '|' || Address from t_user where UserName = 'member'"));
        b.Get("sm/mycms/my_info.aspx");
        Assert.Equal((name, "440106"), (b.Fields()["txtTrueName1"], b.Fields()["ddl3"]));
        b.Get("sm/default.aspx");
        Assert.Contains("欢迎您，" + name, b.Html);
    }

    [Fact]
    public void MemberDetailsWithoutACityAreRefused()
    {
        var b = Member();
        string before = Scalar("select TrueName || City from t_user where UserName = 'member'").ToString();
        b.Get("sm/mycms/my_info.aspx");
        // Choosing a province and then going back to the empty choice leaves no city selected,
        // which makes the save fail.
        b.PostBackEvent("ddl1", "", new() { ["ddl1"] = "310000" });
        b.PostBackEvent("ddl1", "", new() { ["ddl1"] = "" });
        b.Submit(new() { ["txtTrueName1"] = Name() }, "Button1");
        Assert.StartsWith("失败,请检查!", b.Alerts().Single());
        // The concatenated TrueName and City must be unchanged, showing that the refused save
        // wrote nothing.
        Assert.Equal(before, Scalar("select TrueName || City from t_user where UserName = 'member'").ToString());
    }

    [Fact]
    public void PasswordIsChangedTheNewOneSignsInAndItIsChangedBack()
    {
        string password = Name();
        // The finally block restores the stored hash even if an assertion fails partway, because
        // every other test signs in with "member".
        try
        {
            var b = Member();
            b.Get("sm/mycms/mypassword1.aspx");
            b.Submit(new() { ["OldPass"] = "member", ["pass"] = password, ["rePass"] = password }, "Button1");
            Assert.Contains("您已经成功修改密码", b.Alerts());

            // Once the change succeeds, the old password is refused.
            Assert.Contains("你的用户名或者密码不对，请检查！", Member().Alerts());
            b = Member(password);
            Assert.EndsWith("/sm/default.aspx", b.Url.AbsolutePath);
            b.Get("sm/mycms/mypassword1.aspx");
            b.Submit(new() { ["OldPass"] = password, ["pass"] = "member", ["rePass"] = "member" }, "Button1");
            Assert.Contains("您已经成功修改密码", b.Alerts());
            Assert.EndsWith("/sm/default.aspx", Member().Url.AbsolutePath);
        }
        finally
        {
            Scalar("update t_user set PassWord = $p where UserName = 'member'", ("$p", MemberHash));
        }
    }

    [Fact]
    public void WrongOldPasswordIsRefused()
    {
        var b = Member();
        b.Get("sm/mycms/mypassword1.aspx");
        b.Submit(new() { ["OldPass"] = "not-the-password", ["pass"] = "x1", ["rePass"] = "x1" }, "Button1");
        Assert.Contains("您输入的原密码不正确", b.Alerts());
        Assert.Contains("location.href='mypassword1.aspx'", b.Html);
        // upper() makes the comparison independent of the case in which the hash is stored.
        Assert.Equal(MemberHash, Scalar("select upper(PassWord) from t_user where UserName = 'member'"));
    }

    [Fact]
    public void CartTakesGoodsChangesNumbersRemovesAndClears()
    {
        string a = Name(), c = Name();
        // From the order test, the second argument to AddGoods is the weight in grams and the
        // third is the price. Here a weighs 500 g and costs 20; c weighs 800 g and costs 30.
        string ga = site.AddGoods(a, "500", "20"), gc = site.AddGoods(c, "800", "30");
        var b = Member();
        FillCart(b, ga, ga, gc);
        Assert.Contains("店铺：ObneLin 商城", b.Html);
        string ra = CartRow(b.Html, a), rc = CartRow(b.Html, c);
        Assert.Equal(("2", "1"), (b.Fields()[ra + "$txtBuyNumber"], b.Fields()[rc + "$txtBuyNumber"]));
        // 2 × 20 + 1 × 30 = 70.
        Assert.Equal(70m, Total(b));

        // Adding one of c gives 2 × 20 + 2 × 30 = 100. Taking one of a away then gives 1 × 20 + 60
        // = 80.
        b.PostBackEvent(rc + "$lbAdd");
        Assert.Equal(100m, Total(b));
        b.PostBackEvent(ra + "$lbDecrease");
        Assert.Equal(80m, Total(b));
        // a is at quantity 1, so a further decrease is refused with an alert and the total stays
        // 80.
        b.PostBackEvent(ra + "$lbDecrease");
        Assert.Contains("数量不能小于1", b.Alerts());
        // Ordering by the numeric GoodsId puts the row of the goods created first ahead, giving
        // "1|2" for a and c.
        Assert.Equal("1|2", Scalar("select group_concat(BuyNumber, '|') from (select BuyNumber from t_ordercart where UserId = '1' and GoodsId in ($a, $c) order by cast(GoodsId as integer))", ("$a", ga), ("$c", gc)));

        // Removing c's row leaves only a: 1 × 20 = 20.
        b.PostBackEvent(rc + "$lbDelete");
        Assert.DoesNotContain(">" + c + "<", b.Html);
        Assert.Equal(20m, Total(b));
        b.Submit(null, "lbClearCart");
        Assert.Contains("您的购物车是空的。", b.Html);
        Assert.Equal(0L, Scalar("select count(*) from t_ordercart where UserId = '1'"));
    }

    [Fact]
    public void CheckoutWithoutGoodsTickedIsRefused()
    {
        var b = Member();
        FillCart(b, site.AddGoods(Name(), "100", "5"));
        // Posts the payment button with no rows ticked.
        b.Submit(null, "LBPayMent");
        Assert.Contains("请至少选择一个产品！", b.Alerts());
    }

    [Fact]
    public void CheckoutSendsAVisitorToTheMemberSignIn()
    {
        var v = site.NewBrowser();
        // An anonymous request for checkout is redirected to the member sign-in, with a ReturnUrl
        // in the query.
        v.Get("sm/mycms/order.aspx?CartID=MQ==");
        Assert.EndsWith("/sm/login.aspx", v.Url.AbsolutePath);
        Assert.Contains("ReturnUrl=", v.Url.Query);
    }

    [Fact]
    public void OrderIsPlacedFromTheCartWithANewConsigneeShippingFeeAndInvoice()
    {
        string a = Name(), c = Name(), consignee = "收货人" + Name();
        string ga = site.AddGoods(a, "500", "20"), gc = site.AddGoods(c, "800", "30");
        var b = Member();
        FillCart(b, ga, ga, gc);
        CheckOut(b);
        Assert.Contains(a, b.Html);
        Assert.Contains(c, b.Html);

        // Finds the consignee repeater row whose radio offers RdoUserOther, the entry for a new
        // consignee, and posts it back so the address fields open.
        string other = Regex.Match(b.Html, @"name=""(Repeater1\$ctl\d+)\$consignee"" value=""RdoUserOther""").Groups[1].Value;
        b.PostBackEvent(other + "$RdoUserOther", "", new() { [other + "$consignee"] = "RdoUserOther" });
        // The province postback and then the city postback fill ddlqu, the district list submitted
        // below.
        b.PostBackEvent("ddlprovince", "", new() { ["ddlprovince"] = "110000" });
        b.PostBackEvent("ddlcity", "", new() { ["ddlcity"] = "110100" });
        PickShipMode(b);
        // 1800 g: 10.00 for the first 1000 g and 5.00 for the next
        Assert.Contains("运费合计为：￥15.00", b.Html);
        // The 70 for goods plus the 15 for shipping gives 85.00.
        Assert.Equal("85.00", Text(b.Html, "lblOrderTatol"));

        b.Submit(new()
        {
            ["ddlqu"] = "110105", ["txtconsignee"] = consignee, ["txtemail"] = "c@example.com", ["txtadress"] = "长安街1号", ["zipcode"] = "100000",
            ["txttel"] = "010-66666666", ["txtmobile"] = "13900000000", ["cbinvoice"] = "on", ["txtinvoice"] = "发票抬头", ["cbRemark"] = "on", ["txtRemark"] = "请尽快发货",
        }, "btnCreateOrder");
        Assert.EndsWith("/sm/mycms/my.aspx", b.Url.AbsolutePath);

        string order = Scalar("select OrderId from t_order where Consignee = $c", ("$c", consignee)).ToString();
        Assert.StartsWith("WEB", order);
        // OrderPrice stores the goods total of 70, separately from ShippingFee 15. The status
        // fields all start at 1, and the id and name of the picked shipping mode are copied in.
        Assert.Equal("1|110000|110100|110105|长安街1号|1|普通快递|15|70|网上支付|1|发票抬头|请尽快发货|1|1|1",
            Scalar("select CustomerId || '|' || Conty || '|' || City || '|' || District || '|' || Address || '|' || ShippingId || '|' || ShippingName || '|' || " +
                "ShippingFee || '|' || OrderPrice || '|' || PayName || '|' || IsInvoice || '|' || InvoiceInfo || '|' || OrderPS || '|' || OrderStatus || '|' || " +
                "ShippingStatus || '|' || PayStatus from t_order where OrderId = $o", ("$o", order)));
        // Each ordered line keeps its quantity: 2 of a and 1 of c.
        Assert.Equal($"{ga}:2,{gc}:1", Scalar("select group_concat(GoodsId || ':' || BuyNumber) from (select * from t_ordergoods where OrderId = $o order by cast(GoodsId as integer))", ("$o", order)));
        // Placing the order removes the ordered goods from the cart.
        Assert.Equal(0L, Scalar("select count(*) from t_ordercart where GoodsId in ($a, $c)", ("$a", ga), ("$c", gc)));
        // The new consignee is saved for customer 1 with its district and phone.
        Assert.Equal("1|110105|010-66666666", Scalar("select CustID || '|' || District || '|' || Tel from t_consignee where Name = $c", ("$c", consignee)));
    }

    [Fact]
    public void SavedConsigneeIsPickedForTheNextOrder()
    {
        string consignee = "收货人" + Name(), g = site.AddGoods(Name(), "300", "12");
        // Inserts a saved consignee for CustID '1' directly, so the checkout lists it as an
        // existing choice.
        Scalar("insert into t_consignee (Conty, City, District, Address, Name, Email, PostCode, Tel, Mobile, CustID) " +
            "values (440000, 440100, 440106, '天河路9号', $n, 'k@example.com', '510000', '020-1', '139', '1')", ("$n", consignee));
        var b = Member();
        FillCart(b, g);
        CheckOut(b);
        int i = b.Html.IndexOf(consignee);
        // The last consignee radio before the consignee's name belongs to that name's row.
        string row = Regex.Matches(b.Html[..i], @"name=""(Repeater1\$ctl\d+)\$consignee""").Last().Groups[1].Value;
        b.PostBackEvent(row + "$RdoUser", "", new() { [row + "$consignee"] = "RdoUser" });
        PickShipMode(b);
        b.Submit(null, "btnCreateOrder");
        Assert.EndsWith("/sm/mycms/my.aspx", b.Url.AbsolutePath);
        // The order takes the saved district and address. 300 g falls within the first 1000 g, so
        // the fee is 10, and the goods total is 12.
        Assert.Equal("440106|天河路9号|10|12", Scalar("select District || '|' || Address || '|' || ShippingFee || '|' || OrderPrice from t_order where Consignee = $c", ("$c", consignee)));
    }

    [Fact]
    public void OrderWithoutAConsigneeNameIsNotPlaced()
    {
        string g = site.AddGoods(Name(), "300", "12");
        var b = Member();
        FillCart(b, g);
        CheckOut(b);
        string other = Regex.Match(b.Html, @"name=""(Repeater1\$ctl\d+)\$consignee"" value=""RdoUserOther""").Groups[1].Value;
        b.PostBackEvent(other + "$RdoUserOther", "", new() { [other + "$consignee"] = "RdoUserOther" });
        b.PostBackEvent("ddlprovince", "", new() { ["ddlprovince"] = "110000" });
        PickShipMode(b);
        // txtconsignee is left out, and no city or district is chosen.
        b.Submit(new() { ["txtemail"] = "c@example.com", ["txtadress"] = "长安街1号", ["zipcode"] = "100000", ["txttel"] = "010-1" }, "btnCreateOrder");
        // The refusal keeps the browser on order.aspx, writes no order goods and leaves the cart
        // row in place.
        Assert.EndsWith("/sm/mycms/order.aspx", b.Url.AbsolutePath);
        Assert.Equal(0L, Scalar("select count(*) from t_ordergoods where GoodsId = $g", ("$g", g)));
        Assert.Equal(1L, Scalar("select count(*) from t_ordercart where GoodsId = $g", ("$g", g)));
    }

    [Fact]
    public void MyOrdersAreListedByStatePagedReceiptIsConfirmedAndAnOrderCancelled()
    {
        // eight orders of the member (CustomerId = its UId 1), whose ids sort before the shop's WEB... numbers: 6 cancelled, 7 shipped
        string prefix = "ZZ" + Name();
        // Order 6 gets OrderStatus 3 and order 7 gets ShippingStatus 5; every other order gets 1
        // for both.
        for (int i = 0; i < 8; i++)
            Scalar("insert into t_order (OrderId, CustomerId, OrderStatus, ShippingStatus, PayStatus, ShopId, OrderPrice, ShippingFee, CreateDate) " +
                "values ($o, '1', $os, $ss, 1, '0', 10, 0, datetime('now'))", ("$o", prefix + i), ("$os", i == 6 ? 3 : 1), ("$ss", i == 7 ? 5 : 1));
        var b = Member();
        // Concatenates the trailing digits of this test's order ids in page order, so each
        // assertion checks both the set and the sequence.
        string Listed() => string.Concat(Regex.Matches(b.Html, ">" + prefix + @"(\d)<").Select(m => m.Groups[1].Value));
        b.Get("sm/mycms/my.aspx");
        // The default view lists ids in descending order and leaves out cancelled order 6. Six
        // orders fill the first page, so order 0 falls to page 2.
        Assert.Equal("754321", Listed());
        b.PostBackEvent("AspNetPager1", "2");
        Assert.Equal("0", Listed());
        b.Get("sm/mycms/my.aspx");
        // Filter 2 lists only the cancelled order.
        b.Submit(new() { ["ddlWhere"] = "2" }, "btnQuery");
        Assert.Equal("6", Listed());

        // only the shipped one offers "confirm receipt"; confirming completes it and logs the change
        b.Get("sm/mycms/my.aspx");
        var confirm = Regex.Matches(b.Html, @"name=""(DataGrid1\$ctl\d+\$btok)""");
        // Exactly one confirm button is shown, and the nearest prefixed id before it is order 7.
        Assert.Single(confirm);
        Assert.Equal("7", Regex.Matches(b.Html[..b.Html.IndexOf(confirm[0].Value)], ">" + prefix + @"(\d)<").Last().Groups[1].Value);
        b.Submit(null, confirm[0].Groups[1].Value);
        // Confirming sets OrderStatus 7 and ShippingStatus 6, and writes an order log row naming
        // the member.
        Assert.Equal("7|6", Scalar("select OrderStatus || '|' || ShippingStatus from t_order where OrderId = $o", ("$o", prefix + "7")));
        Assert.Equal("member", Scalar("select LogUser from t_orderlog where OrderId = $o and OrderStatus = '7'", ("$o", prefix + "7")));
        // The confirmed order leaves the default list, while filter 3 shows it.
        Assert.Equal("543210", Listed());
        b.Submit(new() { ["ddlWhere"] = "3" }, "btnQuery");
        Assert.Equal("7", Listed());

        // an unconfirmed order can be cancelled
        b.Get("sm/mycms/my.aspx");
        // Takes the first cancel button after order 5's id, which is the button in that order's
        // row.
        b.Submit(null, Regex.Match(b.Html[b.Html.IndexOf(">" + prefix + "5<")..], @"name=""(DataGrid1\$ctl\d+\$btcancel)""").Groups[1].Value);
        // After cancelling, order 5 moves from the default list to the cancelled filter, which
        // then lists 6 and 5.
        Assert.Equal("43210", Listed());
        b.Submit(new() { ["ddlWhere"] = "2" }, "btnQuery");
        Assert.Equal("65", Listed());
    }

    [Fact]
    public void DownloadsOfAClassArePagedAndOneIsShownWithItsHitCount()
    {
        var b = site.Admin;
        string cls = Name();
        // ChannelID=3 creates the class in the download channel. Soft_Add then offers it as an
        // option, and its id is read from there.
        b.Get("Admin/Class_Add.aspx?ChannelID=3&ParentID=0");
        b.Submit(new() { ["txtClassName"] = cls, ["txtClassDir"] = cls.ToLower() }, "Button1");
        b.Get("Admin/DownLoad/Soft_Add.aspx");
        string classId = Regex.Match(b.Html, @"<option value=""(\d+)"">" + cls + "<").Groups[1].Value;
        var names = Enumerable.Range(0, 6).Select(i => cls + "_" + i).ToArray();
        foreach (var name in names)
        {
            b.Get("Admin/DownLoad/Soft_Add.aspx");
            b.Submit(new() { ["txtsoftname"] = name, ["ddlClassID"] = classId, ["txtSize"] = "12" }, "Btnadd");
        }

        var v = site.NewBrowser();
        string Listed() => string.Concat(Regex.Matches(v.Html, ">" + cls + @"_(\d)</a>").Select(m => m.Groups[1].Value));
        v.Get("sm/soft/softlist.aspx?classid=" + classId);
        // Five entries fit on page 1, so the sixth appears alone on page 2, and the counter text
        // reports 6 entries over 2 pages.
        Assert.Equal("01234", Listed());
        Assert.Contains("共6条 1/2页", v.Html);
        v.Get("sm/soft/softlist.aspx?classid=" + classId + "&page=2");
        Assert.Equal("5", Listed());

        string id = Regex.Match(v.Html, @"soft\.aspx\?id=(\d+)"">" + names[5] + "<").Groups[1].Value;
        // Each view of soft.aspx adds one to the count: 1 after the first view and 2 after the
        // second, matching AllHits.
        v.Get("sm/soft/soft.aspx?id=" + id);
        Assert.Contains("<h3>" + names[5] + " ", v.Html);
        Assert.Contains("<td>下载次数</td><td>1</td>", Flat(v.Html));
        v.Get("sm/soft/soft.aspx?id=" + id);
        Assert.Contains("<td>下载次数</td><td>2</td>", Flat(v.Html));
        Assert.Equal(2L, Scalar("select AllHits from t_download where SoftID = $i", ("$i", id)));
        // Without a classid the list still pages, over however many entries the database holds.
        v.Get("sm/soft/softlist.aspx");
        Assert.Matches(@"共\d+条 1/\d+页", v.Html);
    }

    [Fact]
    public void VisitorVotesAndTheResultsShowEachOptionsCount()
    {
        // votenum holds pipe-separated counts indexed by option, so option 1 is the second value.
        long Count(int option) => long.Parse(Scalar("select votenum from t_vote where voteid = 1").ToString().Split('|')[option]);
        long before = Count(1);
        var v = site.NewBrowser();
        v.Get("sm/default.aspx");
        Assert.Contains("您对本站的评价", v.Html);
        v.Submit(new() { ["Myvote1$radio1"] = "一般" }, "Myvote1$ImageButton1");
        // A vote for the second option adds exactly one to its count.
        Assert.Equal(before + 1, Count(1));

        v.Get("evlatra/voteview.aspx");
        var rows = Regex.Matches(Flat(v.Html), @"<td><a href=""voteview\.aspx\?pointIndex=\d+"">([^<]*)</a></td><td[^>]*>(\d+)</td>");
        // The results page shows the options in stored order. The other two counts are read live
        // because other runs can change them.
        Assert.Equal($"很好:{Count(0)},一般:{before + 1},较差:{Count(2)}", string.Join(",", rows.Select(m => m.Groups[1].Value + ":" + m.Groups[2].Value)));
    }

    [Fact]
    public void MemberHomeShowsThePictureNews()
    {
        var b = site.Admin;
        string title = Name();
        b.Get("Admin/Airticle_Add.aspx");
        // The first submit uploads the picture through btUpoad. The second saves the article with
        // cbFlash set, which the member home's picture news needs.
        b.Submit(new() { ["txtTitle"] = title }, "btUpoad", ("file1", "news.jpg", Jpeg));
        b.Submit(new() { ["txtTitle"] = title, ["cbFlash"] = "on", ["ddlClassID"] = "1" }, "Button1");
        string id = Scalar("select id from t_article where title = $t", ("$t", title)).ToString();
        string picture = Scalar("select imgfile from t_article where id = $i", ("$i", id)).ToString();

        var v = site.NewBrowser();
        v.Get("sm/default.aspx");
        Assert.Contains($"<a href=\"/showarticle.aspx?id={id}\">{title}</a>", v.Html);
        // The member home shows the stored imgfile path rooted at "/" and sized 240 by 180.
        Assert.Contains($"<img src=\"/{picture}\" width=\"240\" height=\"180\"", v.Html);
        v.Get("showarticle.aspx?id=" + id);
        Assert.Contains(title, v.Html);
    }

    [Fact]
    public void WatermarkSampleWritesTheTextOntoTheSampleImage()
    {
        var v = site.NewBrowser();
        // The unchanged sample image, kept for comparison with the generated one.
        byte[] sample = File.ReadAllBytes(Path.Combine(site.Root, "images", "gd0.jpg"));
        // The stra text is echoed back into the field, and the page writes the marked image to
        // images/w_gd.jpg.
        v.Get("sample/zqzf.aspx?stra=ObneLin");
        Assert.Contains("value=\"ObneLin\"", v.Html);
        byte[] first = v.GetBytes("images/w_gd.jpg");
        Assert.Equal(new byte[] { 0xFF, 0xD8 }, first[..2]);
        Assert.NotEqual(sample, first);
        v.Get("sample/zqzf.aspx?stra=Member");
        // A different text produces different bytes, so the image is regenerated on each request.
        Assert.NotEqual(first, v.GetBytes("images/w_gd.jpg"));
    }
}
