/*
 * Drives the admin pages for ad places, ads, placards, friend links and custom forms through the
 * shared admin browser. Each record goes through add, edit, keyword search and delete. Row finds a
 * record's repeater item in the list table, so a test can post that item's edit or delete control,
 * or tick its WillBeDeleted box, by name. Listed cuts the table out of the page, so a deleted
 * record is not found in the search box that still shows the keyword. The ad tests fetch the
 * generated place script with a fresh browser to see what a visitor is served.
 */
using System.Text.RegularExpressions;
using Xunit;
using static ObneLinCMS.Tests.Site;

namespace ObneLinCMS.Tests;

/// <summary>
/// Joining the "site" xUnit collection makes these tests share the Site fixture with the other
/// classes in that collection, and xUnit runs the tests of one collection one at a time.
/// </summary>
[Collection("site")]
public class AdsLinksFormsTests(Site site)
{
    /// <summary>The list table of a page (its search box repeats the keyword).</summary>
    static string Listed(string html) => html[html.IndexOf("<table")..html.IndexOf("</table>")];

    /// <summary>The repeater item ("Repeater1$ctl03") of the list row that shows the text.</summary>
    static string Row(string html, string text)
    {
        // Searching only the table keeps the keyword echoed in the search box from being taken as
        // the row.
        html = Listed(html);
        int i = html.IndexOf(text);
        // A missing row fails here with the text named, before any slicing below.
        Assert.True(i >= 0, text + " is not listed");
        // The item is bounded by the last <tr before the match and the first </tr> after it. The
        // regex then takes the first repeater name in that slice, e.g. Repeater1$ctl03 out of
        // Repeater1$ctl03$lkModify.
        int start = html.LastIndexOf("<tr", i), end = html.IndexOf("</tr>", i);
        return Regex.Match(html[start..end], @"Repeater1\$ctl\d+").Value;
    }

    /// <summary>Adds an ad place on AdPlace.aspx and returns its id as AdList_Add offers it.</summary>
    string NewPlace(Browser b, string name, string file)
    {
        b.Get("Admin/AdPlace.aspx");
        // The place is added through the add boxes on the place list page itself.
        b.Submit(new() { ["txtBoardNameAdd"] = name, ["txtFileNameAdd"] = file }, "btAdd");
        b.Get("Admin/AdList_Add.aspx");
        // The id is read from AdList_Add's place drop-down, matching the option whose text is
        // exactly the name; with no such option the result is an empty string.
        return Regex.Match(b.Html, @"<option value=""(\d+)"">" + name + "</option>").Groups[1].Value;
    }

    [Fact]
    public void AdPlaceIsAddedRenamedSearchedAndDeleted()
    {
        var b = site.Admin;
        string name = Name();
        b.Get("Admin/AdPlace.aspx");
        b.Submit(new() { ["txtBoardNameAdd"] = name, ["txtFileNameAdd"] = name + ".js" }, "btAdd");
        b.Submit(new() { ["txtKeyWord"] = name }, "btnQuery");
        string row = Row(b.Html, name);
        // Posting lkModify with the item's own name and file boxes set saves both values in place.
        b.PostBackEvent(row + "$lkModify", set: new() { [row + "$txtBoardName"] = name + "R", [row + "$txtFileName"] = name + "r.js" });

        b.Submit(new() { ["txtKeyWord"] = name + "R" }, "btnQuery");
        // Finding the new file name in an input value after searching by the new name shows that
        // both fields were saved.
        Assert.Contains($"value=\"{name}r.js\"", b.Html);
        row = Row(b.Html, name + "R");
        // A ticked WillBeDeleted box plus ddloperation 1, posted on btOK, is the list's bulk
        // delete; the placard test uses the same pattern.
        b.Submit(new() { [row + "$WillBeDeleted"] = "on", ["ddloperation"] = "1" }, "btOK");
        b.Submit(new() { ["txtKeyWord"] = name }, "btnQuery");
        // The original name is contained in the renamed one, so this search would still show the
        // row if it had survived.
        Assert.DoesNotContain(name, Listed(b.Html));
    }

