/*
 * Tests the per-image data store of the plugin object. Data is created with defaults, changed
 * through update helpers, read through lookups, and written to or removed from JSON files. With
 * jsonInfo on, each image gets a file in the json folder, placed under the md5_2 subfolders of its
 * name; with it off, nothing reaches disk. After the first get the data stays in memory on the
 * object, so later lookups take no settings. setAxZmH lets two objects share that memory through
 * one host object.
 */
using System.IO;
using System.Text.Json;
using PHP.Core;
using Xunit;
using static Program.Tests.Fx;

namespace Program.Tests;

public sealed class JsonDataTests : System.IDisposable
{
    readonly Fx f = new Fx();
    readonly PhpArray zoom;
    public void Dispose() => f.Dispose();

    public JsonDataTests()
    {
        zoom = Settings(true);
    }

    /// <summary>
    /// The md5 subfolder mode, tile size 256 and pngMode false are the values the defaults are
    /// checked against.
    /// </summary>
    PhpArray Settings(bool jsonInfo) => Zoom("jsonInfo", jsonInfo, "jsonDir", f.Sub("json"), "pngMode", false, "subfolderStructure", "md5", "tileSize", 256, "subfolderStructureChmod", "0755");

    /// <summary>
    /// Rebuilds the expected file path with the object's own md5path, so the expected path always
    /// matches the folders it creates.
    /// </summary>
    string JsonFile(string name) => f.Dir + "json/" + S(f.Az.md5path(f.Ctx, name, "md5_2")) + name + ".json";

    static JsonElement Read(string path) => JsonDocument.Parse(File.ReadAllText(path)).RootElement;

    /// <summary>
    /// Gives null through "as" when the call returns false instead of an array.
    /// </summary>
    PhpArray Update(params object[] helper) => f.Az.updateJsonFileData(f.Ctx, zoom, A(helper)) as PhpArray;

    [Fact]
    public void PerImageDataIsCreatedEditedQueriedAndDeleted()
    {
        // The first get fills defaults: sfS from subfolderStructure, tileSize, tiles false and an
        // empty thumb. With jsonInfo on, these are written to disk right away.
        var data = f.Az.getJsonFileData(f.Ctx, zoom, "shoe.jpg", Arg.Default);
        Assert.Equal("md5", S(At(data, "sfS")));
        Assert.Equal(256, At(data, "tileSize"));
        Assert.Equal(false, At(data, "tiles"));
        Assert.Empty((PhpArray)At(data, "thumb"));
        var json = Read(JsonFile("shoe.jpg"));
        Assert.Equal("md5", json.GetProperty("sfS").GetString());
        Assert.False(json.GetProperty("tiles").GetBoolean());

        // A plain value on "gallery" is stored as the first element of a list. save writes the
        // change to the file.
        Update("fileName", "shoe.jpg", "key", "gallery", "value", "g1", "save", true);
        Update("fileName", "shoe.jpg", "key", "map", "value", A("m", A("w", 5)), "save", true);
        Assert.Equal("g1", Read(JsonFile("shoe.jpg")).GetProperty("gallery")[0].GetString());
        Assert.Equal("g1", S(At(f.Az.getValueJsonFileData(f.Ctx, "shoe.jpg", "gallery"), 0)));
        Assert.Equal(true, f.Az.inArrayJsonFileData(f.Ctx, "shoe.jpg", "gallery", "g1"));
        Assert.Equal(false, f.Az.inArrayJsonFileData(f.Ctx, "shoe.jpg", "gallery", "g2"));
        // Reads one key inside a stored array: "m" holds an array whose w is 5.
        Assert.Equal(5, At(f.Az.getArrayKeyValueJsonFileData(f.Ctx, "shoe.jpg", "map", "m"), "w"));

        Assert.Equal(true, f.Az.writeJsonFileData(f.Ctx, zoom, "shoe.jpg", A("own", 1)));
        Assert.Equal(1, Read(JsonFile("shoe.jpg")).GetProperty("own").GetInt32());

        // Deleting removes the file, and a second delete returns false.
        Assert.Equal(true, f.Az.deleteJsonFileData(f.Ctx, zoom, "shoe.jpg"));
        Assert.False(File.Exists(JsonFile("shoe.jpg")));
        Assert.Equal(false, f.Az.deleteJsonFileData(f.Ctx, zoom, "shoe.jpg"));

        File.WriteAllText(f.Dir + "c.bin", "12345");
        // Gives the file's size and its modification time in Unix seconds under the given key;
        // here the size is 5 bytes for "12345".
        var cached = f.Az.cacheFileJsonFileData(f.Ctx, "k", f.Dir + "c.bin");
        Assert.Equal(5, At(cached, "k", "filesize"));
        Assert.Equal(new System.DateTimeOffset(File.GetLastWriteTimeUtc(f.Dir + "c.bin")).ToUnixTimeSeconds(), (int)At(cached, "k", "date"));
    }

