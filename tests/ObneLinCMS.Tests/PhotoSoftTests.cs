/*
 * Drives the admin pages for photo albums, photos and downloads through the logged-in browser of
 * the shared site fixture. Each test checks the rendered pages and also the files left on disk.
 * Helpers scrape values out of the returned HTML with regular expressions: uploaded image paths,
 * postback targets of delete links, and the cells of a download list row. Later steps feed these
 * back as form fields or event targets. Each test makes fresh titles with Name() and finds its own
 * rows by searching for them. Uploads go through the page's upload button first, and the page's
 * result is read before the form is saved.
 */
using System.Text.RegularExpressions;
using Xunit;
using static ObneLinCMS.Tests.Site;

namespace ObneLinCMS.Tests;

[Collection("site")]
public class PhotoSoftTests(Site site)
{
    /// <summary>
    /// Bytes that begin with the ZIP signature followed by plain text, posted as the setup.zip and
    /// pick.zip uploads.
    /// </summary>
    static readonly byte[] Zip = System.Text.Encoding.ASCII.GetBytes("PK\u0003\u0004 a download");

    /// <summary>
    /// True when the site-relative path names an existing file under the site root; used both to
    /// confirm uploads were stored and to confirm deletes removed them.
    /// </summary>
    bool Stored(string path) => File.Exists(Path.Combine(site.Root, path));

    /// <summary>The site-relative path ("it/upload/y/m/name.jpg") of the image the page shows after an upload.</summary>
    static string Uploaded(string html) => Regex.Match(html, @"it/upload/\d+/\d+/\d+\.jpg").Value;

    /// <summary>
    /// Puts the prefix in front of the file name: "it/upload/7/3/41.jpg" with "s_" gives
    /// "it/upload/7/3/s_41.jpg". This is the thumbnail (s_) or watermarked (w_) copy checked beside
    /// an upload.
    /// </summary>
    static string Thumb(string path, string prefix) => Path.GetDirectoryName(path) + "/" + prefix + Path.GetFileName(path);

    /// <summary>The postback target of the delete link of the list item that shows the text.</summary>
    static string DeleteOf(string html, string text)
    {
        // Only the first occurrence counts, so the text should appear once, ahead of its own row's
        // link.
        int i = html.IndexOf(text);
        Assert.True(i >= 0, text + " is not listed");
        // Takes the first lkDel postback after the text. &#39; is the HTML-encoded apostrophe, and
        // group 1 is the control name that PostBackEvent expects. The result is empty when no such
        // link follows.
        return Regex.Match(html[i..], @"__doPostBack\(&#39;([^&]+\$lkDel)&#39;").Groups[1].Value;
    }

    /// <summary>The cells of the download list row that shows the name: 0 check box, 1 name, 2 version, 3 size,
    /// 4 picture, 5 address, 6-9 commend/top/head/flash, 10 date; plus the row's repeater item as the last.</summary>
    static string[] Row(string html, string name)
    {
        // Searching for ">name<" matches only a cell whose whole text is the name, not a longer
        // name that contains it.
        int i = html.IndexOf(">" + name + "<");
        Assert.True(i >= 0, name + " is not listed");
        // Cuts from the last <tr before the name to the next </tr>, so only that row's cells are
        // matched.
        string row = html[html.LastIndexOf("<tr", i)..html.IndexOf("</tr>", i)];
        // Cell contents are trimmed. The appended repeater item, such as softlist$ctl03, prefixes
        // the field name of the row's check box.
        return Regex.Matches(row, @"<td[^>]*>([\s\S]*?)</td>").Select(m => m.Groups[1].Value.Trim())
            .Append(Regex.Match(row, @"softlist\$ctl\d+").Value).ToArray();
    }

    /// <summary>
    /// Cells 6 to 9 joined, e.g. "1,0,0,1" for a download with commend and flash set.
    /// </summary>
    static string Flags(string[] row) => string.Join(",", row[6..10]);

    /// <summary>Adds an album without cover and returns its id as the album list links it.</summary>
    static string NewAlbum(Browser b, string title)
    {
        b.Get("Admin/Photo/PhotoAlbums_Add.aspx");
        b.Submit(new() { ["txtTitle"] = title }, "Button1");
        // Searches only after the title, so the albumsid link returned is this album's and not one
        // listed earlier.
        return Regex.Match(b.Html[b.Html.IndexOf(title)..], @"photo_add\.aspx\?albumsid=(\d+)").Groups[1].Value;
    }

