/*
 * Drives the administrator, role, password and site pages through the shared Site, checking
 * results in the admin lists, by signing in as the new users, or in the database. AdminRow and
 * SiteRow find a row by name in list HTML and return null when it is missing, so tests can assert
 * deletions. AddAdmin and AddSite create rows through the signed-in Admin browser and return ids
 * read back from the lists; DeleteSites ticks rows' checkboxes and posts the delete. Each test
 * uses fresh names from Site.Name, and site tests delete the sites they add, since every test
 * shares one database.
 */
using System.Text.RegularExpressions;
using Xunit;
using static ObneLinCMS.Tests.Site;

namespace ObneLinCMS.Tests;

[Collection("site")]
public class UsersSitesTests(Site site)
{
    /// <summary>The administrators list row of a user name: (id, row html), or null when not listed.</summary>
    static (string id, string row)? AdminRow(string html, string name)
    {
        // The lazy [\s\S]*? stops at the first </tr>, so the match covers one row; the first cell
        // is the id.
        var m = Regex.Match(html, @"<tr><td>(\d+)</td><td>" + name + @"</td>[\s\S]*?</tr>");
        return m.Success ? (m.Groups[1].Value, m.Value) : null;
    }

    /// <summary>The site list row of a site name: (id, checkbox field name), or null when not listed.</summary>
    static (string id, string box)? SiteRow(string html, string name)
    {
        // The checkbox name ends in WillBeDeleted and the hidden field after it holds the site id;
        // the name cell comes after the next number cell.
        var m = Regex.Match(html, @"name=""([^""]*WillBeDeleted)"" /><input type=""hidden""[^>]*value=""(\d+)"" /></td>\s*<td>\d+</td><td>[^<]*" + name + "</td>");
        return m.Success ? (m.Groups[2].Value, m.Groups[1].Value) : null;
    }

    string AddAdmin(string name, string password, string siteId = "1", string trueName = "测试管理员")
    {
        var admin = site.Admin;
        admin.Get("Admin/User/UserAdd.aspx");
        // Role 2 and the given site are posted; the password is entered twice.
        admin.Submit(new() { ["txtUserName"] = name, ["txtPassword"] = password, ["txtPassword1"] = password,
            ["txtTrueName"] = trueName, ["ddlSite1"] = siteId, ["ddlRoles"] = "2" }, "btnAdd");
        // The page after saving lists the administrators, so the id is read from it; null when the
        // name is not there.
        return AdminRow(admin.Html, name)?.id;
    }

    string AddSite(string name, string dir, string parentId, Dictionary<string, string> more = null, params (string, string, byte[])[] files)
    {
        var admin = site.Admin;
        admin.Get("Admin/WebSite_Add.aspx");
        var set = new Dictionary<string, string> { ["ddlSite1"] = parentId, ["txtSiteName"] = name, ["txtSiteDir"] = dir,
            ["txtSiteKeyword"] = name + ",kw", ["txtWidth"] = "100", ["txtHeight"] = "30", ["txtInfo"] = "Mark", ["txtFontSize"] = "12",
            ["txtFontColor"] = "#000000" };
        // Entries in more replace the defaults or add fields such as the watermark settings.
        foreach (var kv in more ?? new()) set[kv.Key] = kv.Value;
        // files are uploads given as (field, file name, bytes).
        admin.Submit(set, "btSave", files);
        Assert.Contains("站点信息设置成功", admin.Alerts());
        admin.Get("Admin/WebSite.aspx");
        // Reads the id from the site list; null when the name is not listed.
        return SiteRow(admin.Html, name)?.id;
    }

    void DeleteSites(params string[] names)
    {
        var admin = site.Admin;
        admin.Get("Admin/WebSite.aspx");
        // Operation 1 deletes the ticked sites.
        var set = new Dictionary<string, string> { ["ddloperation"] = "1" };
        // A name missing from the list makes Value throw, failing the test.
        foreach (var n in names) set[SiteRow(admin.Html, n).Value.box] = "on";
        admin.Submit(set, "btOK");
    }

    [Fact]
    public void AdministratorIsAddedSignsInIsEditedAndDeleted()
    {
        string name = Name();
        string id = AddAdmin(name, "pw-" + name);
        Assert.NotNull(id);
        var user = site.NewBrowser();
        user.SignIn("Admin/Login.aspx", name, "pw-" + name);
        Assert.EndsWith("/Admin/Index.aspx", user.Url.AbsolutePath);

        var admin = site.Admin;
        admin.Get("Admin/User/UserModify.aspx?id=" + id);
        admin.Submit(new() { ["txtTrueName"] = "改过的名字", ["ddlRoles"] = "3" }, "btnAdd");
        // The row's cells are true name, role and site: here 改过的名字, role 3, site 1.
        Assert.Matches(@"<td>改过的名字</td><td>3</td>\s*<td>1</td>", AdminRow(admin.Html, name).Value.row);

        // The delete button's generated field name is taken from that row.
        string del = Regex.Match(AdminRow(admin.Html, name).Value.row, @"name=""([^""]*BtnDel)""").Groups[1].Value;
        admin.Submit(null, del);
        Assert.Null(AdminRow(admin.Html, name));
        admin.Get("Admin/User/UserAdmin.aspx");
        // Reloading the list shows the row is gone from the stored data, not only from the page
        // after the delete.
        Assert.Null(AdminRow(admin.Html, name));
    }