    [Fact]
    public void PictureAdIsWrittenToItsPlaceScriptListedSearchedAndDeleted()
    {
        var b = site.Admin;
        string place = Name(), title = Name();
        string placeId = NewPlace(b, place, place + ".js");
        // The picture is uploaded through btUpoad first; the place script checked below must point
        // at that upload.
        b.Submit(null, "btUpoad", ("file1", "ad.jpg", Jpeg));
        Assert.Contains("上传成功", b.Html);
        // This first save, with an empty width, has no checked outcome; the second save supplies
        // url, width and height and must land on AdList.aspx.
        b.Submit(new() { ["ddlAdPlace"] = placeId, ["txtTitle"] = title, ["txtWidth"] = "" }, "Button1");
        b.Submit(new() { ["ddlAdPlace"] = placeId, ["txtTitle"] = title, ["txturl"] = "http://ad.example/", ["txtWidth"] = "300", ["txtHeight"] = "50" }, "Button1");
        Assert.EndsWith("/Admin/AdList.aspx", b.Url.AbsolutePath);

        // A new browser fetches the place script as a visitor would. It must begin with a
        // document.writeln of a link around the uploaded image, at the given size.
        string script = site.NewBrowser().Get($"it/adjs/{place}.js");
        Assert.Matches(@"^document\.writeln\(""<a href='http://ad\.example/' target='_blank'><img src='it/upload/[\d/]+\d+\.jpg' width='300' height='50'", script);
        b.Submit(new() { ["txtKeyWord"] = title }, "btnQuery");
        // The admin list shows the picture with an unquoted, root-relative src.
        Assert.Matches(@"<img src=/it/upload/[\d/]+\d+\.jpg", b.Html);

        // Deleting through lkDel needs no tick and no operation choice.
        b.PostBackEvent(Row(b.Html, title) + "$lkDel");
        b.Submit(new() { ["txtKeyWord"] = title }, "btnQuery");
        Assert.DoesNotContain(title, Listed(b.Html));
        // With its only ad gone, the place script writes an empty string.
        Assert.Equal("document.writeln(\"\")", site.NewBrowser().Get($"it/adjs/{place}.js"));
    }

    [Fact]
    public void FlashAdWritesAnObjectToItsPlaceScript()
    {
        var b = site.Admin;
        string place = Name();
        string placeId = NewPlace(b, place, place + ".js");
        // The bytes begin with FWS, the signature of an uncompressed SWF file.
        b.Submit(null, "btUpoad", ("file1", "ad.swf", "FWS"u8.ToArray()));
        string title = Name();
        // ddlType 2 with the rbflash kind makes this a flash ad.
        b.Submit(new() { ["ddlAdPlace"] = placeId, ["ddlType"] = "2", ["adkind"] = "rbflash", ["txtTitle"] = title, ["txtWidth"] = "200", ["txtHeight"] = "80" }, "Button1");

        // an edit that changes only the title keeps the ad's type and its flash kind
        b.Submit(new() { ["txtKeyWord"] = title }, "btnQuery");
        b.Get("Admin/" + Regex.Match(b.Html, @"AdList_Add\.aspx\?id=\d+").Value);
        // Both values are read from the loaded edit page before the title-only save.
        Assert.Equal(("2", "rbflash"), (b.Fields()["ddlType"], b.Fields()["adkind"]));
        b.Submit(new() { ["txtTitle"] = title + "E" }, "Button1");

        string script = site.NewBrowser().Get($"it/adjs/{place}.js");
        // The script carries an object with the size and a movie param, plus an embed of the .swf
        // upload.
        Assert.Contains("width='200' height='80'><param name='movie' value='it/upload/", script);
        Assert.Matches(@"<embed src='it/upload/[\d/]+\d+\.swf'", script);
    }

    [Fact]
    public void AdUploadOfAnotherFileTypeIsRefused()
    {
        var b = site.Admin;
        b.Get("Admin/AdList_Add.aspx");
        b.Submit(null, "btUpoad", ("file1", "ad.txt", "text"u8.ToArray()));
        // A .txt upload must be refused with the allowed-types message, and no numbered .txt
        // upload name may appear in the page.
        Assert.Contains("不允许上传该类型的文件, 只允许: gif|jpg|jpeg|swf", b.Html);
        Assert.DoesNotMatch(@"\d+\.txt", b.Html);
    }

    [Fact]
    public void PlacardIsAddedEditedSearchedAndDeleted()
    {
        var b = site.Admin;
        string title = Name();
        b.Get("Admin/Placard_Add.aspx");
        b.Submit(new() { ["txtTitle"] = title, ["txtContent"] = "<p>notice body</p>" }, "Button1");
        Assert.EndsWith("/Admin/PlacardList.aspx", b.Url.AbsolutePath);
        b.Submit(new() { ["txtKeyWord"] = title }, "btnQuery");
        b.Get("Admin/" + Regex.Match(b.Html, @"Placard_Add\.aspx\?id=\d+").Value);
        // Content posted as HTML must come back entity-encoded on the edit page.
        Assert.Contains("&lt;p&gt;notice body&lt;/p&gt;", b.Html);
        b.Submit(new() { ["txtTitle"] = title + "E" }, "Button1");

        b.Submit(new() { ["txtKeyWord"] = title }, "btnQuery");
        Assert.Contains($"<td>{title}E</td>", b.Html);
        // Searching by the old title still finds the edited row, because the new title contains
        // it.
        b.Submit(new() { [Row(b.Html, title + "E") + "$WillBeDeleted"] = "on", ["ddloperation"] = "1" }, "btOK");
        b.Submit(new() { ["txtKeyWord"] = title }, "btnQuery");
        Assert.DoesNotContain(title, Listed(b.Html));
    }

