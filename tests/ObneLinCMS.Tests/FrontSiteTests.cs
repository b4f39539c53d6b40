using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static ObneLinCMS.Tests.Site;

namespace ObneLinCMS.Tests;

/// <summary>The front site as an anonymous visitor sees it; the content comes from the admin pages.</summary>
[Collection("site")]
public class FrontSiteTests(Site site)
{
    /// <summary>The titles the page links to with ShowArticle.aspx.</summary>
    static List<string> Linked(string html) =>
        Regex.Matches(html, @"ShowArticle\.aspx\?id=\d+'[^>]*>([^<]*)<").Select(m => m.Groups[1].Value).ToList();

    /// <summary>Adds a special on Special_Add and returns its id as Airticle_Add offers it.</summary>
    string AddSpecial(string name)
    {
        var b = site.Admin;
        b.Get("Admin/Special_Add.aspx");
        b.Submit(new() { ["txtSpecialName"] = name, ["txtSpecialDir"] = name.ToLower() }, "Button1");
        b.Get("Admin/Airticle_Add.aspx");
        return Regex.Match(b.Html, @"<option value=""(\d+)"">" + name + "<").Groups[1].Value;
    }

    [Fact]
    public void HomeShowsLatestCheckedArticlesPictureNewsAndFriendLinks()
    {
        string shown = Name(), hidden = Name(), link = Name();
        string id = site.AddArticle(shown, new() { ["ddlClassID"] = "1", ["cbFlash"] = "on" }, image: true);
        site.AddArticle(hidden, new() { ["ddlClassID"] = "1", ["cbFlash"] = "on", ["cbCheck"] = null }, image: true);
        site.Admin.Get("Admin/FriendLink_Add.aspx");
        site.Admin.Submit(new() { ["txtTitle"] = link, ["txtUrl"] = $"http://{link}.example/", ["txtOrderID"] = "1" }, "Button1");

        var v = site.NewBrowser();
        v.Get("");
        Assert.Contains(shown, Linked(v.Html));
        var flash = Regex.Match(v.Html, @"<div class=""flash"">[\s\S]*?</div>").Value;
        Assert.Matches(@"<a href=""showarticle\.aspx\?id=" + id + @"""><img src=""/it/upload/\d+/\d+/\d+\.jpg""[^>]*><br />" + shown + "</a>", flash);
        Assert.DoesNotContain(hidden, v.Html);
        Assert.Contains($"<a href='http://{link}.example/' target=\"_blank\">{link}</a>", v.Html);
        // the member home's picture news takes approved articles only, too
        v.Get("sm/default.aspx");
        Assert.Contains(shown, v.Html);
        Assert.DoesNotContain(hidden, v.Html);
    }

    [Fact]
    public void ClassListShowsCheckedArticlesOfTheClassAndItsChildrenPagedWithTheBreadcrumb()
    {
        string root = Name(), kid = Name();
        string rootId = site.AddClass(root), kidId = site.AddClass(kid, rootId);
        var titles = Enumerable.Range(0, 21).Select(i => root + i.ToString("00")).ToList();
        for (int i = 0; i < titles.Count; i++) site.AddArticle(titles[i], new() { ["ddlClassID"] = i % 2 == 0 ? rootId : kidId });
        site.AddArticle(root + "99", new() { ["ddlClassID"] = rootId, ["cbCheck"] = null });

        var v = site.NewBrowser();
        v.Get("List.aspx?classid=" + rootId);
        Assert.Contains($"<a href='list.aspx?classid={rootId}' title='{root}'>{root}</a>", v.Html);
        var page1 = Linked(v.Html[..v.Html.IndexOf("<h3>")]);
        Assert.Equal(20, page1.Count);
        v.Get(WebUtility.HtmlDecode(Regex.Match(v.Html, @"<a href=""([^""]+)"">下一页</a>").Groups[1].Value));
        var page2 = Linked(v.Html[..v.Html.IndexOf("<h3>")]);
        Assert.Equal(titles, page1.Concat(page2).Order());

        v.Get("List.aspx?classid=" + kidId);
        Assert.Contains($"title='{root}'>{root}</a>><a href='list.aspx?classid={kidId}' title='{kid}'>{kid}</a>", v.Html);
        Assert.Equal(titles.Where((_, i) => i % 2 == 1), Linked(v.Html[..v.Html.IndexOf("<h3>")]).Order());
    }

    [Fact]
    public void ArticleShowsItsFieldsAndDecodedContentAndCountsTheViews()
    {
        string title = Name();
        string id = site.AddArticle(title, new() { ["ddlClassID"] = "1", ["txtSource"] = "src" + title, ["txtAuthor"] = "au", ["content5"] = "<p>body & <b>more</b></p>" });

        var v = site.NewBrowser();
        v.Get("ShowArticle.aspx?id=" + id);
        Assert.Contains($">{title}</h2>", v.Html);
        Assert.Matches($@"来源：src{title} 作者：au 时间：{DateTime.Now:yyyy-MM-dd} \d\d:\d\d 浏览：0", v.Html);
        Assert.Contains("<div class=\"content\"><p>body & <b>more</b></p></div>", v.Html);
        Assert.Contains("title='新闻'>新闻</a>> " + title, v.Html);
        v.Get("ShowArticle.aspx?id=" + id);
        Assert.Contains("浏览：1", v.Html);
    }

    [Fact]
    public void SearchFindsCheckedArticlesWhoseTitleHasTheWords()
    {
        string word = Name();
        site.AddArticle("about " + word + " today");
        site.AddArticle(word + " hidden", new() { ["cbCheck"] = null });

        var v = site.NewBrowser();
        v.Get("search.aspx");
        string box = Regex.Match(v.Html, @"name=""([^""]*\$keyword)""").Groups[1].Value;
        string button = Regex.Match(v.Html, @"name=""([^""]*\$btnSearch)""").Groups[1].Value;
        Assert.Empty(Linked(v.Html));
        v.Submit(new() { [box] = word }, button);
        Assert.Equal(new[] { "about " + word + " today" }, Linked(v.Html));
        v.Submit(new() { [box] = Name() }, button);
        Assert.Empty(Linked(v.Html));
    }

