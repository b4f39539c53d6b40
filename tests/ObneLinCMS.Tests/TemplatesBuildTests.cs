using System.Globalization;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;
using static ObneLinCMS.Tests.Site;

namespace ObneLinCMS.Tests;

/// <summary>Admin templates, file manager, static home/list/article pages and system pages.</summary>
[Collection("site")]
public class TemplatesBuildTests(Site site)
{
    const string Nav = "<a href=\"{sm.installpath}/index.html\">首页</a> > {ParentPath}";

    /// <summary>The settings of the classes these tests add below class 1 (新闻): content pages {ID}.html, both navigations.</summary>
    static readonly Dictionary<string, string> Column = new() { ["ddlContentPageFormat"] = "{ID}.html", ["txtListNavigation"] = Nav, ["txtContentNavigation"] = Nav };

    /// <summary>The first href on the current page that matches pattern, HTML-decoded.</summary>
    static string Link(Browser b, string pattern) =>
        WebUtility.HtmlDecode(Regex.Match(b.Html, @"href=""(" + pattern + @")""").Groups[1].Value);

    static void OpenTemplateFolder(Browser b)
    {
        b.Get("Admin/Template_List.aspx");
        b.Get("./" + Link(b, @"Template_List\.aspx\?path=[^""]*templates"));
    }

    [Fact]
    public void TemplateIsCreatedOpenedAndSavedInItsEncoding()
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        var gb2312 = Encoding.GetEncoding("gb2312");
        var b = site.Admin;
        string name = Name().ToLower() + ".html", file = Path.Combine(site.Root, "it", "templates", name);
        OpenTemplateFolder(b);
        b.Get("./" + Link(b, @"Template_Edit\.aspx\?objfolder=[^""]*"));
        Assert.Equal(Path.Combine(site.Root, "it", "templates", "new.html"), b.Fields()["txtFilePath"]);
        b.Submit(new() { ["txtFilePath"] = file, ["txtFileContent"] = "<p>模板 {sm.SiteName}</p>", ["ddlEncode"] = "gb2312" }, "btnSave");
        Assert.Contains("alert(\"保存成功\")", b.Html);
        Assert.Equal(gb2312.GetBytes("<p>模板 {sm.SiteName}</p>"), File.ReadAllBytes(file));