    [Fact]
    public void FriendLinksAreListedByOrderEditedAndDeleted()
    {
        var b = site.Admin;
        string first = Name(), second = Name();
        // The second link is added first, with the larger order number. Seeing first before second
        // then shows that the list sorts by order number, not by insertion.
        foreach (var (title, order) in new[] { (second, "9002"), (first, "9001") })
        {
            b.Get("Admin/FriendLink_Add.aspx");
            b.Submit(new() { ["txtTitle"] = title, ["txtUrl"] = $"http://{title}.example/", ["txtLogo"] = $"/logo/{title}.gif", ["txtOrderID"] = order }, "Button1");
        }
        Assert.EndsWith("/Admin/FriendLink.aspx", b.Url.AbsolutePath);
        Assert.Contains($"/logo/{first}.gif", b.Html);
        Assert.True(b.Html.IndexOf(first) < b.Html.IndexOf(second));

        // Slicing from the <tr before the second link makes the edit link matched next belong to
        // that row, not to an earlier one.
        string row = b.Html[b.Html.LastIndexOf("<tr", b.Html.IndexOf(second))..];
        b.Get("Admin/" + Regex.Match(row, @"FriendLink_Add\.aspx\?id=\d+").Value);
        // Order 9000 moves the second link ahead of the first.
        b.Submit(new() { ["txtOrderID"] = "9000" }, "Button1");
        Assert.True(b.Html.IndexOf(second) < b.Html.IndexOf(first));

        // The list page left by the edit is used directly to delete the first link.
        b.PostBackEvent(Row(b.Html, first) + "$lkDel");
        Assert.DoesNotContain(first, Listed(b.Html));
        Assert.Contains(second, b.Html);
    }

    [Fact]
    public void CustomFormGetsFieldsOfEachTypeListedForItAndIsDeleted()
    {
        var b = site.Admin;
        string form = Name(), other = Name();
        // The second form exists only to check that its field does not appear in the first form's
        // field list.
        foreach (var name in new[] { form, other })
        {
            b.Get("Admin/Form_Add.aspx");
            b.Submit(new() { ["txtFormName"] = name, ["txtTableName"] = "t_" + name, ["txtDescription"] = "d" }, "Button1");
        }
        Assert.EndsWith("/Admin/FormList.aspx", b.Url.AbsolutePath);
        void Search(string name)
        {
            b.Get("Admin/FormList.aspx");
            b.Submit(new() { ["txtKeyWord"] = name }, "btnQuery");
        }
        void OpenFields(string name)
        {
            Search(name);
            // The href is HTML-decoded so &amp; becomes & before the request; the match takes the
            // first form link in the search results.
            b.Get("Admin/" + System.Net.WebUtility.HtmlDecode(Regex.Match(b.Html, @"Form_Item\.aspx\?id=\d+&amp;formname=\w+").Value));
        }
        void OpenNewField(string name)
        {
            OpenFields(name);
            b.Get("./" + Regex.Match(b.Html, @"id=""hlnewitem"" href=""([^""]+)""").Groups[1].Value);
        }

        OpenNewField(other);
        b.Submit(new() { ["txtItemName"] = other + "F", ["txtFieldName"] = "f", ["ddlItemType"] = "1" }, "BtnOK");
        OpenNewField(form);
        // Adds one field of each item type 1 to 6. The loop relies on each BtnOK submit leaving
        // the add page ready for the next one.
        for (int type = 1; type <= 6; type++)
            b.Submit(new() { ["txtItemName"] = form + type, ["txtFieldName"] = "f" + type, ["ddlItemType"] = type.ToString(), ["TxtSelectItem"] = "a" }, "BtnOK");

        OpenFields(form);
        // These are the labels the field list must show for item types 1 to 6, taken by type minus
        // one.
        string[] labels = { "单行文本", "多行文本", "单选项", "复选框", "下拉框", "时间日期" };
        for (int type = 1; type <= 6; type++)
            Assert.Matches($@"<td>{form}{type}</td>\s*<td>f{type}</td>\s*<td>{labels[type - 1]}</td>", b.Html);
        Assert.DoesNotContain(other + "F", b.Html);

        Search(form);
        // Matching the whole cell keeps Row from stopping at text that merely contains the form
        // name.
        b.PostBackEvent(Row(b.Html, $"<td>{form}</td>") + "$lkDel");
        b.Submit(new() { ["txtKeyWord"] = form }, "btnQuery");
        Assert.DoesNotContain(form, Listed(b.Html));
    }
}
