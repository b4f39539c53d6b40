/*
 * Exercises administrator sign-in against the shared running site. A good sign-in lands on the
 * admin home, and logging out ends access. A wrong password or a wrong check code is refused. The
 * root login page signs in with its own field names. Each test makes its own browser, so its
 * cookies are kept apart from the shared admin browser in Site.
 */
using Xunit;

namespace ObneLinCMS.Tests;

[Collection("site")]
public class SignInTests(Site site)
{
    [Fact]
    public void AdminSignsInLandsOnTheAdminHomeAndSignsOut()
    {
        var browser = site.NewBrowser();
        browser.SignIn("Admin/Login.aspx", "admin", "admin");
        Assert.EndsWith("/Admin/Index.aspx", browser.Url.AbsolutePath);
        Assert.Contains(">admin</span>", browser.Html);

        // After logout, asking for the admin home must send the browser back to Login.aspx, which
        // shows the session no longer counts as signed in.
        browser.Get("Admin/logout.aspx");
        browser.Get("Admin/Index.aspx");
        Assert.EndsWith("/Admin/Login.aspx", browser.Url.AbsolutePath);
    }

    [Fact]
    public void WrongPasswordIsRefused()
    {
        var browser = site.NewBrowser();
        browser.SignIn("Admin/Login.aspx", "admin", "not-the-password");
        Assert.Contains("你的用户名或者密码不对，请检查！", browser.Alerts());
        browser.Get("Admin/Index.aspx");
        // The refusal alert alone is not enough: the admin home must still redirect to the login
        // page.
        Assert.EndsWith("/Admin/Login.aspx", browser.Url.AbsolutePath);
    }

    [Fact]
    public void WrongCheckCodeIsRefused()
    {
        var browser = site.NewBrowser();
        browser.Get("Admin/Login.aspx");
        // The check-code image is fetched before the form is posted with the code "x". The refusal
        // is then checked against a wrong code rather than against no code at all.
        browser.GetBytes("../CheckCode.aspx");
        browser.Submit(new() { ["txtUserName"] = "admin", ["txtPassWord"] = "admin", ["code"] = "x" }, "btnLogin");
        Assert.Contains("验证码不正确,请重新输入", browser.Alerts());
        browser.Get("Admin/Index.aspx");
        Assert.EndsWith("/Admin/Login.aspx", browser.Url.AbsolutePath);
    }

    [Fact]
    public void RootLoginPageSignsInAnAdministrator()
    {
        var browser = site.NewBrowser();
        // The root login page names its fields txtUsername and txtPass, so those names are passed
        // to SignIn explicitly.
        browser.SignIn("login.aspx", "admin", "admin", "txtUsername", "txtPass");
        Assert.EndsWith("/Admin/Index.aspx", browser.Url.AbsolutePath);
    }
}
