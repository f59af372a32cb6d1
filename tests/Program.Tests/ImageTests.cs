/*
 * Covers the image helpers of the plugin object: reading sizes with a sidecar .txt size file,
 * sampling the background colour, choosing the output type from pngMode, and building the folder
 * tree and its option list. Test images come from Fx.Img, which is white with one coloured pixel
 * at 3,3, so every colour read has a known answer. Tree builds a fixed folder layout shared by the
 * tree tests.
 */
using System.IO;
using System.Linq;
using PHP.Core;
using Xunit;
using static Program.Tests.Fx;

namespace Program.Tests;

public sealed class ImageTests : System.IDisposable
{
    readonly Fx f = new Fx();
    public void Dispose() => f.Dispose();

    [Fact]
    public void ImageSizeReadsTheSizeFileThenTheImage()
    {
        string img = Img(f.Dir + "a.png", 40, 30);
        // With no size file the real image is read, and index 2 holds the image type constant.
        var size = f.Az.imageSize(f.Ctx, img, Arg.Default, Arg.Default);
        Assert.Equal(40, At(size, 0));
        Assert.Equal(30, At(size, 1));
        Assert.Equal(3, At(size, 2)); // IMAGETYPE_PNG
        // Once a .txt beside the image holds "800x600", that text wins over the real 40x30. The
        // result then has four entries: width, height and two attribute strings.
        File.WriteAllText(f.Dir + "a.txt", "800x600");
        size = f.Az.imageSize(f.Ctx, img, Arg.Default, Arg.Default);
        Assert.Equal(new object[] { 800, 600, "width=\"800\"", "height=\"600\"" }, ((PhpArray)size).Values);
    }

    [Theory]
    [InlineData("4x600", false)]
    [InlineData("800x600", true)]
    public void ImageSizeSkipsTinyOrUnwantedSizeFiles(string cached, bool skip)
    {
        string img = Img(f.Dir + "a.jpg", 40, 30);
        File.WriteAllText(f.Dir + "a.txt", cached);
        // The real 40x30 JPEG is read in both rows. "4x600" is refused as too small, and "800x600"
        // is passed over because the fourth argument asks for that.
        var size = f.Az.imageSize(f.Ctx, img, true, skip);
        Assert.Equal(40, At(size, 0));
        Assert.Equal(2, At(size, 2)); // IMAGETYPE_JPEG
    }

    [Fact]
    public void ImageSizeIsFalseForANonImageEvenWhenIdentifyIsAsked()
    {
        File.WriteAllText(f.Dir + "t.jpg", "not an image");
        // A file that is not an image, or no file at all, gives false.
        Assert.Equal(false, f.Az.imageSize(f.Ctx, f.Dir + "t.jpg", true, Arg.Default));
        Assert.Equal(false, f.Az.imageSize(f.Ctx, f.Dir + "none.jpg", Arg.Default, Arg.Default));
    }

    [Theory]
    [InlineData(true, "^s?rgb\\(12,34,56\\)$")]
    [InlineData(false, "^rgb\\(12,34,56\\)$")]
    public void GetBackColorReadsPixelThreeThree(bool im, string pattern)
    {
        string img = Img(f.Dir + "p.png", 20, 20);
        var zoom = Zoom("im", im, "imPath", "");
        // With im on, the pattern also accepts an "srgb(" prefix; without im the answer is plain
        // rgb. A missing file or an empty path gives an empty string.
        Assert.Matches(pattern, S(f.Az.getBackColor(f.Ctx, zoom, img)));
        Assert.Equal("", f.Az.getBackColor(f.Ctx, zoom, f.Dir + "none.png"));
        Assert.Equal("", f.Az.getBackColor(f.Ctx, zoom, ""));
    }

    [Fact]
    public void GetBackColorWithANumberUsesTheThumbThenTheOriginal()
    {
        string thumbs = f.Sub("thumbs"), pics = f.Sub("pics");
        var zoom = Zoom("im", false, "thumbDir", thumbs, "smallImgName", "s.png", "picDir", pics, "orgImgName", "o.png");
        // A number instead of a path samples the thumbnail if it exists, otherwise the original,
        // and gives empty while neither exists. The original is solid rgb(1,2,3). Once the
        // thumbnail appears, its pixel 3,3 wins, and the string "1" acts like 1.
        Assert.Equal("", f.Az.getBackColor(f.Ctx, zoom, 1));
        Run("convert", $"-size 8x8 xc:\"rgb(1,2,3)\" \"{pics}o.png\"");
        Assert.Equal("rgb(1,2,3)", f.Az.getBackColor(f.Ctx, zoom, 1));
        Img(thumbs + "s.png", 8, 8);
        Assert.Equal("rgb(12,34,56)", f.Az.getBackColor(f.Ctx, zoom, "1"));
    }

