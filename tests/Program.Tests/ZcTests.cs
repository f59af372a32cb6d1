/*
 * Tests the zC method on a shoe image's tiles. Tiles come either from a zip in the picture folder
 * or from TileGroup folders. When every config gate passes, only the four level-1 tiles remain in
 * the tile folder, renamed to level 0. Otherwise, zC returns false and leaves the files as they
 * were.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using PHP.Core;
using Xunit;
using static Program.Tests.Fx;

namespace Program.Tests;

// zC runs only behind the code's own "demo" key path; no working licence key is made or used.
public sealed class ZcTests : System.IDisposable
{
    readonly Fx f = new Fx();
    readonly string pic, tiles;
    public void Dispose() => f.Dispose();

    public ZcTests()
    {
        pic = f.Sub("pic");
        // The tile folder is "shoe/" inside the pyrTilesDir that Config passes.
        tiles = f.Sub("tiles") + "shoe/";
    }

    /// <summary>
    /// The defaults pass every gate, and a null zC becomes true, so a theory row can pass 1 instead
    /// of a bool.
    /// </summary>
    PhpArray Config(object zC = null, bool pyrTiles = true, string type = "Unlimited", string key = "demo") =>
        Zoom("zC", zC ?? true, "pyrTiles", pyrTiles, "licenceType", type, "licenceKey", key, "pyrTilesDir", f.Dir + "tiles/", "picDir", pic,
            "orgImgName", "shoe.jpg", "errors", true, "pyrDialog", true, "pyrChmod", "0755", "tileSize", 256);

    static readonly string[] Level1 = { "1-0-0", "1-1-0", "1-0-1", "1-1-1" };

    // Zoomify groups hold a level-0 tile that duplicates level 1; zC drops it and renumbers.
    void Groups()
    {
        Directory.CreateDirectory(tiles + "TileGroup0");
        Directory.CreateDirectory(tiles + "TileGroup1");
        // Putting "1-1-1" in TileGroup1 means flattening has to merge groups. Each file's text is
        // its original name, so a tile can be traced after renaming.
        foreach (var t in new[] { "0-0-0" }.Concat(Level1)) File.WriteAllText(tiles + (t == "1-1-1" ? "TileGroup1/" : "TileGroup0/") + t + ".jpg", t);
        File.WriteAllText(tiles + "ImageProperties.xml", "<x/>");
    }

    void AssertRenumbered(object result)
    {
        Assert.Contains("'Success'", S(result));
        // Exactly four entries must remain, so ImageProperties.xml and the group folders must also
        // be gone.
        Assert.Equal(new[] { "0-0-0.jpg", "0-0-1.jpg", "0-1-0.jpg", "0-1-1.jpg" }, Directory.GetFileSystemEntries(tiles).Select(p => Path.GetFileName(p)).Order());
        // t[1..] drops the level digit, so "1-0-1" must end up in "0-0-1.jpg" with text "1-0-1".
        foreach (var t in Level1) Assert.Equal(t, File.ReadAllText(tiles + "0" + t[1..] + ".jpg"));
    }

    [Fact]
    public void ZcUnpacksATileZipIntoTheTileFolder()
    {
        using (var zip = ZipFile.Open(pic + "shoe.zip", ZipArchiveMode.Create))
            foreach (var t in new[] { "0-0-0" }.Concat(Level1))
                using (var w = new StreamWriter(zip.CreateEntry("TileGroup0/" + t + ".jpg").Open())) w.Write(t);
        AssertRenumbered(f.Az.zC(f.Ctx, Config(), ""));
    }

    [Fact]
    public void ZcFlattensTileGroupFolders()
    {
        Groups();
        // The image-name argument is "shoe.png" here but empty in the zip test, and both must
        // renumber the same.
        AssertRenumbered(f.Az.zC(f.Ctx, Config(), "shoe.png"));
    }

    [Theory]
    [InlineData(1, true, "Unlimited", "demo")]
    [InlineData(true, false, "Unlimited", "demo")]
    [InlineData(true, true, "Basic", "demo")]
    [InlineData(true, true, "Unlimited", "NOT-A-KEY")]
    public void ZcDoesNothingUnlessEveryGatePasses(object zC, bool pyrTiles, string type, string key)
    {
        Groups();
        // Each row breaks exactly one gate.
        Assert.Equal(false, f.Az.zC(f.Ctx, Config(zC, pyrTiles, type, key), ""));
        Assert.True(File.Exists(tiles + "TileGroup0/0-0-0.jpg"));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ZcIsFalseWhileUploadingOrWithoutTiles(bool uploading)
    {
        if (uploading)
        {
            Groups();
            // With no upload, no tiles exist at all, so both cases expect false.
            File.WriteAllText(pic + "uploading.txt", "");
        }
        Assert.Equal(false, f.Az.zC(f.Ctx, Config(), ""));
        Assert.Equal(uploading, File.Exists(tiles + "TileGroup0/0-0-0.jpg"));
    }
}