        OpenTemplateFolder(b);
        Assert.Equal(Directory.GetFiles(Path.GetDirectoryName(file), "*.html").Length, Regex.Matches(b.Html, @"Template_Edit\.aspx\?objfile=").Count);
        b.Get("./" + Link(b, @"Template_Edit\.aspx\?objfile=[^""]*" + name));
        Assert.Equal(("<p>模板 {sm.SiteName}</p>", "gb2312"), (b.Fields()["txtFileContent"], b.Fields()["ddlEncode"]));
        b.Submit(new() { ["txtFileContent"] = "<p>改过的模板</p>" }, "btnSave");
        Assert.Contains("alert(\"保存成功\")", b.Html);
        Assert.Equal(gb2312.GetBytes("<p>改过的模板</p>"), File.ReadAllBytes(file));
    }

    [Fact]
    public void NewTemplateOverAnExistingFileIsRefused()
    {
        var b = site.Admin;
        string index = Path.Combine(site.Root, "it", "templates", "index.html");
        byte[] before = File.ReadAllBytes(index);
        OpenTemplateFolder(b);
        b.Get("./" + Link(b, @"Template_Edit\.aspx\?objfolder=[^""]*"));
        b.Submit(new() { ["txtFilePath"] = index, ["txtFileContent"] = "x" }, "btnSave");
        Assert.Contains("alert(\"新建的文件名称目录下已存在\")", b.Html);
        Assert.Equal(before, File.ReadAllBytes(index));
    }

    [Fact]
    public void FilesOutsideTheTemplateFolderAreNeitherShownNorWritten()
    {
        var b = site.Admin;
        b.Get("Admin/Template_Edit.aspx?objfile=" + Uri.EscapeDataString(Path.Combine(site.Root, "Web.config")));
        Assert.Contains("alert(\"没有找到文件\")", b.Html);
        Assert.DoesNotContain("SQLConnString", b.Html);

        string name = Name().ToLower();
        OpenTemplateFolder(b);
        b.Get("./" + Link(b, @"Template_Edit\.aspx\?objfolder=[^""]*"));
        foreach (string file in new[] { Path.Combine(site.Root, name + ".html"), Path.Combine(site.Root, "it", "templates", name + ".aspx") })
        {
            b.Submit(new() { ["txtFilePath"] = file, ["txtFileContent"] = "x" }, "btnSave");
            Assert.Contains("alert(\"无权限访问该目录\")", b.Html);
            Assert.False(File.Exists(file));
        }
    }

    [Fact]
    public void TemplateListStaysInTheSiteFolder()
    {
        var b = site.Admin;
        b.Get("Admin/Template_List.aspx?path=" + Uri.EscapeDataString(Path.Combine(site.Root, "Admin")));
        Assert.Contains(">templates</a>", b.Html);
        Assert.DoesNotContain("SystemInfo", b.Html);
    }

    [Fact]
    public void FileManagerBrowsesFoldersWithSizesAndDates()
    {
        var b = site.Admin;
        b.Get("Admin/FileManager.aspx");
        var index = new FileInfo(Path.Combine(site.Root, "Admin", "Index.aspx"));
        Assert.Matches(@"<td>Index\.aspx</td>\s*<td>\.aspx</td>\s*<td>" + (index.Length / 1024.0).ToString("0.00", CultureInfo.InvariantCulture)
            + @" KB</td>\s*<td>" + index.LastWriteTime.ToString("yyyy-MM-dd HH:mm:ss") + "</td>", b.Html);
        b.Get("./" + Link(b, @"FileManager\.aspx\?path=[^""]*(?=""><img[^>]*返回上级)"));
        b.Get("./" + Link(b, @"FileManager\.aspx\?path=[^""]*%2fit"));
        Assert.Contains(">templates</a>", b.Html);
        Assert.Contains(">upload</a>", b.Html);
    }

    [Fact]
    public void HomePageIsBuiltWithSiteValuesArticlesColumnsAndLinks()
    {
        var b = site.Admin;
        string title = Name(), link = Name(), column = Name(), later = Name();
        site.AddArticle(title, new() { ["ddlClassID"] = "1" });
        b.Get("Admin/FriendLink_Add.aspx");
        b.Submit(new() { ["txtTitle"] = link, ["txtUrl"] = $"http://{link}.example/", ["txtOrderID"] = "0" }, "Button1");
        string columnId = site.AddClass(column, "1", Column);

        b.Get("Admin/BuildHtml.aspx");
        b.Submit(null, "Button1");
        Assert.Contains("首页生成成功！", b.Alerts());
        var home = site.NewBrowser();
        home.Get("index.html");
        Assert.Contains("<title>ObneLin CMS</title>", home.Html);
        Assert.Contains("<meta name=\"keywords\" content=\"ObneLin,CMS\" />", home.Html);
        Assert.Contains($">{title}</a>", home.Html);
        Assert.Contains($"<a href=\"/list.aspx?classid={columnId}\">{column}</a>", home.Html);
        Assert.Contains($"<a href=\"http://{link}.example/\">{link}</a>", home.Html);

        site.AddArticle(later, new() { ["ddlClassID"] = "1" });
        b.Get("Admin/BuildIndex.aspx");
        b.Submit(null, "Button1");
        Assert.Contains($">{later}</a>", home.Get("index.html"));
    }

    [Fact]
    public void ListAndArticlePagesAreBuiltWithPagingNavigationAndNeighbours()
    {
        var b = site.Admin;
        string column = Name(), dir = column.ToLower(), prefix = Name();
        string columnId = site.AddClass(column, "1", Column);
        for (int i = 0; i <= 10; i++) site.AddArticle(prefix + i.ToString("00"), new() { ["ddlClassID"] = columnId, ["content5"] = "<p>body " + prefix + i.ToString("00") + "</p>" });

        b.Get("Admin/BuildHtml.aspx");
        b.Submit(null, "btbuildDate");
        Assert.Contains("内容页生成成功！", b.Alerts());
        b.Submit(null, "btAll");
        Assert.Contains("栏目页全部生成成功！", b.Alerts());
        b.Submit(new() { ["lbClassID"] = "1" }, "btArticle");
        Assert.Contains("栏目页生成成功！", b.Alerts());
        b.Submit(new() { ["ddlmonth"] = "2", ["ddlday"] = "31" }, "btbuildDate");
        Assert.Contains(b.Alerts(), a => a.StartsWith("内容页生成失败"));

        var page = site.NewBrowser();
        page.Get($"it/Article/{dir}/list-{columnId}-1.html");
        string nav = $"<a href='/it/Article/news/list-1-1.html' title='新闻'>新闻</a>><a href='/it/Article/{dir}/list-{columnId}-1.html' title='{column}'>{column}</a>>";
        Assert.Contains(nav, page.Html);
        Assert.Contains("共 11 篇, 第 1/2 页", page.Html);
        var items = Regex.Matches(page.Html, @"<li><a href=""([^""]*)"">([^<]*)</a>").Select(m => (url: m.Groups[1].Value, title: m.Groups[2].Value)).ToList();
        Assert.Equal(10, items.Count);
        page.Get(Link(page, $"/it/Article/{dir}/list-{columnId}-2.html"));
        Assert.Contains("第 2/2 页", page.Html);
        items.AddRange(Regex.Matches(page.Html, @"<li><a href=""([^""]*)"">([^<]*)</a>").Select(m => (m.Groups[1].Value, m.Groups[2].Value)));
        Assert.Equal(Enumerable.Range(0, 11).Select(i => prefix + i.ToString("00")), items.Select(i => i.title).Order());

        var last = items.Single(i => i.title == prefix + "10");
        Assert.Matches($@"^/it/Article/{dir}/\d+\.html$", last.url);
        page.Get(last.url);
        Assert.Contains(nav, page.Html);
        Assert.Contains($"<h3 style=\"color:\">{prefix}10</h3>", page.Html);
        Assert.Contains($"<div><p>body {prefix}10</p></div>", page.Html);
        Assert.Contains("下一篇: 暂时没有了", page.Html);
        page.Get(Regex.Match(page.Html, $@"上一篇: <a href=([^>]*)>{prefix}09</a>").Groups[1].Value);
        Assert.Contains($"<h3 style=\"color:\">{prefix}09</h3>", page.Html);
        Assert.Contains($"下一篇: <a href={last.url}>{prefix}10</a>", page.Html);

        b.Get("Admin/Article_List.aspx");
        b.Submit(new() { ["txtKeyWord"] = prefix + "10" }, "btnQuery");
        Assert.Contains("<td>" + last.url.TrimStart('/') + "</td>", b.Html);
    }

    [Fact]
    public void ClassListBuildNeedsAClassAndTakesTheFirstOne()
    {
        var b = site.Admin;
        string title = Name();
        site.AddArticle(title, new() { ["ddlClassID"] = "1" });
        b.Get("Admin/SysCache.aspx");
        b.Submit(new() { ["lbClassID"] = null }, "btSel");
        Assert.Contains("请选择一个栏目！", b.Alerts());
        Assert.Matches(@"<select[^>]*name=""lbClassID""[^>]*>\s*<option value=""1"">新闻</option>", b.Html);
        b.Submit(new() { ["lbClassID"] = "1" }, "btSel");
        Assert.Contains("栏目页生成成功！", b.Alerts());
        string list = site.NewBrowser().Get("it/Article/news/list-1-1.html");
        Assert.Contains($">{title}</a>", list);
        var numbers = Regex.Matches(list, @"list-1-\d+\.html"">(\d+)</a>").Select(m => m.Groups[1].Value).ToList();
        Assert.Equal(numbers.Distinct(), numbers);
        Assert.NotEmpty(numbers);
    }

    [Fact]
    public void ServerProbeAndFileSpaceShowTheServerAndTheSpaceUsed()
    {
        var b = site.Admin;
        b.Get("Admin/SystemInfo/ServerProbe.aspx");
        Assert.Contains($"<span id=\"serverport\">{new Uri(site.BaseUrl).Port}</span>", b.Html);
        Assert.Contains("<span id=\"LbdwMemoryLoad\">系统拒绝提供。</span>", b.Html);
        Assert.Contains("<span id=\"serverfso\">不支持</span>", b.Html);

        b.Get("Admin/SystemInfo/FileSpace.aspx");
        long admin = new DirectoryInfo(Path.Combine(site.Root, "Admin")).GetFiles("*", SearchOption.AllDirectories).Sum(f => f.Length);
        Assert.Contains($"<td>Admin</td><td>{Math.Round(admin / 1024.0, 2).ToString(CultureInfo.InvariantCulture)} KB</td>", b.Html);
        Assert.Contains("<td>总计</td>", b.Html);
    }

    [Fact]
    public void DbReplacesTextInTheChosenTableAndColumn()
    {
        var b = site.Admin;
        string title = Name();
        site.AddArticle(title, new() { ["ddlClassID"] = "1" });
        b.Get("Admin/db.aspx");
        b.Submit(new() { ["ddlTable"] = "t_article", ["__EVENTTARGET"] = "ddlTable" });
        b.Submit(new() { ["ddlField"] = "Title", ["txtbefore"] = title, ["txtafter"] = title + "R" }, "btok");
        Assert.Contains("脚本执行成功！", b.Alerts());
        b.Get("Admin/Article_List.aspx");
        b.Submit(new() { ["txtKeyWord"] = title }, "btnQuery");
        Assert.Contains($">{title}R</span>", b.Html);

        b.Get("Admin/db.aspx");
        b.Submit(new() { ["ddlTable"] = "t_article", ["__EVENTTARGET"] = "ddlTable" });
        b.Submit(new() { ["txtbefore"] = title, ["txtafter"] = "x" }, "btok");
        Assert.StartsWith("脚本执行失败！", Assert.Single(b.Alerts()));
    }
}