    [Fact]
    public void AnAdministratorCannotEditTheSuperAdministrator()
    {
        string name = Name();
        AddAdmin(name, "pw");
        var user = site.NewBrowser();
        user.SignIn("Admin/Login.aspx", name, "pw");
        // Signed in as a role-2 administrator, opening id 1 must show an empty user name, and the
        // posts that follow must change nothing.
        user.Get("Admin/User/UserModify.aspx?id=1");
        Assert.Equal("", user.Fields()["txtUserName"]);
        user.Submit(new() { ["txtTrueName"] = "改过的名字", ["ddlRoles"] = "3" }, "btnAdd");
        user.Get("Admin/User/userupdate.aspx?userid=1");
        Assert.DoesNotContain(">admin<", user.Html);
        user.Submit(new() { ["ddlRoles"] = "3" }, "btnAdd");
        // SQLite's || joins role id and true name; they must still be 1 and 管理员.
        Assert.Equal("1|管理员", site.Scalar("select roleid || '|' || truename from t_admin where id = 1"));
    }

    [Fact]
    public void DuplicateUserNameIsRefused()
    {
        string name = Name();
        AddAdmin(name, "a");
        var admin = site.Admin;
        admin.Get("Admin/User/UserAdd.aspx");
        // No site is posted this time; the repeated name alone must be refused.
        admin.Submit(new() { ["txtUserName"] = name, ["txtPassword"] = "b", ["txtPassword1"] = "b", ["txtTrueName"] = "x", ["ddlRoles"] = "2" }, "btnAdd");
        Assert.Contains("该用户名已存在！", admin.Alerts());
        admin.Get("Admin/User/UserAdmin.aspx");
        // Exactly one cell with the name means no second row was stored.
        Assert.Single(Regex.Matches(admin.Html, "<td>" + name + "</td>"));
    }

    [Fact]
    public void RoleChangeOnUserupdateKeepsNameAndSite()
    {
        string name = Name();
        string id = AddAdmin(name, "a", "1", "原名");
        var admin = site.Admin;
        admin.Get("Admin/User/userupdate.aspx?userid=" + id);
        // Only the role is posted; the name 原名 and site 1 must stay.
        admin.Submit(new() { ["ddlRoles"] = "3" }, "btnAdd");
        Assert.Matches(@"<td>原名</td><td>3</td>\s*<td>1</td>", AdminRow(admin.Html, name).Value.row);
    }

    [Fact]
    public void EditingAnAdministratorKeepsItsSite()
    {
        string siteName = Name(), name = Name();
        string siteId = AddSite(siteName, siteName, "1");
        string id = AddAdmin(name, "a", siteId);
        var admin = site.Admin;
        admin.Get("Admin/User/UserModify.aspx?id=" + id);
        admin.Submit(new() { ["txtTrueName"] = "新名" }, "btnAdd");
        // Only the true name is posted; role 2 and the added site must remain.
        Assert.Matches(@"<td>新名</td><td>2</td>\s*<td>" + siteId + "</td>", AdminRow(admin.Html, name).Value.row);
        // The site added here is removed from the shared database.
        DeleteSites(siteName);
    }

    [Fact]
    public void OwnPasswordIsChanged()
    {
        string name = Name();
        AddAdmin(name, "old-pw");
        var user = site.NewBrowser();
        user.SignIn("Admin/Login.aspx", name, "old-pw");
        user.Get("Admin/User/userPass.aspx");
        Assert.Contains(">" + name + "</span>", user.Html);
        user.Submit(new() { ["txtPassword"] = "new-pw", ["txtPassword1"] = "new-pw" }, "btnUpdate");
        Assert.Contains("用户信息更新成功！", user.Html);

        var old = site.NewBrowser();
        old.SignIn("Admin/Login.aspx", name, "old-pw");
        // Signing in with the old password must now fail with the error alert.
        Assert.Contains("你的用户名或者密码不对，请检查！", old.Alerts());
        var again = site.NewBrowser();
        again.SignIn("Admin/Login.aspx", name, "new-pw");
        Assert.EndsWith("/Admin/Index.aspx", again.Url.AbsolutePath);
    }

    [Fact]
    public void EmptyNewPasswordIsRefused()
    {
        string name = Name();
        AddAdmin(name, "pw");
        var user = site.NewBrowser();
        user.SignIn("Admin/Login.aspx", name, "pw");
        user.Get("Admin/User/userPass.aspx");
        // Both fields empty must be refused, and the old password must keep working.
        user.Submit(new() { ["txtPassword"] = "", ["txtPassword1"] = "" }, "btnUpdate");
        Assert.Contains("请输入新密码", user.Html);
        Assert.DoesNotContain("用户信息更新成功！", user.Html);
        var again = site.NewBrowser();
        again.SignIn("Admin/Login.aspx", name, "pw");
        Assert.EndsWith("/Admin/Index.aspx", again.Url.AbsolutePath);
    }