    [Fact]
    public void SpecialsAreListedAndShowTheirArticles()
    {
        string special = Name(), title = Name(), other = Name(), specialId = AddSpecial(special);
        site.AddArticle(title, new() { ["ddlSpecial"] = specialId });
        site.AddArticle(other);

        var v = site.NewBrowser();
        string link = $"<a href='ArticleSpecial.aspx?specialid={specialId}'>";
        v.Get("SpecialList2.aspx");
        Assert.Contains(link + special + "</a>", v.Html);
        v.Get("Special.aspx");
        Assert.Contains(link + special + "</a>", v.Html);
        v.Get("ArticleSpecial.aspx?specialid=" + specialId);
        Assert.Contains("<h2>专题：" + special + "</h2>", v.Html);
        Assert.Equal(new[] { title }, Linked(v.Html));
    }

    [Fact]
    public void AlbumsOfAClassShowTheirPhotosAndOnePhoto()
    {
        var b = site.Admin;
        string album = Name(), hidden = Name(), photo = Name();
        b.Get("Admin/Photo/PhotoAlbums_Add.aspx");
        b.Submit(new() { ["txtTitle"] = album, ["ddlClassID"] = "2" }, "Button1");
        string albumId = Regex.Match(b.Html[b.Html.IndexOf(album)..], @"photo_add\.aspx\?albumsid=(\d+)").Groups[1].Value;
        b.Get("Admin/Photo/PhotoAlbums_Add.aspx");
        b.Submit(new() { ["txtTitle"] = hidden, ["ddlClassID"] = "2", ["cbCheck"] = null }, "Button1");
        b.Get("Admin/photo_add.aspx?albumsid=" + albumId);
        b.Submit(new() { ["txtTitle"] = photo }, "btUpoad", ("file1", "p.jpg", Jpeg));
        b.Submit(new() { ["txtTitle"] = photo, ["txtContent"] = "about " + photo }, "Button1");

        var v = site.NewBrowser();
        v.Get("PhotoAlbums.aspx?classid=2");
        Assert.Contains("<h2>相册</h2>", v.Html);
        Assert.Matches($@"<a href='PhotoList\.aspx\?albumsid={albumId}'><img src='[^']*' alt="""" /><br />{album}</a>", v.Html);
        Assert.DoesNotContain(hidden, v.Html);
        v.Get("PhotoList.aspx?albumsid=" + albumId);
        Assert.Contains($"<h2>{album}</h2>", v.Html);
        var item = Regex.Match(v.Html, $@"<a href='ShowPhoto\.aspx\?id=(\d+)'><img src='(it/upload/\d+/\d+/)s_(\d+\.jpg)' alt="""" /><br />{photo}</a>");
        Assert.True(item.Success);
        Assert.Equal(new byte[] { 0xFF, 0xD8 }, v.GetBytes(item.Groups[2].Value + "s_" + item.Groups[3].Value)[..2]);
        v.Get("ShowPhoto.aspx?id=" + item.Groups[1].Value);
        Assert.Contains($"<h2>{photo}</h2>", v.Html);
        Assert.Contains($"<img src='{item.Groups[2].Value}{item.Groups[3].Value}' alt=\"\" />", v.Html);
        Assert.Contains($"<p>about {photo}</p>", v.Html);
    }