    [Fact]
    public void SetAxZmHMakesTwoObjectsShareOneStore()
    {
        var other = f.New();
        var host = new stdClass(f.Ctx, null);
        f.Az.setAxZmH(f.Ctx, host);
        other.setAxZmH(f.Ctx, host);
        // Settings(false) keeps everything in memory, so any sharing goes through the host object
        // rather than the disk. The third object, made without the host, sees nothing.
        f.Az.getJsonFileData(f.Ctx, Settings(false), "a.jpg", Arg.Default);
        f.Az.updateJsonFileData(f.Ctx, Settings(false), A("fileName", "a.jpg", "key", "zoom", "value", 7));
        Assert.Equal(7, other.getValueJsonFileData(f.Ctx, "a.jpg", "zoom"));
        Assert.Null(f.New().getValueJsonFileData(f.Ctx, "a.jpg", "zoom"));
    }

    [Theory]
    [InlineData("")]
    [InlineData("x/y.jpg")]
    [InlineData("..")]
    public void GetJsonFileDataRefusesEmptyAndPathNames(string name)
    {
        // Each of these names is refused with false.
        Assert.Equal(false, f.Az.getJsonFileData(f.Ctx, zoom, name, Arg.Default));
    }

    [Theory]
    [InlineData("x/y.jpg")]
    [InlineData("x\\y.jpg")]
    public void WriteAndDeleteRefuseNamesWithSeparators(string name)
    {
        Assert.Equal(false, f.Az.writeJsonFileData(f.Ctx, zoom, name, A("a", 1)));
        Assert.Equal(false, f.Az.deleteJsonFileData(f.Ctx, zoom, name));
        // Both kinds of separator are refused, and nothing is created in the json folder.
        Assert.Empty(Directory.GetFileSystemEntries(f.Dir + "json"));
    }

    [Fact]
    public void WithJsonInfoOffDataStaysInMemory()
    {
        // With jsonInfo off, even "x/y.jpg" is accepted and gets defaults. Writing and deleting
        // return false, and a saving update still leaves the folder empty.
        var data = f.Az.getJsonFileData(f.Ctx, Settings(false), "x/y.jpg", Arg.Default);
        Assert.Equal("md5", S(At(data, "sfS")));
        Assert.Empty(Directory.GetFileSystemEntries(f.Dir + "json"));
        Assert.Equal(false, f.Az.writeJsonFileData(f.Ctx, Settings(false), "y.jpg", A("a", 1)));
        Assert.Equal(false, f.Az.deleteJsonFileData(f.Ctx, Settings(false), "y.jpg"));
        f.Az.updateJsonFileData(f.Ctx, Settings(false), A("fileName", "y.jpg", "key", "k", "value", 1, "save", true));
        Assert.Empty(Directory.GetFileSystemEntries(f.Dir + "json"));
    }

    [Fact]
    public void StoredDataIsReadFromDiskAndReloadedOnlyWhenForced()
    {
        // A JSON string is accepted as well as an array.
        f.Az.writeJsonFileData(f.Ctx, zoom, "a.jpg", "{\"pngMode\":false,\"v\":1}");
        Assert.Equal(1, At(f.Az.getJsonFileData(f.Ctx, zoom, "a.jpg", Arg.Default), "v"));
        File.WriteAllText(JsonFile("a.jpg"), "{\"pngMode\":false,\"v\":2}");
        // A second argument of 1 keeps the data in memory; only true rereads the changed file,
        // giving v 2.
        Assert.Equal(1, At(f.Az.getJsonFileData(f.Ctx, zoom, "a.jpg", 1), "v"));
        Assert.Equal(2, At(f.Az.getJsonFileData(f.Ctx, zoom, "a.jpg", true), "v"));
    }

    [Fact]
    public void AnOtherPngModeOnDiskClearsTheStoredLists()
    {
        // The stored pngMode true differs from the settings' false. On load, thumb, gallery, cache
        // and map are emptied while other keys such as v stay, and the file is rewritten with
        // thumb as an empty JSON array.
        f.Az.writeJsonFileData(f.Ctx, zoom, "a.jpg", A("pngMode", true, "thumb", A("t", 1), "gallery", L(1), "cache", L(1), "map", L(1), "v", 3));
        var data = f.Az.getJsonFileData(f.Ctx, zoom, "a.jpg", Arg.Default);
        foreach (var k in new[] { "thumb", "gallery", "cache", "map" }) Assert.Empty((PhpArray)At(data, k));
        Assert.Equal(3, At(data, "v"));
        var json = Read(JsonFile("a.jpg"));
        Assert.Equal(JsonValueKind.Array, json.GetProperty("thumb").ValueKind);
        Assert.Equal(0, json.GetProperty("thumb").GetArrayLength());
    }

