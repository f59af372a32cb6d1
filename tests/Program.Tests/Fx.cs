/*
 * Builds the shared test fixture: one PHP script context with the program's classes declared, one
 * plugin object created through the runtime's lookup of a type by name, and a new temp folder that
 * Dispose deletes. The class declaration script must run before New. GET, SERVER and SESSION are
 * then reset to empty arrays. Static helpers build PHP arrays, walk nested values, and run the
 * ImageMagick command-line tools.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using a.@class.b;
using PHP.Core;
using Convert = PHP.Core.Convert;

namespace Program.Tests;

// One script context and one axZm object made as the example host makes them, plus a temp folder.
public sealed class Fx : IDisposable
{
    public readonly ScriptContext Ctx = new ScriptContext();
    public readonly AjaxZoomPlugin Az;
    /// <summary>
    /// The trailing slash lets callers join names by plain concatenation.
    /// </summary>
    public readonly string Dir = Directory.CreateTempSubdirectory("axzm").FullName + "/";

    public Fx()
    {
        ClassDeclarationScript.Run(Ctx, new Dictionary<string, object>(), null, null, false);
        Az = New();
        Ctx.AutoGlobals.Get.value = new PhpArray();
        Ctx.AutoGlobals.Server.value = new PhpArray();
        Ctx.AutoGlobals.Session.value = new PhpArray();
    }

    public AjaxZoomPlugin New()
    {
        // A stack frame is added before each construction. New can be called again for more
        // objects on the same context.
        Ctx.Stack.AddFrame();
        return (AjaxZoomPlugin)Operators.New(Convert.StringToTypeDesc("axZm", ResolveTypeFlags.UseAutoload | ResolveTypeFlags.ThrowErrors, null, Ctx, null, null), null, Ctx, null);
    }

    public void Dispose() => Directory.Delete(Dir, true);

    // PHP array from key/value pairs; L makes a list.
    public static PhpArray A(params object[] kv)
    {
        var a = new PhpArray();
        // Needs an even number of arguments, read as key/value pairs. A later duplicate key
        // overwrites the earlier one.
        for (int i = 0; i < kv.Length; i += 2) a[kv[i]] = kv[i + 1];
        return a;
    }

    public static PhpArray L(params object[] values)
    {
        var a = new PhpArray();
        // Add gives consecutive integer keys starting at 0.
        foreach (var v in values) a.Add(v);
        return a;
    }

    public static PhpArray Zoom(params object[] config) => A("config", A(config));

    // Walks nested arrays; null when a level is missing.
    public static object At(object v, params object[] keys)
    {
        v = PhpVariable.Dereference(v);
        // A level that is not a hash table also yields null, and null then stays null through all
        // remaining keys.
        foreach (var k in keys) v = PhpVariable.Dereference((v as PhpHashtable)?[k]);
        return v;
    }

    public static string S(object v) => Convert.ObjectToString(PhpVariable.Dereference(v));

    public void Get(params object[] kv) => Ctx.AutoGlobals.Get.value = A(kv);

    public object Session(params object[] keys) => At(Ctx.AutoGlobals.Session.value, keys);

    public string Sub(string name)
    {
        string path = Dir + name + "/";
        Directory.CreateDirectory(path);
        return path;
    }

    public static string Run(string file, string args)
    {
        var p = Process.Start(new ProcessStartInfo(file, args) { RedirectStandardOutput = true, RedirectStandardError = true });
        // Standard output is read in full before waiting. A non-zero exit becomes an exception
        // that carries standard error.
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        if (p.ExitCode != 0) throw new InvalidOperationException(file + " " + args + ": " + p.StandardError.ReadToEnd());
        return output.Trim();
    }

    // A white image with pixel (3,3) in rgb(12,34,56).
    public static string Img(string path, int w = 40, int h = 30)
    {
        Run("convert", $"-size {w}x{h} xc:white -fill \"rgb(12,34,56)\" -draw \"point 3,3\" \"{path}\"");
        return path;
    }

    /// <summary>
    /// Gives the dimensions as WxH, for example "100x75".
    /// </summary>
    public static string Identify(string path) => Run("identify", $"-format %wx%h \"{path}\"");
}