    /// <summary>Uploads a photo into the album and publishes it; returns the stored image path.</summary>
    static string NewPhoto(Browser b, string album, string title)
    {
        b.Get("Admin/photo_add.aspx?albumsid=" + album);
        // btUpoad stores the file and shows its path on the page; Uploaded reads that path before
        // Button1 saves the photo.
        b.Submit(new() { ["txtTitle"] = title }, "btUpoad", ("file1", "photo.jpg", Jpeg));
        string image = Uploaded(b.Html);
        b.Submit(new() { ["txtTitle"] = title, ["txtContent"] = "about " + title }, "Button1");
        return image;
    }

    /// <summary>Adds a download with only its name and the page's defaults.</summary>
    static void NewDownload(Browser b, string name)
    {
        b.Get("Admin/DownLoad/Soft_Add.aspx");
        b.Submit(new() { ["txtsoftname"] = name }, "Btnadd");
        Assert.Contains("保存成功!", b.Alerts());
    }

    [Fact]
    public void AlbumWithCoverIsAddedListedSearchedAndDeleted()
    {
        var b = site.Admin;
        string title = Name();
        b.Get("Admin/Photo/PhotoAlbums_Add.aspx");
        // The cover is uploaded before the album is saved; the upload alone must already leave the
        // image, its s_ thumbnail and its w_ copy on disk.
        b.Submit(new() { ["txtTitle"] = title }, "btUpoad", ("file1", "cover.jpg", Jpeg));
        string cover = Uploaded(b.Html);
        Assert.True(Stored(cover) && Stored(Thumb(cover, "s_")) && Stored(Thumb(cover, "w_")), "cover, thumbnail and watermark");

        b.Submit(new() { ["txtTitle"] = title, ["cbCommend"] = "on" }, "Button1");
        // Saving redirects to the album list, which shows the cover's thumbnail and the title.
        Assert.EndsWith("/Admin/photo_list.aspx", b.Url.AbsolutePath);
        Assert.Contains(Thumb(cover, "s_"), b.Html);
        Assert.Contains(title, b.Html);

        // A query for an unrelated fresh name must hide the album. The query for its own title
        // keeps it listed, so its delete link can be found.
        b.Submit(new() { ["txtKeyWord"] = Name() }, "btnQuery");
        Assert.DoesNotContain(title, b.Html);
        b.Submit(new() { ["txtKeyWord"] = title }, "btnQuery");
        b.PostBackEvent(DeleteOf(b.Html, title));
        b.Get("Admin/photo_list.aspx");
        Assert.DoesNotContain(title, b.Html);
        // Deleting the album also removes its cover file.
        Assert.False(Stored(cover));
    }

    [Fact]
    public void EditingAnAlbumKeepsItsApproval()
    {
        var b = site.Admin;
        string title = Name();
        b.Get("Admin/Photo/PhotoAlbums_Add.aspx");
        // The album is created with cbCheck given as null. The edit that follows sends only a
        // changed title, and the stored ischeck must still be 0.
        b.Submit(new() { ["txtTitle"] = title, ["cbCheck"] = null }, "Button1");
        string id = Regex.Match(b.Html[b.Html.IndexOf(title)..], @"photo_add\.aspx\?albumsid=(\d+)").Groups[1].Value;
        b.Get("Admin/Photo/PhotoAlbums_Add.aspx?albumsid=" + id);
        b.Submit(new() { ["txtTitle"] = title + "x" }, "Button1");
        Assert.Equal(0L, site.Scalar("select ischeck from t_photoalbums where id = $i", ("$i", id)));
    }

    [Fact]
    public void PhotoIsUploadedIntoItsAlbumListedAndDeleted()
    {
        var b = site.Admin;
        string album = NewAlbum(b, Name()), title = Name();
        string image = NewPhoto(b, album, title);
        // Saving returns to the album's photo page. Matching "albumsid=N&" keeps album 1 from also
        // matching album 12.
        Assert.Contains("albumsid=" + album + "&", b.Url.Query, StringComparison.OrdinalIgnoreCase);
        Assert.Contains(Thumb(image, "s_"), b.Html);
        Assert.Contains(title, b.Html);
        Assert.True(Stored(image) && Stored(Thumb(image, "s_")) && Stored(Thumb(image, "w_")), "photo, thumbnail and watermark");
        // A fresh album's photo page must not show this photo, so photos are listed per album.
        b.Get("Admin/photo_add.aspx?albumsid=" + NewAlbum(b, Name()));
        Assert.DoesNotContain(title, b.Html);

        b.Get("Admin/photo_add.aspx?albumsid=" + album);
        b.PostBackEvent(DeleteOf(b.Html, title));
        Assert.DoesNotContain(title, b.Html);
        // Deleting the photo also removes its image file.
        Assert.False(Stored(image));
    }

