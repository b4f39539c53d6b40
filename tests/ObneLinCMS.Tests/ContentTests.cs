/*
 * Drives the admin pages for articles, classes, channels and specials through the shared admin
 * browser and checks the results by scraping the HTML with regular expressions. Articles and
 * ClassRows turn list rows into tuples. FindArticles runs a search on Article_List and leaves the
 * browser on the results page; Tick and the pager postbacks then act on that page, so the order of
 * calls matters. Tick maps hidden row ids to the repeater item names whose WillBeDeleted boxes
 * must be posted. Some checks look at directories on disk under site.Root, or read the database
 * through site.Scalar.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static ObneLinCMS.Tests.Site;

namespace ObneLinCMS.Tests;

/// <summary>Admin articles, classes, channels and specials.</summary>
[Collection("site")]
public class ContentTests(Site site)
{
    /// <summary>Article_List rows: id, title, checked ("是"/"否"), static page.</summary>
    static List<(string id, string title, string check, string file)> Articles(Browser b) =>
        Regex.Matches(b.Html, @"<td>(\d+)</td>\s*<td><span[^>]*>([^<]*)</span></td>\s*<td>[^<]*</td>\s*<td>(是|否)</td>\s*<td>[^<]*</td>\s*<td>([^<]*)</td>")
            .Select(m => (m.Groups[1].Value, WebUtility.HtmlDecode(m.Groups[2].Value), m.Groups[3].Value, m.Groups[4].Value)).ToList();

    /// <summary>
    /// Always uses site.Admin, so afterwards the admin browser holds the filtered list; callers
    /// that post back next depend on this.
    /// </summary>
    List<(string id, string title, string check, string file)> FindArticles(Dictionary<string, string> filter)
    {
        var b = site.Admin;
        b.Get("Admin/Article_List.aspx");
        b.Submit(filter, "btnQuery");
        return Articles(b);
    }

    /// <summary>Ticks the WillBeDeleted boxes of the rows whose hfid is one of ids.</summary>
    static Dictionary<string, string> Tick(Browser b, string repeater, params string[] ids) =>
        Regex.Matches(b.Html, @"name=""(" + Regex.Escape(repeater) + @"\$ctl\d+)\$hfid"" value=""(\d+)""")
            .Where(m => ids.Contains(m.Groups[2].Value)).ToDictionary(m => m.Groups[1].Value + "$WillBeDeleted", _ => "on");

    /// <summary>class_list rows of channel 1: id, name (with its tree prefix), child count.</summary>
    static List<(string id, string name, string child)> Classes(Browser b)
    {
        b.Get("Admin/class_list.aspx?ChannelID=1");
        b.Submit(new() { ["ddlChannel1"] = "1" });
        return ClassRows(b);
    }

    /// <summary>
    /// Each row is read from cells joined by " | ": the id span, the name span with its tree
    /// prefix, a skipped column, then the child count. Unlike Classes, this reads the page already
    /// loaded, as it is after a delete postback.
    /// </summary>
    static List<(string id, string name, string child)> ClassRows(Browser b) =>
        Regex.Matches(b.Html, @"ClassID_\d+"">(\d+)</span> \| <span[^>]*>([^<]*)</span> \| [^|]* \| (\d+) \|")
            .Select(m => (m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value)).ToList();

    [Fact]
    public void AddArticleWithImageSavesItWithThumbnailAndWatermark()
    {
        var b = site.Admin;
        string title = Name();
        b.Get("Admin/Airticle_Add.aspx");
        b.Submit(new() { ["txtTitle"] = title }, "btUpoad", ("file1", "a.jpg", Jpeg));
        Assert.Contains("上传成功", b.Html);
        // The page shows the thumbnail's s_ name. The groups split it into the upload folder and
        // the bare file, e.g. it/upload/1/2/ and 3.jpg.
        var img = Regex.Match(b.Html, @"id=""Image1"" src=""/(it/upload/\d+/\d+/)s_(\d+\.jpg)""");
        Assert.True(img.Success);
        string dir = img.Groups[1].Value, file = img.Groups[2].Value;
        // The original is served byte for byte, while the thumbnail and the w_ watermarked copy
        // both start with the JPEG marker FF D8.
        Assert.Equal(Jpeg, b.GetBytes(dir + file));
        Assert.Equal(new byte[] { 0xFF, 0xD8 }, b.GetBytes(dir + "s_" + file)[..2]);
        byte[] marked = b.GetBytes(dir + "w_" + file);
        Assert.Equal(new byte[] { 0xFF, 0xD8 }, marked[..2]);
        // The watermarked copy must differ from the original, so marking changed the bytes.
        Assert.NotEqual(Jpeg, marked);

        // content5 keeps what the upload put into the editor and appends the body. The edit page
        // later shows this as the img tag followed by the body.
        b.Submit(new()
        {
            ["txtTitle"] = title, ["ddlforecolor"] = "#FF0000", ["cbTop"] = "on", ["cbCommend"] = "on", ["ddlClassID"] = "1",
            ["txtAuthor"] = "au", ["txtEditor"] = "ed", ["txtSource"] = "src", ["content5"] = b.Fields()["content5"] + "<p>body</p>",
        }, "Button1");
        Assert.EndsWith("/Admin/Article_List.aspx", b.Url.AbsolutePath);
        var row = Assert.Single(FindArticles(new() { ["txtKeyWord"] = title }));
        Assert.Equal("是", row.check);

        b.Get("Admin/Article_Modify.aspx?id=" + row.id);
        var f = b.Fields();
        Assert.Equal(("#FF0000", "on", "on", "1", "au", "ed", "src"), (f["ddlforecolor"], f["cbTop"], f["cbCommend"], f["ddlClassID"], f["txtAuthor"], f["txtEditor"], f["txtSource"]));
        // Boxes that were never posted must be absent from the edit page's fields.
        Assert.False(f.ContainsKey("cbFlash") || f.ContainsKey("cbHead"));
        Assert.Equal("<img src=/" + dir + file + " /><p>body</p>", f["content5"]);
        // The edit page refers to the image one level up, from under Admin.
        Assert.Contains("src=\"../" + dir + file + "\"", b.Html);
    }

    [Fact]
    public void ArticleListFiltersByClassFlagsAndKeywordAndPages()
    {
        string prefix = Name();
        // Only article 00 has class 1 and all four flags, so each filter alone must return just
        // that article.
        site.AddArticle(prefix + "00", new() { ["ddlClassID"] = "1", ["cbFlash"] = "on", ["cbTop"] = "on", ["cbHead"] = "on", ["cbCommend"] = "on" });
        // Ten more plain articles make eleven in all, one more than the first page holds.
        for (int i = 1; i <= 10; i++) site.AddArticle(prefix + i.ToString("00"));

        // The list's top filter is named cbIsTop, unlike cbTop on the add form.
        foreach (var filter in new[] { "ddlClassID", "cbFlash", "cbIsTop", "cbHead", "cbCommend" })
        {
            var only = FindArticles(new() { ["txtKeyWord"] = prefix, [filter] = filter == "ddlClassID" ? "1" : "on" });
            Assert.Equal(prefix + "00", Assert.Single(only).title);
        }

        var page1 = FindArticles(new() { ["txtKeyWord"] = prefix });
        Assert.Equal(10, page1.Count);
        // The pager postback acts on the results page left by FindArticles, so the keyword filter
        // still applies to page 2.
        site.Admin.PostBackEvent("AspNetPager1", "2");
        var page2 = Articles(site.Admin);
        Assert.Single(page2);
        // Both pages together, sorted, are exactly 00 to 10, so no article is repeated or dropped
        // at the page break.
        Assert.Equal(Enumerable.Range(0, 11).Select(i => prefix + i.ToString("00")), page1.Concat(page2).Select(a => a.title).Order());
        Assert.Empty(FindArticles(new() { ["txtKeyWord"] = prefix + "99" }));
    }

    [Fact]
    public void ArticleListChecksUnchecksBuildsAndDeletesTheTickedArticles()
    {
        var b = site.Admin;
        string title = Name(), other = Name();
        // Both articles start with cbCheck null; the asserts below expect them to stay unchecked
        // until operation 2.
        site.AddArticle(title, new() { ["ddlClassID"] = "1", ["cbCheck"] = null, ["content5"] = "<p>static body</p>" });
        site.AddArticle(other, new() { ["cbCheck"] = null });
        string id = Assert.Single(FindArticles(new() { ["txtKeyWord"] = title })).id;
        string otherId = Assert.Single(FindArticles(new() { ["txtKeyWord"] = other })).id;

        void Run(string operation, string keyword, string ticked)
        {
            FindArticles(new() { ["txtKeyWord"] = keyword });
            // Tick's fields are copied into a new dictionary that also carries the operation, so
            // only the ticked row's box is posted.
            b.Submit(new(Tick(b, "Repeater_Article", ticked)) { ["ddloperation"] = operation }, "btOK");
        }

        Run("2", title, id);
        Assert.Equal("是", Assert.Single(FindArticles(new() { ["txtKeyWord"] = title })).check);
        // The untouched article staying unchecked shows that operation 2 changes only ticked rows.
        Assert.Equal("否", Assert.Single(FindArticles(new() { ["txtKeyWord"] = other })).check);
        Run("3", title, id);
        Assert.Equal("否", Assert.Single(FindArticles(new() { ["txtKeyWord"] = title })).check);

        // Operation 4 builds a static page. Its path joins the current year and month without
        // padding, so month 5 gives news…5 rather than news…05.
        Run("4", title, id);
        string page = Assert.Single(FindArticles(new() { ["txtKeyWord"] = title })).file;
        Assert.Equal($"html/news{DateTime.Now.Year}{DateTime.Now.Month}/{id}.htm", page);
        b.Get(page);
        Assert.Contains("<title>" + title + "</title>", b.Html);
        Assert.Contains("<p>static body</p>", b.Html);

        // Operation 1 deletes the ticked article; the other one must remain with the same id.
        Run("1", title, id);
        Assert.Empty(FindArticles(new() { ["txtKeyWord"] = title }));
        Assert.Equal(otherId, Assert.Single(FindArticles(new() { ["txtKeyWord"] = other })).id);
    }

    [Fact]
    public void ModifyArticleLoadsItSavesTheChangesAndKeepsItChecked()
    {
        var b = site.Admin;
        string title = Name();
        site.AddArticle(title, new() { ["txtAuthor"] = "old" });
        string id = Assert.Single(FindArticles(new() { ["txtKeyWord"] = title })).id;

        b.Get("Admin/Article_Modify.aspx?id=" + id);
        Assert.Equal((title, "old"), (b.Fields()["txtTitle"], b.Fields()["txtAuthor"]));
        b.Submit(new() { ["txtTitle"] = title + "x", ["txtAuthor"] = "new", ["cbHead"] = "on" }, "Button1");
        Assert.EndsWith("/Admin/Article_List.aspx", b.Url.AbsolutePath);

        var row = Assert.Single(FindArticles(new() { ["txtKeyWord"] = title }));
        // Saving the modify form keeps the id and leaves the article checked.
        Assert.Equal((id, title + "x", "是"), (row.id, row.title, row.check));
        b.Get("Admin/Article_Modify.aspx?id=" + id);
        Assert.Equal(("new", "on"), (b.Fields()["txtAuthor"], b.Fields()["cbHead"]));
    }

    [Fact]
    public void ClassTreeAddsRootAndChildrenEditsAndDeletes()
    {
        var b = site.Admin;
        string root = Name(), kid1 = Name(), kid2 = Name();
        // ParentID=0 adds a root class of channel 1.
        b.Get("Admin/Class_Add.aspx?ChannelID=1&ParentID=0");
        b.Submit(new() { ["txtClassName"] = root, ["txtClassDir"] = root.ToLower(), ["txtReadme"] = "about " + root }, "Button1");
        Assert.EndsWith("/Admin/class_list.aspx", b.Url.AbsolutePath);
        // The root is found by its exact name, since root names carry no tree prefix.
        string rootId = Classes(b).Single(c => c.name == root).id;
        foreach (var kid in new[] { kid1, kid2 })
        {
            b.Get("Admin/Class_Add.aspx?ChannelID=1&ParentID=" + rootId);
            b.Submit(new() { ["txtClassName"] = kid, ["txtClassDir"] = kid.ToLower() }, "Button1");
        }
        // Adding each class creates its directory under it/Article.
        foreach (var dir in new[] { root, kid1, kid2 })
            Assert.True(Directory.Exists(Path.Combine(site.Root, "it", "Article", dir.ToLower())));

        var tree = Classes(b);
        Assert.Equal("2", tree.Single(c => c.name == root).child);
        // Children are listed with a full-width space and |-- in front of the name.
        Assert.Equal(new[] { "0", "0" }, tree.Where(c => c.name == "　|--" + kid1 || c.name == "　|--" + kid2).Select(c => c.child));
        string kid1Id = tree.Single(c => c.name.EndsWith(kid1)).id;
        // The second child's PrevID is the first child's id, so siblings are chained in the order
        // they were added.
        Assert.Equal(kid1Id, site.Scalar("select PrevID from t_class where ClassName = @name", ("@name", kid2)).ToString());

        // parentpath: the article list's class filter takes in the classes below the chosen one
        string title = Name();
        site.AddArticle(title, new() { ["ddlClassID"] = kid1Id });
        // Filtering by the root class finds the article filed under its child.
        Assert.Equal(title, Assert.Single(FindArticles(new() { ["txtKeyWord"] = title, ["ddlClassID"] = rootId })).title);

        Classes(b);
        // The modify link is matched on ClassID followed by &, so that an id of 1 cannot match 12.
        b.Get("Admin/" + WebUtility.HtmlDecode(Regex.Match(b.Html, @"href='(Class_modify\.aspx[^']*ClassID=" + rootId + "&[^']*)'").Groups[1].Value));
        // The root's edit form shows 0 as its parent class.
        Assert.Equal(("about " + root, "0"), (b.Fields()["txtReadme"], b.Fields()["ddlClassID"]));
        b.Submit(new() { ["txtClassName"] = root + "x" }, "Button1");
        Assert.EndsWith("/Admin/class_list.aspx", b.Url.AbsolutePath);
        // Renaming the root keeps its two children.
        Assert.Equal("2", Classes(b).Single(c => c.name == root + "x").child);

        // The span holding kid1's id gives its item name: DataList1_ctl05_ClassID_… becomes
        // DataList1$ctl05$Link_delete.
        var delete = Regex.Match(b.Html, @"<span id=""DataList1_(ctl\d+)_ClassID_\d+"">" + kid1Id + "</span>");
        b.PostBackEvent("DataList1$" + delete.Groups[1].Value + "$Link_delete");
        Assert.Contains("删除成功！", b.Alerts());
        tree = ClassRows(b);
        Assert.DoesNotContain(tree, c => c.id == kid1Id);
        // After the delete, the root's child count drops to 1.
        Assert.Equal("1", tree.Single(c => c.name == root + "x").child);
        b.Get("Admin/" + WebUtility.HtmlDecode(Regex.Match(b.Html, @"href='(Class_modify\.aspx[^']*ClassID=" + rootId + "&[^']*)'").Groups[1].Value));
        Assert.Equal("about " + root, b.Fields()["txtReadme"]);
    }

    [Fact]
    public void ClassAddRefusesAnExistingOrOutsideDirectory()
    {
        var b = site.Admin;
        string name = Name();
        b.Get("Admin/Class_Add.aspx?ChannelID=1&ParentID=0");
        b.Submit(new() { ["txtClassName"] = name, ["txtClassDir"] = name }, "Button1");
        b.Get("Admin/Class_Add.aspx?ChannelID=1&ParentID=0");
        b.Submit(new() { ["txtClassName"] = name + "2", ["txtClassDir"] = name }, "Button1");
        Assert.Contains("已经存在该目录，请重新输入！！！", b.Alerts());
        // Resubmitted on the page left by the refusal; a directory leading out with ../ must be
        // refused as well.
        b.Submit(new() { ["txtClassName"] = name + "2", ["txtClassDir"] = "../" + name }, "Button1");
        Assert.Contains("目录名称不正确，请重新输入！！！", b.Alerts());
        // Neither refused submit may add the class.
        Assert.DoesNotContain(Classes(b), c => c.name == name + "2");
    }

    [Fact]
    public void ChannelsAreAddedEditedListedAndDeleted()
    {
        var b = site.Admin;
        string name = Name();
        List<(string id, string name)> List()
        {
            b.Get("Admin/Channel_List.aspx");
            // Each channel row yields its id and name cells.
            return Regex.Matches(b.Html, @"<td>(\d+)</td>\s*<td>([^<]*)</td>").Select(m => (m.Groups[1].Value, m.Groups[2].Value)).ToList();
        }

        b.Get("Admin/Channel_Add.aspx");
        b.Submit(new() { ["txtChannelName"] = name, ["txtChannelDir"] = name.ToLower() }, "Button1");
        Assert.EndsWith("/Admin/Channel_List.aspx", b.Url.AbsolutePath);
        // Adding a channel creates its directory under it.
        Assert.True(Directory.Exists(Path.Combine(site.Root, "it", name.ToLower())));
        string id = List().Single(c => c.name == name).id;

        // A channelid makes the add page load that channel for editing.
        b.Get("Admin/Channel_Add.aspx?channelid=" + id);
        Assert.Equal(name.ToLower(), b.Fields()["txtChannelDir"]);
        b.Submit(new() { ["txtChannelName"] = name + "x" }, "Button1");
        Assert.EndsWith("/Admin/Channel_List.aspx", b.Url.AbsolutePath);
        Assert.Equal(name + "x", List().Single(c => c.id == id).name);

        // A lazy match from the channel's id cell to the first lkDel postback after it picks that
        // row's delete link; the page encodes the quotes as &#39;.
        var delete = Regex.Match(b.Html, @"<td>" + id + @"</td>[\s\S]*?__doPostBack\(&#39;(Repeater1\$ctl\d+\$lkDel)&#39;");
        b.PostBackEvent(delete.Groups[1].Value);
        Assert.DoesNotContain(List(), c => c.id == id);
    }

    [Fact]
    public void ChannelAddRefusesAnExistingDirectory()
    {
        var b = site.Admin;
        string name = Name();
        b.Get("Admin/Channel_Add.aspx");
        b.Submit(new() { ["txtChannelName"] = name, ["txtChannelDir"] = name }, "Button1");
        b.Get("Admin/Channel_Add.aspx");
        b.Submit(new() { ["txtChannelName"] = name + "2", ["txtChannelDir"] = name }, "Button1");
        Assert.Contains("已经存在该目录，请重新输入！！！", b.Alerts());
        // After the refusal the browser stays on the add page.
        Assert.EndsWith("/Admin/Channel_Add.aspx", b.Url.AbsolutePath);
    }

    [Fact]
    public void SpecialsAreAddedWithPictureEditedSearchedAndDeleted()
    {
        var b = site.Admin;
        string name = Name();
        List<(string id, string name, string pic)> Search(string keyword)
        {
            b.Get("Admin/SpecialList.aspx");
            b.Submit(new() { ["txtKeyWord"] = keyword }, "btnQuery");
            // Each row yields the id, the name, a skipped cell, then the picture path.
            return Regex.Matches(b.Html, @"<td>(\d+)</td>\s*<td>([^<]*)</td>\s*<td>[^<]*</td>\s*<td>([^<]*)</td>")
                .Select(m => (m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value)).ToList();
        }

        b.Get("Admin/Special_Add.aspx");
        b.Submit(new() { ["txtSpecialName"] = name }, "btUpoad", ("file1", "s.jpg", Jpeg));
        // The uploaded picture path is taken without its leading slash, as the list shows it.
        string pic = Regex.Match(b.Html, @"id=""Image1"" src=""/(it/upload/[^""]+\.jpg)""").Groups[1].Value;
        Assert.Equal(Jpeg, b.GetBytes(pic));
        b.Submit(new() { ["txtSpecialName"] = name, ["txtSpecialDir"] = name.ToLower(), ["txtSpecialTemplate"] = "one.html" }, "Button1");
        Assert.EndsWith("/Admin/SpecialList.aspx", b.Url.AbsolutePath);
        var row = Assert.Single(Search(name));
        // The list shows the name and the stored picture path.
        Assert.Equal((name, pic), (row.name, row.pic));
        Assert.True(Directory.Exists(Path.Combine(site.Root, "it", name.ToLower())));

        b.Get("Admin/Special_Add.aspx?id=" + row.id);
        b.Submit(new() { ["txtSpecialName"] = name + "x", ["txtSpecialTemplate"] = "two.html" }, "Button1");
        Assert.EndsWith("/Admin/SpecialList.aspx", b.Url.AbsolutePath);
        b.Get("Admin/Special_Add.aspx?id=" + row.id);
        Assert.Equal((name + "x", "two.html"), (b.Fields()["txtSpecialName"], b.Fields()["txtSpecialTemplate"]));
        // The edit page shows the picture one level up, from under Admin.
        Assert.Contains("src=\"../" + pic + "\"", b.Html);
        // A keyword the renamed special does not contain finds nothing.
        Assert.Empty(Search(name + "y"));

        Assert.Single(Search(name + "x"));
        // Search leaves a page with only this special, so the first lkDel belongs to it.
        var delete = Regex.Match(b.Html, @"__doPostBack\(&#39;(Repeater1\$ctl\d+\$lkDel)&#39;");
        b.PostBackEvent(delete.Groups[1].Value);
        // The old name is contained in the new one, so this search would still show the special if
        // it had survived.
        Assert.Empty(Search(name));
    }
}
