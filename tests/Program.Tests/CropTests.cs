/*
 * Checks the crop request handler end to end. The GET query names the source image and the crop
 * corners, the config points at real temp and thumbnail folders, and the result is a script
 * string. The constructor writes a 400x300 white test image with ImageMagick before each test.
 * Results are checked in the returned text, on disk with identify, and in the session under
 * imageZoom. These tests need the convert and identify commands on the path.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using PHP.Core;
using Xunit;
using static Program.Tests.Fx;
using Convert = PHP.Core.Convert;

namespace Program.Tests;

public sealed class CropTests : System.IDisposable
{
    readonly Fx f = new Fx();
    readonly string pic, temp;
    public void Dispose() => f.Dispose();

    public CropTests()
    {
        pic = f.Sub("pic");
        temp = f.Sub("temp");
        Img(pic + "shoe.jpg", 400, 300);
    }

    /// <summary>
    /// Describes a 400x300 original with a 100x75 thumbnail, with errors and cropNoObj on. The key
    /// defaults to "demo" and the licence type is Basic.
    /// </summary>
    PhpArray Config(bool im, string key = "demo", bool png = false) => Zoom("im", im, "errors", true, "cropNoObj", true, "licenceKey", key, "licenceType", "Basic",
        "orgImgName", "shoe.jpg", "smallImgName", "shoe_100x75.jpg", "orgImgSize", L(400, 300), "smallImgSize", L(100, 75), "picDim", "100x75", "picX", 100, "picY", 75,
        "tempDir", temp, "temp", "/temp/", "thumbDir", f.Sub("thumbs"), "thumbs", "/thumbs/", "subfolderStructure", "", "fpPP", "",
        "qual", 90, "qualPng", 9, "imPath", "", "imLimit", new PhpArray(), "pngMode", png);

    /// <summary>
    /// Coordinates are placed into GET as strings, and str is set to "1" on every request.
    /// </summary>
    void Ask(string image, int x1, int y1, int x2, int y2) =>
        f.Get("zoomPath", pic, "zoomImage", image, "str", "1", "x1", x1.ToString(), "y1", y1.ToString(), "x2", x2.ToString(), "y2", y2.ToString());

    [Theory]
    [InlineData(true, false, "jpg")]
    [InlineData(false, true, "png")]
    public void ZoomReturnCropWritesTheCropAndNamesItInTheScript(bool im, bool png, string ext)
    {
        // The box 50,40 to 250,190 is 200x150 and is scaled to the 100x75 picture size. The
        // session keeps x1, y1, width, height and the crop size. The file name is cached under
        // "200|150|50|40", which is width|height|x1|y1.
        Ask("shoe.jpg", 50, 40, 250, 190);
        string js = S(f.Az.zoomReturnCrop(f.Ctx, Config(im, "demo", png)));
        // The written file is zoom_ plus six lower-case letters or digits, with the extension that
        // pngMode selects.
        string name = Regex.Match(js, "zoom_[0-9a-z]{6}\\." + ext).Value;
        Assert.Contains("'/temp/" + name + "'", js);
        Assert.Equal("100x75", Identify(temp + name));
        Assert.Equal(new object[] { 50.0, 40.0, 200.0, 150.0, 100.0, 75.0 }, new[] { "x1", "y1", "width", "height", "crpWidth", "crpHeight" }
            .Select(k => (object)Convert.ObjectToDouble(f.Session("imageZoom", k))));
        Assert.Equal(name, f.Session("imageZoom", "cache", "shoe.jpg", "200|150|50|40"));
    }

    [Fact]
    public void ZoomReturnCropOfTheWholeImageReturnsTheThumbnail()
    {
        // A box covering the whole 400x300 image returns the existing thumbnail path and writes no
        // temp file.
        Ask("shoe.jpg", 0, 0, 400, 300);
        string js = S(f.Az.zoomReturnCrop(f.Ctx, Config(true)));
        Assert.Contains("'/thumbs/shoe_100x75.jpg'", js);
        Assert.Empty(Directory.GetFiles(temp));
    }

    [Theory]
    [InlineData("bad;name.jpg", "Source filename contains invalid characters: bad;name.jpg")]
    [InlineData("none.jpg", "Source filename does not exist: {pic}none.jpg")]
    [InlineData("x'<b>\\x3c.jpg", "Source filename contains invalid characters: x&#039;&lt;b&gt;\\\\x3c.jpg")]
    public void ZoomReturnCropAlertsBadRequests(string image, string error)
    {
        Ask(image, 50, 40, 250, 190);
        string js = S(f.Az.zoomReturnCrop(f.Ctx, Config(true)));
        Assert.Contains("zoomAlert(", js);
        // Errors come back as list items inside a zoomAlert call. The third row shows the name
        // HTML-escaped with its backslash doubled in the script text.
        Assert.Contains("<li>" + error.Replace("{pic}", pic), js);
        Assert.Empty(Directory.GetFiles(temp));
    }

    [Fact]
    public void ZoomReturnCropDrawsACaptionBoxInWhiteWhenNoBoxColourIsSet()
    {
        Ask("shoe.jpg", 50, 40, 250, 190);
        var zoom = Config(true);
        var config = (PhpArray)zoom["config"];
        // No box colour key is given. The check asks ImageMagick whether even the darkest pixel
        // has intensity above 0.9, so white text on a white box passes. The source's only dark
        // pixel, at 3,3, lies outside this crop.
        config["text"] = true;
        // A fixed system font folder, so this test needs that font file to exist there.
        config["fontDir"] = "/usr/share/fonts/truetype/dejavu/";
        config["txt"] = L(A("fontFile", "DejaVuSans.ttf", "fontSize", 12, "fontText", "Hi", "fontBox", true, "fontBoxPadding", 6, "fontColor", A("R", 255, "G", 255, "B", 255), "fontGravity", L("Center")));
        string name = Regex.Match(S(f.Az.zoomReturnCrop(f.Ctx, zoom)), "zoom_[0-9a-z]{6}\\.jpg").Value;
        Assert.Equal("1", Run("convert", $"\"{temp + name}\" -format %[fx:minima.intensity>0.9] info:"));
    }

    [Fact]
    public void ZoomReturnCropIsFalseForAKeyThatIsNotValidHere()
    {
        // Output is captured because the licence error is printed rather than returned; the call
        // itself only returns false.
        var output = new StringWriter();
        f.Ctx.Output = output;
        Ask("shoe.jpg", 50, 40, 250, 190);
        Assert.Equal(false, f.Az.zoomReturnCrop(f.Ctx, Config(true, "NOT-A-KEY")));
        Assert.Contains("Error: License Key", output.ToString());
        Assert.Empty(Directory.GetFiles(temp));
    }
}