    [Fact]
    public void DeletingAnAlbumDeletesItsPhotos()
    {
        var b = site.Admin;
        string name = Name(), title = Name();
        string album = NewAlbum(b, name);
        NewPhoto(b, album, title);
        b.Get("Admin/photo_list.aspx");
        // Deleting the album from the list must also remove its photos, so its photo page no
        // longer shows the title.
        b.PostBackEvent(DeleteOf(b.Html, name));
        Assert.DoesNotContain(name, b.Html);
        b.Get("Admin/photo_add.aspx?albumsid=" + album);
        Assert.DoesNotContain(title, b.Html);
    }

    [Fact]
    public void DownloadIsAddedWithItsFilePictureClassSpecialAndFlags()
    {
        var b = site.Admin;
        string name = Name(), special = Name();
        b.Get("Admin/Special_Add.aspx");
        b.Submit(new() { ["txtSpecialName"] = special, ["txtSpecialDir"] = special }, "Button1");
        b.Get("Admin/DownLoad/Soft_Add.aspx");
        // The special's id is read from the Soft_Add option whose text is the new special's name.
        string specialId = Regex.Match(b.Html, @"<option value=""(\d+)"">" + special + "<").Groups[1].Value;
        // Button1 uploads the download file from file2. The page fills LogoUrl with the folder and
        // LogoPicName with the file name, joined here into the stored path.
        b.Submit(null, "Button1", ("file2", "setup.zip", Zip));
        Assert.Contains("上传成功", b.Html);
        string file = b.Fields()["LogoUrl"] + b.Fields()["LogoPicName"];
        Assert.EndsWith(".zip", file);
        Assert.True(Stored(file));
        b.Submit(null, "btUpoad", ("file1", "shot.jpg", Jpeg));
        string picture = Uploaded(b.Html);
        b.Submit(new() { ["txtsoftname"] = name, ["txtSize"] = "12", ["ddlClassID"] = "3", ["ddlSpecial"] = specialId, ["cbCommend"] = "on", ["cbFlash"] = "on" }, "Btnadd");
        Assert.Contains("保存成功!", b.Alerts());

        // The keyword with stype=0 narrows the list to this download.
        b.Get("Admin/DownLoad/Soft.aspx?keyword=" + name + "&stype=0");
        var row = Row(b.Html, name);
        // A size of 12 is listed as 12KB, and the address cell holds exactly the stored file path.
        Assert.Equal("12KB", row[3]);
        Assert.Contains(picture, row[4]);
        Assert.Contains(">" + file + "<", row[5]);
        // Only the commend and flash boxes were ticked, giving 1,0,0,1.
        Assert.Equal("1,0,0,1", Flags(row));
        // The download's id comes from the softid link in row[11], and its edit page is opened
        // relative to the list page.
        b.Get("./Soft_Add.aspx?softid=" + Regex.Match(row[11], @"softid=(\d+)").Groups[1].Value);
        Assert.Contains(@"<option selected=""selected"" value=""3"">", b.Html);
        Assert.Contains(@"<option selected=""selected"" value=""" + specialId + @""">" + special, b.Html);
        Assert.Equal((file, "on", "on"), (b.Fields()["LogoUrl"], b.Fields()["cbCommend"], b.Fields()["cbFlash"]));
    }

    [Fact]
    public void DownloadsAreSearchedByKeywordAndDate()
    {
        var b = site.Admin;
        string name = Name();
        NewDownload(b, name);
        // These bounds lie a day on each side of now, in yyyy-MM-dd, so a download made today
        // falls between them.
        string yesterday = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"), tomorrow = DateTime.Now.AddDays(1).ToString("yyyy-MM-dd");
        b.Get($"Admin/DownLoad/Soft.aspx?keyword={name}&stype=0&BgTime={yesterday}&EdTime={tomorrow}");
        Assert.Contains(">" + name + "<", b.Html);
        // A start bound of tomorrow alone, an end bound of yesterday alone, or an unrelated
        // keyword must each exclude the download.
        b.Get($"Admin/DownLoad/Soft.aspx?keyword={name}&stype=0&BgTime={tomorrow}");
        Assert.DoesNotContain(">" + name + "<", b.Html);
        b.Get($"Admin/DownLoad/Soft.aspx?keyword={name}&stype=0&EdTime={yesterday}");
        Assert.DoesNotContain(">" + name + "<", b.Html);
        b.Get($"Admin/DownLoad/Soft.aspx?keyword={Name()}&stype=0");
        Assert.DoesNotContain(">" + name + "<", b.Html);
    }

    [Fact]
    public void FlagsAreSetAndClearedAndTheDownloadDeleted()
    {
        var b = site.Admin;
        string name = Name();
        NewDownload(b, name);
        b.Get("Admin/DownLoad/Soft.aspx?keyword=" + name + "&stype=0");
        // The row's repeater item, e.g. softlist$ctl01, forms the check box field name
        // item$chkSelect.
        string item = Row(b.Html, name)[^1];
        b.Submit(new() { [item + "$chkSelect"] = "on" }, "btnSetTop");
        b.Submit(new() { [item + "$chkSelect"] = "on" }, "btnSetHead");
        // Top and head are now set; commend and flash are still clear.
        Assert.Equal("0,1,1,0", Flags(Row(b.Html, name)));
        // LbtnTop lists only top downloads, so after btnCanTop the name drops out of that view.
        // LbtnAll then shows it again with only head left.
        b.PostBackEvent("LbtnTop");
        Assert.Contains(">" + name + "<", b.Html);
        b.Submit(new() { [item + "$chkSelect"] = "on" }, "btnCanTop");
        Assert.DoesNotContain(">" + name + "<", b.Html);
        b.PostBackEvent("LbtnAll");
        Assert.Equal("0,0,1,0", Flags(Row(b.Html, name)));

        b.Get("Admin/DownLoad/Soft.aspx?keyword=" + name + "&stype=0");
        // ">name<" makes DeleteOf pick the row whose cell is exactly the name.
        b.PostBackEvent(DeleteOf(b.Html, ">" + name + "<"));
        Assert.DoesNotContain(">" + name + "<", b.Html);
    }

    [Fact]
    public void FileIsPickedFromTheUploadFolder()
    {
        var b = site.Admin;
        b.Get("Admin/DownLoad/Soft_Add.aspx");
        b.Submit(null, "Button1", ("file2", "pick.zip", Zip));
        // A LogoUrl such as it/upload/7/3/ splits into it, upload, 7, 3 and an empty last part, so
        // dirs[2] and dirs[3] are the year and month folders.
        string[] dirs = b.Fields()["LogoUrl"].Split('/');
        string file = b.Fields()["LogoPicName"];
        // Reads the data-path of the listed entry with this type and name; the result is empty
        // when no such entry is listed.
        string PathOf(string type, string name) =>
            Regex.Match(b.Html, $@"data-type=""{type}"" data-name=""{Regex.Escape(name)}"" data-path=""([^""]+)""").Groups[1].Value;

        // The picker is opened relative to Soft_Add. It is walked down through the year and month
        // folders by posting each entry's data-path in hdfDir.
        b.Get("./AppFileSelect.aspx");
        string year = PathOf("dir", dirs[2]);
        b.Submit(new() { ["hdfDir"] = year }, "btnOpenDir");
        string month = PathOf("dir", dirs[3]);
        b.Submit(new() { ["hdfDir"] = month }, "btnOpenDir");
        string picked = PathOf("file", file);
        Assert.NotEqual("", picked);
        b.Submit(new() { ["hdfDir"] = picked, ["tbxSelectedFiles"] = file }, "btnOpenFile");
        // Opening the file returns its path to the calling window, with each backslash written as
        // '#'.
        Assert.Contains($"window.returnValue='{picked.Replace('\\', '#')}'", b.Html);

        // btnUp from the month goes to its parent, the year folder, which lists the month entry
        // again.
        b.Submit(new() { ["hdfDir"] = month }, "btnUp");
        Assert.Equal(month, PathOf("dir", dirs[3]));
        // After the request for /etc, the listing still shows the upload's year folder entry and
        // nothing named passwd.
        b.Submit(new() { ["hdfDir"] = "/etc" }, "btnOpenDir");
        Assert.Equal(year, PathOf("dir", dirs[2]));
        Assert.DoesNotContain("passwd", b.Html);
    }
}