    [Fact]
    public void NoticesAreListedAndOneIsShown()
    {
        string title = Name();
        site.Admin.Get("Admin/Placard_Add.aspx");
        site.Admin.Submit(new() { ["txtTitle"] = title, ["txtContent"] = "<p>notice " + title + "</p>" }, "Button1");

        var v = site.NewBrowser();
        v.Get("NewsletterList.aspx");
        var link = Regex.Match(v.Html, @"<a href='(ShowNewsletter\.aspx\?id=\d+)'>" + title + "</a> " + DateTime.Now.ToString("yyyy-MM-dd"));
        Assert.True(link.Success);
        v.Get(link.Groups[1].Value);
        Assert.Contains($"<h2>{title}</h2>", v.Html);
        Assert.Contains($"<div class=\"content\"><p>notice {title}</p></div>", v.Html);
    }

    [Fact]
    public void VisitorCommentsThroughTheHandlerAndSeesTheCommentsPaged()
    {
        string title = Name();
        string id = site.AddArticle(title);
        var v = site.NewBrowser();
        for (int i = 1; i <= 6; i++)
            Assert.Equal("你的评论已经成功提交！", v.Get($"Component/comment.ashx?act=addcomment&id={id}&content=" + WebUtility.UrlEncode($"note {i} <b>")));

        static List<string> Comments(string html) => Regex.Matches(html, @"<p>(note \d) &lt;b&gt;</p>").Select(m => m.Groups[1].Value).ToList();
        var page1 = Comments(v.Get($"sm/ascx/comment1.aspx?id={id}&page=1"));
        Assert.Equal(5, page1.Count);
        Assert.Contains("<b>游客</b>", v.Html);
        Assert.Contains("<a href='javascript:getPage(2)' title='第2页'>[2]</a>", v.Html);
        var page2 = Comments(v.Get($"sm/ascx/comment1.aspx?id={id}&page=2"));
        Assert.Equal(Enumerable.Range(1, 6).Select(i => "note " + i), page1.Concat(page2).Order());

        v.Get("Remark.aspx?id=" + id);
        Assert.Contains($"<h2>评论：<a href='ShowArticle.aspx?id={id}'>{title}</a></h2>", v.Html);
        Assert.Contains($"/sm/ascx/comment1.aspx?id={id}&page=", v.Html);
    }

    [Fact]
    public void CommentOnANonNumericArticleIsRefused()
    {
        var v = site.NewBrowser();
        Assert.Equal("你的评论没有成功，请稍候再试。", v.Get("Component/comment.ashx?act=addcomment&id=x1&content=hello"));
    }

    [Fact]
    public void LabelCodeGivesControlAndTemplateLabelsWithTheirPreviews()
    {
        string cls = site.AddClass(Name()), commended = Name(), plain = Name(), specialId = AddSpecial(Name());
        site.AddArticle(commended, new() { ["ddlClassID"] = cls, ["cbCommend"] = "on", ["ddlSpecial"] = specialId });
        site.AddArticle(plain, new() { ["ddlClassID"] = cls, ["ddlSpecial"] = specialId });

        var v = site.NewBrowser();
        v.Get("ArticleLabelMemo.aspx");
        var choice = new Dictionary<string, string> { ["ddlSite1"] = "1", ["ddlClassID"] = cls, ["ddlSpecial"] = specialId, ["ddlCount"] = "5", ["ddlOrders"] = "hot", ["cbCommend"] = "on" };
        v.Submit(choice, "btLabel");
        Assert.Contains($"SiteID=1  ClassID={cls} SpecialID={specialId} DisplayItemCount=5 Flash=0 IsTop=0 Commend=1 Head=0 Orders=\"hot\">", v.Fields()["txtContents"]);
        v.Submit(choice, "btpriview");
        Assert.Equal(new[] { commended }, Linked(v.Html));

        v.Submit(choice, "btstaticlabel");
        Assert.StartsWith($"{{sm:loop channelid=\"article\"  SiteID=1 ClassID={cls} SpecialID={specialId} Count=5 Commend=1 Orders=hot}}", v.Fields()["txtContents0"]);
        v.Submit(choice, "btstaticpriview");
        var preview = v.Html[v.Html.IndexOf("</textarea>", v.Html.IndexOf("txtContents0"))..];
        Assert.Contains($"<a title=\"{commended}\" href=\"/showarticle.aspx?id=", preview);
        Assert.DoesNotContain(plain, preview);
    }
}