    [Fact]
    public void UpdateJsonFileDataSetsAddsAndUnsets()
    {
        // Without isArr, the value replaces the old one. With isArr, a value is appended only
        // once, so the second "x" adds nothing and "y" follows it. unset with a value removes that
        // element.
        Assert.Equal(2, At(Update("fileName", "a.jpg", "key", "zoom", "value", 2), "zoom"));
        Update("fileName", "a.jpg", "key", "list", "value", "x", "isArr", true);
        Update("fileName", "a.jpg", "key", "list", "value", "x", "isArr", true);
        var d = Update("fileName", "a.jpg", "key", "list", "value", "y", "isArr", true);
        Assert.Equal(new object[] { "x", "y" }, ((PhpArray)At(d, "list")).Values);
        d = Update("fileName", "a.jpg", "key", "list", "value", "x", "unset", true);
        Assert.Equal(new object[] { "y" }, ((PhpArray)At(d, "list")).Values);

        // An array value is merged so that existing keys keep their values: a stays 1 against 9,
        // while b is added. keyUnset removes a single key. A list value on the list key replaces
        // the list, turning ["y"] into ["z"].
        Update("fileName", "a.jpg", "key", "opts", "value", A("a", 1));
        d = Update("fileName", "a.jpg", "key", "opts", "value", A("a", 9));
        Assert.Equal(1, At(d, "opts", "a"));
        d = Update("fileName", "a.jpg", "key", "opts", "value", A("b", 2));
        Assert.Equal(2, At(d, "opts", "b"));
        d = Update("fileName", "a.jpg", "key", "opts", "keyUnset", "a");
        Assert.Null(At(d, "opts", "a"));
        Assert.Equal(2, At(d, "opts", "b"));
        d = Update("fileName", "a.jpg", "key", "list", "value", L("z"));
        Assert.Equal(new object[] { "z" }, ((PhpArray)At(d, "list")).Values);

        // unset without a value drops the whole key.
        d = Update("fileName", "a.jpg", "key", "zoom", "unset", true);
        Assert.False(d.ContainsKey("zoom"));
        Assert.Equal("", At(Update("fileName", "a.jpg", "key", "none", "value", null), "none")); // null falls back to the default ""
        // An update with only a file name returns the current data. None of these updates passed
        // save, so the file still lacks opts.
        Assert.Equal(2, At(Update("fileName", "a.jpg"), "opts", "b"));
        Assert.False(Read(JsonFile("a.jpg")).TryGetProperty("opts", out _));
    }

    [Fact]
    public void UpdateJsonFileDataNeedsDataAndAFileName()
    {
        // Empty settings, a missing fileName, or no helper at all each give false.
        Assert.Equal(false, f.Az.updateJsonFileData(f.Ctx, new PhpArray(), A("fileName", "a.jpg", "key", "k", "value", 1)));
        Assert.Equal(false, f.Az.updateJsonFileData(f.Ctx, zoom, A("key", "k", "value", 1)));
        Assert.Equal(false, f.Az.updateJsonFileData(f.Ctx, zoom, Arg.Default));
    }

    [Fact]
    public void LookupsGiveNullOrFalseForMissingLevels()
    {
        Update("fileName", "a.jpg", "key", "s", "value", "text");
        // An unknown name, an unknown key or no key gives null. On a string value, the in-array
        // and key lookups give false, the same as for an unknown name.
        Assert.Null(f.Az.getValueJsonFileData(f.Ctx, "b.jpg", "s"));
        Assert.Null(f.Az.getValueJsonFileData(f.Ctx, "a.jpg", "t"));
        Assert.Null(f.Az.getValueJsonFileData(f.Ctx, "a.jpg", Arg.Default));
        Assert.Equal(false, f.Az.inArrayJsonFileData(f.Ctx, "a.jpg", "s", "text"));
        Assert.Equal(false, f.Az.getArrayKeyValueJsonFileData(f.Ctx, "a.jpg", "s", 0));
        Assert.Equal(false, f.Az.getArrayKeyValueJsonFileData(f.Ctx, "b.jpg", "s", 0));
        // A missing file gives false for both the size and the date.
        var missing = f.Az.cacheFileJsonFileData(f.Ctx, "k", f.Dir + "none");
        Assert.Equal(false, At(missing, "k", "filesize"));
        Assert.Equal(false, At(missing, "k", "date"));
    }
}