    [Theory]
    [InlineData(false, "a.png", "jpg")]
    [InlineData(true, "a.jpg", "png")]
    [InlineData("auto", "a.PNG", "png")]
    [InlineData("auto", "a.jpg", "jpg")]
    public void PngModPicksTheOutputTypeFromPngMode(object mode, string name, string ext)
    {
        // false keeps jpg even for a png name, and true gives png even for a jpg name. "auto"
        // follows the name's extension without regard to case.
        Assert.Equal(ext, f.Az.pngMod(f.Ctx, Zoom("pngMode", mode), name, Arg.Default));
    }

    [Fact]
    public void PngModFallsBackToTheConfigNameAndTakesAnOverridingMode()
    {
        var zoom = Zoom("pngMode", false, "orgImgName", "o.gif");
        // With no name, the config's orgImgName is used. The fourth argument overrides pngMode, so
        // "auto" on a gif gives png, while the config's false gives jpg.
        Assert.Equal("png", f.Az.pngMod(f.Ctx, zoom, Arg.Default, "auto"));
        Assert.Equal("jpg", f.Az.pngMod(f.Ctx, zoom, Arg.Default, Arg.Default));
    }

    string Tree()
    {
        string root = f.Sub("tree");
        foreach (var d in new[] { "a", "b/c", "b/__MACOSX", "cgi-bin", "skip-me" }) Directory.CreateDirectory(root + d);
        File.WriteAllText(root + "f.txt", "x");
        return root;
    }

    [Fact]
    public void GetDirTreeListsKeptFoldersAndDirOptionsRendersThem()
    {
        // The exclusion list "skip" drops skip-me, and __MACOSX and cgi-bin are dropped without
        // being listed. Keys are HOME followed by level-and-position pairs: 1_2 is the second
        // first-level folder and 1_2_1 is its first child.
        var tree = (PhpArray)f.Az.getDirTree(f.Ctx, "", Tree(), L("skip"), Arg.Default, Arg.Default);
        Assert.Equal(new object[] { "HOME", "1_1", "1_2", "1_2_1" }, tree.Keys.ToArray());
        // HOME gets the house entity as its name, an empty path, level 0, and DIR_SUB 2 for its
        // two kept children.
        Assert.Equal(new object[] { "&#127968;", "", 0, "HOME", 2 }, Fields(tree, "HOME", "DIR_NAME", "DIR_PATH", "DIR_LEVEL", "DIR_KEY", "DIR_SUB"));
        Assert.Equal(new object[] { "b", "/b", 1, "1_2", "HOME", 1 }, Fields(tree, "1_2", "DIR_NAME", "DIR_PATH", "DIR_LEVEL", "DIR_KEY", "DIR_PARENT", "DIR_SUB"));
        Assert.Equal(new object[] { "c", "/b/c", 2, "1_2", 0 }, Fields(tree, "1_2_1", "DIR_NAME", "DIR_PATH", "DIR_LEVEL", "DIR_PARENT", "DIR_SUB"));
        // Level 1 options get no padding, level 2 gets four &nbsp; before the branch sign, and the
        // given key is marked selected.
        Assert.Equal("<option class=\"opt_0\" value=\"HOME\"> &#127968;</option>"
            + "<option class=\"opt_1\" value=\"1_1\">&#9500; a</option>"
            + "<option class=\"opt_1\" value=\"1_2\" selected>&#9500; b</option>"
            + "<option class=\"opt_2\" value=\"1_2_1\">&nbsp;&nbsp;&nbsp;&nbsp;&#9500; c</option>", f.Az.dirOptions(f.Ctx, tree, "1_2"));
    }

    static object[] Fields(PhpArray tree, string key, params string[] names) => names.Select(n => At(tree, key, n)).ToArray();

    [Fact]
    public void GetDirTreeStartsBelowTheRootWhenADirIsGiven()
    {
        // Starting at /b puts /b into HOME's name and numbers children from 1_1, while DIR_PATH
        // stays relative to the root.
        var tree = (PhpArray)f.Az.getDirTree(f.Ctx, "/b", Tree(), Arg.Default, Arg.Default, Arg.Default);
        Assert.Equal(new object[] { "HOME", "1_1" }, tree.Keys.ToArray());
        Assert.Equal("&#127968;/b", At(tree, "HOME", "DIR_NAME"));
        Assert.Equal("/b/c", At(tree, "1_1", "DIR_PATH"));
    }

    [Fact]
    public void GetDirTreeIsFalseForAMissingFolderAndDirOptionsEmptyForNoTree()
    {
        // A missing root gives false. dirOptions returns an empty string for false or for no tree.
        Assert.Equal(false, f.Az.getDirTree(f.Ctx, "", f.Dir + "none", Arg.Default, Arg.Default, Arg.Default));
        Assert.Equal("", f.Az.dirOptions(f.Ctx, false, Arg.Default));
        Assert.Equal("", f.Az.dirOptions(f.Ctx, Arg.Default, Arg.Default));
    }
}
