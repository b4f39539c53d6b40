/*
 * Runs the web site under test as a child process of start.sh and gives the tests helpers to drive
 * and inspect it. The constructor copies the site root to a temporary folder, picks two free
 * ports, starts the script and polls Text2Image.aspx until it answers; Dispose stops the script
 * and deletes the copy. The collection fixture at the end shares one instance, so every test class
 * in the "site" collection uses the same running site, the same database and the same lazily
 * signed-in Admin browser. AddArticle, AddClass and AddGoods drive admin pages through that
 * browser and read ids back from list HTML or, through Scalar, from the SQLite file. DarkShare and
 * Ocr inspect image bytes the site returns.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Xunit;

namespace ObneLinCMS.Tests;

/// <summary>
/// Starts the site the way start.sh does, on free ports, on a copy of the site root and a fresh database.
/// </summary>
public sealed class Site : IDisposable
{
    /// <summary>
    /// Resolved once, when the class is first used, by walking up from the test binaries.
    /// </summary>
    public static readonly string Repo = FindRepo();
    /// <summary>
    /// Temporary copy of the site's src folder; the database file is placed under its App_Data
    /// folder.
    /// </summary>
    public readonly string Root;
    public readonly string BaseUrl;
    readonly Process process;

    public Site()
    {
        // Eight hex digits of a new Guid give each run its own folder.
        Root = Path.Combine(Path.GetTempPath(), "obnelin-test-" + Guid.NewGuid().ToString("N")[..8]);
        // CopyDir leaves out every App_Data folder, so no data files from the repository are
        // carried into the copy.
        CopyDir(Path.Combine(Repo, "ObneLin.CMS.Web", "src"), Root);
        // Both ports are released again before start.sh binds them.
        int http = FreePort(), sql = FreePort();
        BaseUrl = $"http://127.0.0.1:{http}/";
        // start.sh gets, in order, the HTTP port, the SQL port, the site root and the database
        // path.
        var psi = new ProcessStartInfo(Path.Combine(Repo, "start.sh"), $"{http} {sql} {Root} {Path.Combine(Root, "App_Data", "test.db")}")
        { RedirectStandardOutput = true, RedirectStandardError = true };
        process = Process.Start(psi);
        // The handlers discard the lines; starting the asynchronous reads keeps both redirected
        // pipes drained so the script does not stall while writing to them.
        process.OutputDataReceived += (_, _) => { };
        process.ErrorDataReceived += (_, _) => { };
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(120) };
        // Polls up to 120 times, one second apart plus the time each request takes, before giving
        // up.
        for (int i = 0; i < 120; i++)
        {
            try
            {
                // Any status other than 200, or an exception such as a refused connection, counts
                // as not started yet.
                if (client.GetAsync(BaseUrl + "Text2Image.aspx?text=up").Result.StatusCode == HttpStatusCode.OK) return;
            }
            catch (Exception) { }
            Thread.Sleep(1000);
        }
        throw new Exception("the site did not start");
    }

    public Browser NewBrowser() => new Browser(BaseUrl);

    /// <summary>A unique name for the rows a test creates: all tests of a run share one database.</summary>
    public static string Name() => "T" + Guid.NewGuid().ToString("N")[..8];

    /// <summary>A 20x15 JPEG to upload.</summary>
    public static readonly byte[] Jpeg = Convert.FromBase64String(
        "/9j/4AAQSkZJRgABAQAAAQABAAD/2wBDAAgGBgcGBQgHBwcJCQgKDBQNDAsLDBkSEw8UHRofHh0aHBwgJC4nICIsIxwcKDcpLDAxNDQ0Hyc5PTgyPC4zNDL/2wBDAQkJCQwLDBgNDRgyIRwhMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjIyMjL/wAARCAAPABQDASIAAhEBAxEB/8QAHwAAAQUBAQEBAQEAAAAAAAAAAAECAwQFBgcICQoL/8QAtRAAAgEDAwIEAwUFBAQAAAF9AQIDAAQRBRIhMUEGE1FhByJxFDKBkaEII0KxwRVS0fAkM2JyggkKFhcYGRolJicoKSo0NTY3ODk6Q0RFRkdISUpTVFVWV1hZWmNkZWZnaGlqc3R1dnd4eXqDhIWGh4iJipKTlJWWl5iZmqKjpKWmp6ipqrKztLW2t7i5usLDxMXGx8jJytLT1NXW19jZ2uHi4+Tl5ufo6erx8vP09fb3+Pn6/8QAHwEAAwEBAQEBAQEBAQAAAAAAAAECAwQFBgcICQoL/8QAtREAAgECBAQDBAcFBAQAAQJ3AAECAxEEBSExBhJBUQdhcRMiMoEIFEKRobHBCSMzUvAVYnLRChYkNOEl8RcYGRomJygpKjU2Nzg5OkNERUZHSElKU1RVVldYWVpjZGVmZ2hpanN0dXZ3eHl6goOEhYaHiImKkpOUlZaXmJmaoqOkpaanqKmqsrO0tba3uLm6wsPExcbHyMnK0tPU1dbX2Nna4uPk5ebn6Onq8vP09fb3+Pn6/9oADAMBAAIRAxEAPwDV03TbS4sIpZYtztnJ3Edz71V1mzgtPI8iPbu3Z5JzjHrWel1cRoESeVVHQK5Apsk0s2PNld8dNzE4pYfLMdTx7xE67dO8ny3drO9la9tLr7jnq43DTwnsY0kp2Wtl0tfz1GUUUV9AeSf/2Q==");

    /// <summary>The page's HTML without the white space between tags.</summary>
    public static string Flat(string html) => Regex.Replace(html, @">\s+<", "><");

    /// <summary>Runs a query on the database of this run, as the stand-in keeps it (SQLite).</summary>
    public object Scalar(string sql, params (string name, object value)[] args)
    {
        // Pooling=False makes each call open and really close its own connection, so no handle to
        // the file is left open after the query.
        using var db = new SqliteConnection($"Data Source={Path.Combine(Root, "App_Data", "test.db")};Pooling=False");
        db.Open();
        var cmd = db.CreateCommand();
        cmd.CommandText = sql;
        // Parameter names are passed as written, prefix included, e.g. ("$n", name).
        foreach (var a in args) cmd.Parameters.AddWithValue(a.name, a.value);
        // Returns the first column of the first row, or null when no row matches.
        return cmd.ExecuteScalar();
    }

    /// <summary>
    /// Created on first use by the Admin getter and kept for the whole run.
    /// </summary>
    Browser admin;
    /// <summary>A browser signed in as the seeded administrator, shared by the admin tests.</summary>
    public Browser Admin
    {
        get
        {
            // The lock makes the create-and-sign-in happen at most once even if two callers arrive
            // together.
            lock (this)
            {
                if (admin == null)
                {
                    admin = NewBrowser();
                    admin.SignIn("Admin/Login.aspx", "admin", "admin");
                }
                return admin;
            }
        }
    }

    /// <summary>Adds an article on Airticle_Add as the admin (a picture first when asked) and returns its id from Article_List.</summary>
    public string AddArticle(string title, Dictionary<string, string> set = null, bool image = false)
    {
        var b = Admin;
        b.Get("Admin/Airticle_Add.aspx");
        // With image set, the picture is uploaded through btUpoad first, with the title posted
        // along, before the article is saved.
        if (image) b.Submit(new() { ["txtTitle"] = title }, "btUpoad", ("file1", "a.jpg", Jpeg));
        // Copying set leaves the caller's dictionary unchanged, and the title entry overrides any
        // txtTitle in it.
        b.Submit(new(set ?? new()) { ["txtTitle"] = title }, "Button1");
        // A successful save lands on Article_List; any other page fails the test here.
        Assert.EndsWith("/Admin/Article_List.aspx", b.Url.AbsolutePath);
        // Filtering the list by the title narrows it to the new row.
        b.Submit(new() { ["txtKeyWord"] = title }, "btnQuery");
        // The id is the number in the cell just before the cell whose span holds the title; no
        // match gives an empty string.
        return Regex.Match(b.Html, @"<td>(\d+)</td>\s*<td><span[^>]*>" + title + "<").Groups[1].Value;
    }

    /// <summary>Adds an article class of channel 1 on Class_Add, from the row of its parent, and returns its id from class_list.</summary>
    public string AddClass(string name, string parent = "0", Dictionary<string, string> set = null)
    {
        var b = Admin;
        // ParentID chooses the row the class is added under; 0 is the default.
        b.Get("Admin/Class_Add.aspx?ChannelID=1&ParentID=" + parent);
        // The class folder is the lower-cased name, e.g. "T1A2B3C4D" becomes "t1a2b3c4d".
        b.Submit(new(set ?? new()) { ["txtClassName"] = name, ["txtClassDir"] = name.ToLower() }, "Button1");
        b.Get("Admin/class_list.aspx?ChannelID=1");
        // Posting 1 in ddlChannel1 makes the list show channel 1's classes.
        b.Submit(new() { ["ddlChannel1"] = "1" });
        // The id is read from the span whose id starts with ClassID_, followed by the span holding
        // the class name.
        return Regex.Match(b.Html, @"ClassID_\d+"">(\d+)</span> \| <span[^>]*>[^<]*" + name + "<").Groups[1].Value;
    }

    /// <summary>Goods of the shop class 4 added on goods_add.aspx, with a picture unless told otherwise; returns its id.</summary>
    public string AddGoods(string name, string weight, string vipPrice, string brandId = "0", bool buyerPays = true, bool picture = true)
    {
        var b = Admin;
        b.Get("Admin/goods/goods_add.aspx");
        // Class 4 is chosen through a postback before the upload and the save, so both later posts
        // carry it.
        b.PostBackEvent("ddlgoodsclass", "", new() { ["ddlgoodsclass"] = "4" });
        // Passing null posts the form as the page now holds it, with only the file added.
        if (picture) b.Submit(null, "btUpoad", ("file1", "goods.jpg", Jpeg));
        // buyerPays picks rbbuy, otherwise rbsale; stock, normal price and the other fields get
        // fixed values.
        b.Submit(new()
        {
            ["txtGoodsName"] = name, ["ddlbrand"] = brandId, ["txtPlace"] = "北京", ["txtFormat"] = "500g", ["txtWeight"] = weight,
            ["txtKeywords"] = "kw" + name, ["txtGoods_number"] = "10", ["TextNormal"] = "30", ["txtVip"] = vipPrice, ["txtclear"] = "0",
            ["content5"] = "<p>好货</p>", ["assume"] = buyerPays ? "rbbuy" : "rbsale",
        }, "btnAdd");
        // The id comes from the database rather than a page, matched on the unique name; if no row
        // was saved, Scalar returns null and ToString throws.
        return Scalar("select GoodsId from t_goods where GoodsName = $n", ("$n", name)).ToString();
    }

    public void Dispose()
    {
        // start.sh stops its three servers on TERM
        try { Process.Start("kill", $"-TERM {process.Id}").WaitForExit(); if (!process.WaitForExit(15000)) process.Kill(true); } catch (Exception) { }
        // Deleting the copy removes the run's database with it.
        try { Directory.Delete(Root, true); } catch (Exception) { }
    }

    static string FindRepo()
    {
        // Starts at the folder that holds the test assembly.
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "start.sh"))) dir = dir.Parent;
        return dir.FullName;
    }

    static int FreePort()
    {
        // Port 0 lets the operating system pick an unused loopback port.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        // The listener is stopped at once so the site can bind the port; the number was reserved
        // only while it ran.
        l.Stop();
        return port;
    }

    static void CopyDir(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (var f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
        // Recurses into each subfolder except those named App_Data, at any depth.
        foreach (var d in Directory.GetDirectories(from))
            if (Path.GetFileName(d) != "App_Data") CopyDir(d, Path.Combine(to, Path.GetFileName(d)));
    }

    /// <summary>Share of the pixels of an 8-bit RGB/RGBA PNG that are dark (text on a light ground).</summary>
    public static double DarkShare(byte[] png)
    {
        // bpp starts at 4 and is set from IHDR: colour type 6 (RGBA) gives 4 bytes a pixel, any
        // other 3 (RGB).
        int width = 0, height = 0, bpp = 4;
        var idat = new MemoryStream();
        // Chunks start after the 8-byte PNG signature; each is a 4-byte big-endian length, a
        // 4-byte type, the data and a 4-byte CRC, hence the step of len + 12.
        for (int pos = 8; pos < png.Length;)
        {
            int len = System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(pos));
            string type = System.Text.Encoding.ASCII.GetString(png, pos + 4, 4);
            if (type == "IHDR")
            {
                // IHDR data starts at pos + 8 with width then height; the byte at pos + 17 is the
                // colour type.
                width = System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(pos + 8));
                height = System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(pos + 12));
                bpp = png[pos + 17] == 6 ? 4 : 3;
            }
            // Data of all IDAT chunks is joined, since the zlib stream may be split across several
            // chunks.
            if (type == "IDAT") idat.Write(png, pos + 8, len);
            pos += len + 12;
        }
        idat.Position = 0;
        var raw = new MemoryStream();
        // The joined data is one zlib stream; inflating it gives, for each row, a filter byte
        // followed by stride bytes.
        new System.IO.Compression.ZLibStream(idat, System.IO.Compression.CompressionMode.Decompress).CopyTo(raw);
        byte[] data = raw.ToArray();
        // For a 20-pixel RGB image, stride is 60, so each row takes 61 bytes.
        int stride = width * bpp, dark = 0;
        // The row above the first is taken as all zeros, as the PNG filters define.
        var prev = new byte[stride];
        for (int y = 0; y < height; y++)
        {
            // Row y starts at y * (stride + 1) + 1; with stride 60, row 2 starts at byte 123.
            var line = data.AsSpan(y * (stride + 1) + 1, stride).ToArray();
            byte filter = data[y * (stride + 1)];
            for (int i = 0; i < stride; i++)
            {
                // a is the byte one pixel to the left, b the one above, c the one above-left, each
                // 0 outside the image.
                int a = i >= bpp ? line[i - bpp] : 0, b = prev[i], c = i >= bpp ? prev[i - bpp] : 0;
                int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
                // Undoes the PNG filter: 1 Sub, 2 Up, 3 Average, 4 Paeth, any other value none;
                // the byte addition wraps modulo 256 as the format requires.
                line[i] += (byte)(filter switch { 1 => a, 2 => b, 3 => (a + b) / 2, 4 => pa <= pb && pa <= pc ? a : pb <= pc ? b : c, _ => 0 });
            }
            // A pixel counts as dark when its first (red) byte is below 128; the other channels
            // are not looked at.
            for (int x = 0; x < width; x++) if (line[x * bpp] < 128) dark++;
            // The decoded row becomes the row above for the next row's filters.
            prev = line;
        }
        // E.g. 30 dark pixels in a 20x15 image give 30 / 300 = 0.1.
        return (double)dark / (width * height);
    }

    /// <summary>Runs tesseract on an image and returns the text it reads.</summary>
    public static string Ocr(byte[] image, string options = "")
    {
        // tesseract reads its input from a path, so the bytes go through a temporary file;
        // "stdout" as the output base makes it print the text.
        string file = Path.GetTempFileName();
        File.WriteAllBytes(file, image);
        var p = Process.Start(new ProcessStartInfo("tesseract", $"{file} stdout {options}") { RedirectStandardOutput = true, RedirectStandardError = true });
        string text = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        File.Delete(file);
        return text.Trim();
    }
}

/// <summary>
/// xUnit creates one Site for the whole "site" collection, disposes it after the collection's last
/// test, and runs the collection's tests one after another.
/// </summary>
[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site> { }