    [Fact]
    public void RoleIsAddedEditedAndDeleted()
    {
        string name = Name(), renamed = Name();
        var admin = site.Admin;
        admin.Get("Admin/User/RoleAdmin.aspx");
        admin.Submit(new() { ["TextBox1"] = name }, "BtnAdd");
        // The new role's id is read from its row; an empty string means the add failed.
        string id = Regex.Match(admin.Html, @"<td>(\d+)</td><td>" + name + "</td>").Groups[1].Value;
        Assert.NotEqual("", id);

        admin.Get("Admin/User/ModifyRole.aspx?RoleID=" + id);
        Assert.Contains("当前角色： " + name, admin.Html);
        // The edit page lists permissions such as 文章管理.
        Assert.Contains("文章管理", admin.Html);
        admin.Submit(new() { ["TxtNewname"] = renamed }, "Button1");
        Assert.Contains("当前角色： " + renamed, admin.Html);
        admin.Get("Admin/User/RoleAdmin.aspx");
        Assert.Contains("<td>" + id + "</td><td>" + renamed + "</td>", admin.Html);

        admin.Get("Admin/User/ModifyRole.aspx?RoleID=" + id);
        admin.Submit(null, "RemoveRoleButton");
        // Removing the role returns to RoleAdmin, where the renamed role no longer appears.
        Assert.EndsWith("/Admin/User/RoleAdmin.aspx", admin.Url.AbsolutePath);
        Assert.DoesNotContain(renamed, admin.Html);
    }

    [Fact]
    public void SiteAndChildSiteAreAddedEditedListedAndDeleted()
    {
        string parent = Name(), child = Name(), logo = Name() + ".gif";
        // GIF bytes uploaded as the child site's logo.
        byte[] gif = Convert.FromBase64String("R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAIBRAA7");
        string parentId = AddSite(parent, parent, "0");
        // The child is added under the parent with rblwater 1, ddlplace 5, font Verdana and a logo
        // upload.
        string childId = AddSite(child, child, parentId, new() { ["rblwater"] = "1", ["ddlplace"] = "5", ["ddlFontName"] = "Verdana" },
            ("FileUpload1", logo, gif));
        // Adding a site creates its folder under the site root.
        Assert.True(Directory.Exists(Path.Combine(site.Root, child)));
        var admin = site.Admin;
        // AddSite leaves the admin browser on the site list, where the child follows its parent
        // with a |-- prefix.
        Assert.True(admin.Html.IndexOf("<td>" + parent + "</td>") < admin.Html.IndexOf("|--" + child + "</td>"));
        admin.Submit(new() { ["txtKeyWord"] = parent }, "btnQuery");
        Assert.Contains("<td>" + parent + "</td>", admin.Html);
        // Searching by the parent's name lists only the parent.
        Assert.DoesNotContain(child, admin.Html);

        admin.Get($"Admin/WebSite_Add.aspx?siteid={childId}&parentid={parentId}");
        var f = admin.Fields();
        // The edit form shows the saved values; HiddenField1 holds the logo path under
        // sites/it/images.
        Assert.Equal((child + ",kw", parentId, "1", "5", "Verdana", "sites/it/images/" + logo),
            (f["txtSiteKeyword"], f["ddlSite1"], f["rblwater"], f["ddlplace"], f["ddlFontName"], f["HiddenField1"]));
        Assert.Equal(gif, admin.GetBytes("sites/it/images/" + logo));
        // Only keyword and watermark are posted; the logo path must survive the save.
        admin.Submit(new() { ["txtSiteKeyword"] = "changed", ["rblwater"] = "0" }, "btSave");
        Assert.Contains("站点信息设置成功", admin.Alerts());
        admin.Get($"Admin/WebSite_Add.aspx?siteid={childId}&parentid={parentId}");
        f = admin.Fields();
        Assert.Equal(("changed", "0", "sites/it/images/" + logo), (f["txtSiteKeyword"], f["rblwater"], f["HiddenField1"]));

        DeleteSites(parent, child);
        // DeleteSites leaves the browser on the list after the delete, where neither row remains.
        Assert.Null(SiteRow(admin.Html, parent));
        Assert.Null(SiteRow(admin.Html, child));
    }

    [Fact]
    public void SiteWithAnExistingFolderIsRefused()
    {
        string first = Name(), second = Name();
        AddSite(first, first, "0");
        var admin = site.Admin;
        admin.Get("Admin/WebSite_Add.aspx");
        // The second site reuses the first one's folder name and must be refused.
        admin.Submit(new() { ["txtSiteName"] = second, ["txtSiteDir"] = first, ["txtWidth"] = "1", ["txtHeight"] = "1", ["txtFontSize"] = "12" }, "btSave");
        Assert.Contains("已经存在该目录，请重新输入！！！", admin.Alerts());
        admin.Get("Admin/WebSite.aspx");
        Assert.Null(SiteRow(admin.Html, second));
        DeleteSites(first);
    }
}
