using System.Net;
using System.Text.RegularExpressions;

namespace ObneLinCMS.Tests;

/// <summary>
/// A small browser: keeps cookies, follows redirects, reads the page's form and posts it back
/// with __VIEWSTATE/__EVENTVALIDATION as WebForms expects.
/// </summary>
public class Browser
{
    readonly HttpClient http;
    public Uri Url { get; private set; }
    public string Html { get; private set; } = "";
    public HttpStatusCode Status { get; private set; }

    public Browser(string baseUrl)
    {
        http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = true })
        { BaseAddress = new Uri(baseUrl), Timeout = TimeSpan.FromSeconds(180) };
    }

    /// <summary>A path starting with "." is relative to the current page, any other to the site root.</summary>
    Uri Resolve(string path) => new Uri(path.StartsWith('.') && Url != null ? Url : http.BaseAddress, path);

    public string Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, Resolve(path)));

    public byte[] GetBytes(string path) => http.GetByteArrayAsync(Resolve(path)).Result;

    string Send(HttpRequestMessage request)
    {
        var response = http.SendAsync(request).Result;
        Status = response.StatusCode;
        Url = response.RequestMessage.RequestUri;
        Html = response.Content.ReadAsStringAsync().Result;
        return Html;
    }

    /// <summary>The fields the current page's form would post, as a browser sends them.</summary>
    public Dictionary<string, string> Fields()
    {
        var fields = new Dictionary<string, string>();
        string form = Regex.Match(Html, @"<form[\s\S]*?</form>", RegexOptions.IgnoreCase).Value;
        foreach (Match m in Regex.Matches(form, @"<input\b[^>]*>", RegexOptions.IgnoreCase))
        {
            string name = Attr(m.Value, "name"), type = (Attr(m.Value, "type") ?? "text").ToLower();
            if (name == null || type is "submit" or "image" or "button" or "file" or "reset") continue;
            if (type is "checkbox" or "radio" && !Regex.IsMatch(m.Value, @"\schecked\b", RegexOptions.IgnoreCase)) continue;
            fields[name] = WebUtility.HtmlDecode(Attr(m.Value, "value") ?? (type is "checkbox" or "radio" ? "on" : ""));
        }
        foreach (Match m in Regex.Matches(form, @"<select\b([^>]*)>([\s\S]*?)</select>", RegexOptions.IgnoreCase))
        {
            string name = Attr(m.Groups[1].Value, "name");
            var options = Regex.Matches(m.Groups[2].Value, @"<option\b([^>]*)>([^<]*)", RegexOptions.IgnoreCase);
            if (name == null || options.Count == 0) continue;
            var chosen = options.FirstOrDefault(o => Regex.IsMatch(o.Groups[1].Value, @"\bselected\b", RegexOptions.IgnoreCase)) ?? options[0];
            fields[name] = WebUtility.HtmlDecode(Attr(chosen.Groups[1].Value, "value") ?? chosen.Groups[2].Value);
        }
        foreach (Match m in Regex.Matches(form, @"<textarea\b([^>]*)>([\s\S]*?)</textarea>", RegexOptions.IgnoreCase))
        {
            string name = Attr(m.Groups[1].Value, "name");
            if (name != null) fields[name] = WebUtility.HtmlDecode(m.Groups[2].Value.TrimStart('\r', '\n'));
        }
        return fields;
    }

    /// <summary>
    /// Posts the current page's form. A field set to null is left out; `button` is the name of the
    /// submit button pressed (its value is taken from the page); files are (field, file name, bytes).
    /// </summary>
    public string Submit(Dictionary<string, string> set = null, string button = null, params (string field, string name, byte[] data)[] files)
    {
        var fields = Fields();
        string form = Regex.Match(Html, @"<form\b[^>]*>", RegexOptions.IgnoreCase).Value;
        if (button != null)
        {
            var b = Regex.Match(Html, @"<input\b[^>]*\bname=""" + Regex.Escape(button) + @"""[^>]*>", RegexOptions.IgnoreCase);
            if (b.Success && (Attr(b.Value, "type") ?? "").ToLower() == "image") { fields[button + ".x"] = "5"; fields[button + ".y"] = "5"; }
            else fields[button] = b.Success ? WebUtility.HtmlDecode(Attr(b.Value, "value") ?? "") : "";
        }
        foreach (var kv in set ?? new())
            if (kv.Value == null) fields.Remove(kv.Key); else fields[kv.Key] = kv.Value;
        var action = new Uri(Url, WebUtility.HtmlDecode(Attr(form, "action") ?? Url.ToString()));
        HttpContent content;
        if (files.Length == 0) content = new FormUrlEncodedContent(fields);
        else
        {
            var multi = new MultipartFormDataContent();
            foreach (var kv in fields) multi.Add(new StringContent(kv.Value), kv.Key);
            foreach (var f in files) multi.Add(new ByteArrayContent(f.data), f.field, f.name);
            content = multi;
        }
        return Send(new HttpRequestMessage(HttpMethod.Post, action) { Content = content });
    }

    /// <summary>Raises a postback event (a LinkButton or the like) through __EVENTTARGET.</summary>
    public string PostBackEvent(string target, string argument = "", Dictionary<string, string> set = null)
    {
        var all = new Dictionary<string, string>(set ?? new()) { ["__EVENTTARGET"] = target, ["__EVENTARGUMENT"] = argument };
        return Submit(all);
    }

    /// <summary>
    /// Signs in on a login page the way a person does: reads the check code from its image and
    /// posts the form. Tries again when the code was misread.
    /// </summary>
    public string SignIn(string loginPage, string user, string password, string userField = "txtUserName", string passwordField = "txtPassWord", string button = "btnLogin")
    {
        for (int attempt = 0; ; attempt++)
        {
            Get(loginPage);
            var image = Regex.Match(Html, @"<img src=""([^""]*CheckCode\.aspx)""").Groups[1].Value;
            string code = Site.Ocr(GetBytes(image), "--psm 7 digits").Replace(" ", "");
            Submit(new() { [userField] = user, [passwordField] = password, ["code"] = code }, button);
            if (!Alerts().Any(a => a.Contains("验证码")) || attempt == 2) return Html;
        }
    }

    /// <summary>The texts of the alert() calls the page's scripts make.</summary>
    public List<string> Alerts() =>
        Regex.Matches(Html, @"alert\('((?:[^'\\]|\\.)*)'\)").Select(m => Regex.Unescape(m.Groups[1].Value)).ToList();

    static string Attr(string tag, string name)
    {
        var m = Regex.Match(tag, @"\s" + name + @"\s*=\s*(""([^""]*)""|'([^']*)')", RegexOptions.IgnoreCase);
        return m.Success ? (m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value) : null;
    }
}
