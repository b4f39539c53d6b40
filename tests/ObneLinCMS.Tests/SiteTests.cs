/*
 * Checks that Text2Image.aspx draws text into a PNG with capped width, and that the error page
 * HTML-encodes the requested path.
 */
using Xunit;

namespace ObneLinCMS.Tests;

[Collection("site")]
public class SiteTests(Site site)
{
    [Fact]
    public void Text2ImageDrawsTheTextAsAPng()
    {
        byte[] png = site.NewBrowser().GetBytes("Text2Image.aspx?text=Hello");
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png[..4]);
        // A dark share between 5% and 90% means text was drawn on the light ground.
        Assert.InRange(Site.DarkShare(png), 0.05, 0.9);
        png = site.NewBrowser().GetBytes("Text2Image.aspx?text=Hello&w=20000&h=10");
        // Bytes 16 to 19 are the IHDR width; a request for 20000 pixels is expected to come back
        // 2000 wide.
        Assert.Equal(2000, System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)));
    }

    [Fact]
    public void ErrorPageShowsTheMessageAsText()
    {
        var b = site.NewBrowser();
        b.Get("Nope&Gone.aspx");
        // The & in the path must come back as &amp;, so the message is shown as text.
        Assert.Contains("/Nope&amp;Gone.aspx", b.Html);
    }
}
