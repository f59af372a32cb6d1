/*
 * Exercises the plugin object from Fx through the PHP runtime: its configuration checker, its
 * string-search and path helpers, and its edition notice. Each test gets a new Fx, which means a
 * new script context, empty GET, SERVER and SESSION arrays, and a temp folder that Dispose
 * deletes. Configuration goes in as a nested PHP array under "config", built with Zoom and A.
 * Results are read back with At and S, which give null for a missing level instead of throwing.
 * Query and host values must be set on the context before the call that reads them.
 */
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using PHP.Core;
using Xunit;
using static Program.Tests.Fx;

namespace Program.Tests;

public sealed class ClassTests : System.IDisposable
{
    readonly Fx f = new Fx();
    public void Dispose() => f.Dispose();

    /// <summary>
    /// Lower-case hex MD5 of the UTF-8 bytes. The md5path tests use it to predict the folder names
    /// the object should build.
    /// </summary>
    static string Md5(string s) => System.Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(s))).ToLowerInvariant();

    [Fact]
    public void DeclaredClassIsCreatedByNameAndGivesItsVersion()
    {
        var v = f.Az.getVersion(f.Ctx);
        Assert.Equal("5.3.11", S(At(v, "number")));
        Assert.Equal("2019-03-01", S(At(v, "date")));
    }

    [Fact]
    public void CheckConfigCopiesTheLicenceOfTheRequestHost()
    {
        f.Ctx.AutoGlobals.Server.value = A("HTTP_HOST", "www.shop.test");
        // The empty "iff" in the licence does not replace the config's "keep". Non-empty licence
        // values, such as "ift", are added or overwrite.
        var lic = A("licenceType", "Basic", "licenceKey", "k-1", "error200", "e2", "iff", "", "ift", "t");
        var z = f.Az.checkConfig(f.Ctx, Zoom("licenses", A("other.test", A("licenceKey", "no"), "shop.test", lic), "iff", "keep", "imgFileOpt", A("sameSize", true, "extra", 1)));
        Assert.Equal("Basic", S(At(z, "config", "licenceType")));
        Assert.Equal("k-1", S(At(z, "config", "licenceKey")));
        Assert.Equal("e2", S(At(z, "config", "error200")));
        Assert.Equal("t", S(At(z, "config", "ift")));
        Assert.Equal("keep", S(At(z, "config", "iff")));
        // error300 is in neither the licence nor the config, so nothing is filled in for it.
        Assert.Null(At(z, "config", "error300"));
        var opt = (PhpArray)At(z, "config", "imgFileOpt");
        // imgFileOpt is rebuilt with the fixed switch keys first, in this order. The given values
        // are merged over them, and an unknown key such as "extra" is kept at the end.
        Assert.Equal(new object[] { "noMakeFirstImage", "noMakeMapImage", "noMakeAllThumbs", "noMakeZoomTiles", "noMakeGpyramid", "sameAspectRatio", "sameSize", "getFileSize", "extra" }, opt.Keys.ToArray());
        Assert.Equal(true, opt["sameSize"]);
        Assert.Equal(false, opt["noMakeFirstImage"]);
        // An empty stepPicDim array is created when the config gives none.
        Assert.Empty((PhpArray)At(z, "config", "stepPicDim"));
    }

    [Fact]
    public void CheckConfigCopiesNothingForAnUnknownHost()
    {
        f.Ctx.AutoGlobals.Server.value = A("HTTP_HOST", "elsewhere.test");
        // No licence entry matches this host, so the config's own licenceKey survives.
        var z = f.Az.checkConfig(f.Ctx, Zoom("licenses", A("shop.test", A("licenceKey", "k")), "licenceKey", "mine"));
        Assert.Equal("mine", S(At(z, "config", "licenceKey")));
    }

    // pyrByPass starts from simpleMode; a simple licence forces it, an unlimited one passes an int on as
    // pyrTiles, a licence type outside the allowed list drops it. pyrTiles switches gPyramid off.
    [Theory]
    [InlineData("simple", null, true, true)]
    [InlineData("unlimited", 3, 3, 3)]
    [InlineData("evaluation", 2, 2, true)]
    [InlineData("basic", true, false, null)]
    public void CheckConfigDerivesPyramidSwitchesFromTheLicence(string type, object simpleMode, object pyrByPass, object pyrTiles)
    {
        // noMakeZoomTiles starts true, and the last assertion expects only the "simple" licence to
        // switch it off.
        var cfg = A("licenceType", type, "gPyramid", true, "imgFileOpt", A("noMakeZoomTiles", true));
        // A null simpleMode leaves the key out of the config rather than storing null.
        if (simpleMode != null) cfg["simpleMode"] = simpleMode;
        var z = f.Az.checkConfig(f.Ctx, A("config", cfg));
        Assert.Equal(pyrByPass, At(z, "config", "pyrByPass"));
        Assert.Equal(pyrTiles, At(z, "config", "pyrTiles"));
        // gPyramid stays true only in the "basic" row, where pyrTiles is null. In every row that
        // sets pyrTiles, gPyramid comes back false.
        Assert.Equal(pyrTiles == null, At(z, "config", "gPyramid"));
        Assert.Equal(type != "simple", At(z, "config", "imgFileOpt", "noMakeZoomTiles"));
    }

    [Fact]
    public void CheckConfigIMagickSetsEveryProgramAndNoTilesSwitchesFullscreenOff()
    {
        // iMagick sets "im" and replaces the given "GD" on all three program keys. Without tile
        // loading, all three full-screen switches are forced off, including
        // fullScreenCornerButton, which was never given.
        var z = f.Az.checkConfig(f.Ctx, Zoom("iMagick", true, "pyrProg", "GD", "fullScreenEnable", true, "fullScreenNaviButton", true));
        Assert.Equal(true, At(z, "config", "im"));
        foreach (var k in new[] { "pyrProg", "gPyramidProg", "pyrStitchProg" }) Assert.Equal("IM", S(At(z, "config", k)));
        foreach (var k in new[] { "fullScreenEnable", "fullScreenNaviButton", "fullScreenCornerButton" }) Assert.Equal(false, At(z, "config", k));
    }

    [Theory]
    [InlineData(false, false, true)]
    [InlineData(null, true, false)]
    public void CheckConfigWithTilesSwapsZoomLogInfoOnlyWhenNotDisabled(object disabled, bool info, bool justLevel)
    {
        // With pyrLoadTiles on, fullScreenEnable stays true. If zoomLogInfoDisabled is false,
        // zoomLogInfo turns off and zoomLogJustLevel turns on. If it is null, zoomLogInfo stays
        // true and no zoomLogJustLevel key appears.
        var z = f.Az.checkConfig(f.Ctx, Zoom("pyrLoadTiles", true, "zoomLogInfo", true, "zoomLogInfoDisabled", disabled, "fullScreenEnable", true));
        Assert.Equal(info, At(z, "config", "zoomLogInfo"));
        Assert.Equal(justLevel ? true : null, At(z, "config", "zoomLogJustLevel"));
        Assert.Equal(true, At(z, "config", "fullScreenEnable"));
    }

    [Fact]
    public void CheckConfigPutsStepZeroFirstInStepPicDim()
    {
        // The steps are given in reverse key order, and step 0 holds a placeholder width of 1.
        var steps = A(2, A("w", 800), 1, A("w", 600), 0, A("w", 1));
        var z = f.Az.checkConfig(f.Ctx, Zoom("stepPicDim", steps, "picX", 400, "picY", 300, "initPicQual", 80));
        var s = (PhpArray)At(z, "config", "stepPicDim");
        // Keys come back sorted as 0, 1, 2. Step 0 is rebuilt from picX, picY and initPicQual, so
        // its w becomes 400 instead of 1, with h 300 and q 80. Step 2 keeps its own 800.
        Assert.Equal(new object[] { 0, 1, 2 }, s.Keys.ToArray());
        Assert.Equal(400, At(s, 0, "w"));
        Assert.Equal(300, At(s, 0, "h"));
        Assert.Equal(80, At(s, 0, "q"));
        Assert.Equal(800, At(s, 2, "w"));
    }

    [Theory]
    [InlineData("disableAllMsg")]
    [InlineData("getFiles")]
    public void CheckConfigSilencesDialogsWhenTheQueryAsks(string query)
    {
        // Only the presence of the query key matters: its value is "0", yet every listed dialog,
        // warning and error switch ends up false, including ones the config never set.
        f.Get(query, "0");
        var z = f.Az.checkConfig(f.Ctx, Zoom("warnings", true, "errors", true, "pyrDialog", true));
        foreach (var k in new[] { "cTimeCompareDialog", "firstImageDialog", "galleryDialog", "pyrDialog", "gPyramidDialog", "warnings", "errors" })
            Assert.Equal(false, At(z, "config", k));
    }

    [Theory]
    [InlineData("DEMO", false)]
    [InlineData("k-1", true)]
    public void CheckConfigReEnablesZoomOnlyForTheDemoKey(string key, bool disabled)
    {
        // disableZoom true is kept for an ordinary key but cleared for the exact key "DEMO".
        var z = f.Az.checkConfig(f.Ctx, Zoom("licenceKey", key, "disableZoom", true));
        Assert.Equal(disabled, At(z, "config", "disableZoom"));
    }

    [Theory]
    [InlineData("xxbarxx", true)]
    [InlineData("nothing", false)]
    [InlineData("", false)]
    [InlineData("x0", false)] // strstr gives "0", which PHP reads as false
    public void StrstrArrayFindsAnyNeedle(string haystack, bool found)
    {
        // The needle "0" is what makes "x0" the false case. An empty needle list gives false for
        // every haystack.
        Assert.Equal(found, f.Az.strstrArray(f.Ctx, L("foo", "bar", "0"), haystack));
        Assert.Equal(false, f.Az.strstrArray(f.Ctx, new PhpArray(), haystack));
    }

    [Theory]
    [InlineData("/^ab\\d+$/", "ab12", true)]
    [InlineData("/^ab\\d+$/", "abx", false)]
    [InlineData("/(/", "x/(/y", true)]
    [InlineData("/(/", "x(y", false)]
    [InlineData("foo", "xfoox", true)]
    public void StrstrRegexArrayMatchesPatternsAndSearchesBadPatternsLiterally(string needle, string haystack, bool found)
    {
        // A pattern that compiles is matched as a regular expression. "/(/" does not compile, so
        // it is searched for as plain text and found only where those three characters appear. A
        // needle without delimiters, such as foo, is still found inside xfoox.
        Assert.Equal(found, f.Az.strstrRegexArray(f.Ctx, L(needle), haystack));
    }

    [Fact]
    public void FileExistsTellsFilesFromMissingPaths()
    {
        File.WriteAllText(f.Dir + "a.txt", "x");
        // The result depends only on the path argument; the first argument, here "ignored", does
        // not change it.
        Assert.Equal(true, f.Az.fileExists(f.Ctx, "ignored", f.Dir + "a.txt", Arg.Default));
        Assert.Equal(false, f.Az.fileExists(f.Ctx, "ignored", f.Dir + "b.txt", Arg.Default));
    }

    [Fact]
    public void Md5PathBuildsSubfoldersPerFlag()
    {
        string h = Md5("photo");
        // The extension is dropped before hashing, so the folders come from the MD5 of "photo".
        // The "md5" flag takes one hex digit per level and "md5_2" takes two, and any "ad" pair in
        // the expected value becomes "g0".
        Assert.Equal($"{h[0]}/{h[1]}/", f.Az.md5path(f.Ctx, "photo.jpg", "md5"));
        Assert.Equal((h[..2] + "/" + h[2..4] + "/").Replace("ad", "g0"), f.Az.md5path(f.Ctx, "photo.jpg", "md5_2"));
        // The char flags use the name's own letters, one or two per level. An unknown flag or no
        // flag gives an empty string.
        Assert.Equal("p/h/", f.Az.md5path(f.Ctx, "photo.jpg", "char"));
        Assert.Equal("ph/ot/", f.Az.md5path(f.Ctx, "photo.jpg", "char_2"));
        Assert.Equal("", f.Az.md5path(f.Ctx, "photo.jpg", "other"));
        Assert.Equal("", f.Az.md5path(f.Ctx, "photo.jpg", Arg.Default));
    }

    [Theory]
    [InlineData("noext", "md5", null)] // no dot: the whole name is hashed
    [InlineData("a.jpg", "char", "a/_/")]
    [InlineData("?x.jpg", "char", "_/x/")]
    [InlineData("abc.jpg", "char_2", "ab/c_/")]
    [InlineData("adxy.jpg", "char_2", "g0/xy/")]
    [InlineData("b.jpg", "char_2", "b_/__/")]
    public void Md5PathEdgeNames(string name, string flag, string expected)
    {
        // A null expected value falls back to the one-digit md5 path computed here. The other rows
        // show the padding rules: a missing letter or a "?" becomes "_", so "b.jpg" with char_2
        // gives "b_/__/". The "ad" to "g0" swap also applies to letters.
        string h = Md5(name);
        Assert.Equal(expected ?? $"{h[0]}/{h[1]}/", f.Az.md5path(f.Ctx, name, flag));
    }

    [Theory]
    [InlineData("demo", "basic", "Demo / Light version", true)]
    [InlineData("key", "Evaluation", "Evaluation version", false)]
    [InlineData("key", "developer", "Developer version", false)]
    public void WtrHtmlShowsTheEditionNotice(string key, string type, string text, bool demoBox)
    {
        // The notice starts as a div with a data-msg attribute and names the edition, and the demo
        // box id appears only for the key "demo". Here the type is lower-case "basic" and still
        // gets a notice, unlike "Basic" in the next test. Passing true wraps the markup in a
        // window.azWtr assignment.
        string html = S(f.Az.wtrHtml(f.Ctx, Zoom("licenceKey", key, "licenceType", type), Arg.Default));
        Assert.StartsWith("<div data-msg=", html);
        Assert.Contains(text, html);
        Assert.Equal(demoBox, html.Contains("id=\"axZm_demodemo\""));
        Assert.StartsWith("window.azWtr='<div", S(f.Az.wtrHtml(f.Ctx, Zoom("licenceKey", key, "licenceType", type), true)));
    }

    [Fact]
    public void WtrHtmlGivesNoNoticeForABasicLicence()
    {
        var zoom = Zoom("licenceKey", "key", "licenceType", "Basic");
        // By default a "Basic" licence gives an empty string. Passing 1 instead returns a
        // window.axZmTouch assignment holding 32 lower-case hex digits.
        Assert.Equal("", f.Az.wtrHtml(f.Ctx, zoom, Arg.Default));
        Assert.Matches("^window.axZmTouch='[0-9a-f]{32}';$", S(f.Az.wtrHtml(f.Ctx, zoom, 1)));
    }
}
