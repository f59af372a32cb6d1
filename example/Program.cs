// Does the host's part of a PHP page for the compiled class: declares axZm, creates it (so __construct runs),
// fills $_GET/$_SERVER from name=value arguments and calls public methods on that one object, in order.
// Usage: dotnet run --project example -- <method> [json-arg | @file.json]... [+ <method> [json-arg]...]... [name=value]...
// Upper-case names (HTTP_HOST=..., SERVER_ADDR=...) go to $_SERVER, all others to $_GET.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.RegularExpressions;
using a.@class.b;
using PHP.Core;
using PHP.Library;
using Convert = PHP.Core.Convert;

static class Program
{
    static int Main(string[] args)
    {
        // One runtime context backs the superglobals, the class declaration and every call below,
        // so variables set from the arguments are visible to the constructor and to each method.
        var context = new ScriptContext();
        var get = (PhpArray)context.AutoGlobals.Get.value;
        var server = (PhpArray)context.AutoGlobals.Server.value;
        // The list starts with one empty call. Each "+" opens another, and plain arguments go to
        // the newest one, so the first item of each list is a method name and the rest are its
        // arguments.
        var calls = new List<List<string>> { new List<string>() };
        foreach (string arg in args)
        {
            // Any argument shaped like name=value becomes a variable, wherever it appears, so a
            // literal argument of that shape can only be passed through an @file. Singleline lets
            // the value span newlines.
            var m = Regex.Match(arg, "^([A-Za-z_][A-Za-z0-9_]*)=(.*)$", RegexOptions.Singleline);
            if (arg == "+") calls.Add(new List<string>());
            else if (!m.Success) calls[^1].Add(arg);
            else (Regex.IsMatch(m.Groups[1].Value, "^[A-Z0-9_]+$") ? server : get).SetArrayItem(m.Groups[1].Value, m.Groups[2].Value);
        }
        // This rejects an empty command line and a leading, trailing or doubled "+".
        if (calls.Any(rest => rest.Count == 0))
        {
            Console.Error.WriteLine("usage: Example <method> [json-arg | @file.json]... [+ <method> [json-arg]...]... [name=value]...");
            return 2;
        }
        // Every name is resolved before the object is created, so an unknown name later in the
        // chain stops the run before any method executes.
        var unknown = calls.FirstOrDefault(rest => Find(rest[0]) == null);
        if (unknown != null)
        {
            Console.Error.WriteLine("no public method " + unknown[0]);
            return 2;
        }

        try
        {
            // The class declaration must run before the type lookup, or axZm would not resolve.
            ClassDeclarationScript.Run(context, new Dictionary<string, object>(), null, null, false);
            context.Stack.AddFrame();
            var type = Convert.StringToTypeDesc("axZm", ResolveTypeFlags.UseAutoload | ResolveTypeFlags.ThrowErrors, null, context, null, null);
            object zoom = Operators.New(type, null, context, null);
            foreach (var rest in calls)
            {
                MethodInfo method = Find(rest[0]);
                ParameterInfo[] parameters = method.GetParameters();
                var call = new object[parameters.Length];
                call[0] = context;
                for (int i = 1; i < parameters.Length; i++)
                    call[i] = i < rest.Count ? Decode(rest[i]) : parameters[i].IsOptional ? Arg.Default : null;
                // DoNotWrapExceptions lets ScriptDiedException reach the catch below instead of
                // arriving wrapped.
                object result = method.Invoke(zoom, BindingFlags.DoNotWrapExceptions, null, call, null);
                // Flushing first keeps the page's echoed output ahead of the printed result.
                context.Output.Flush();
                Console.WriteLine(Json(result));
            }
        }
        catch (ScriptDiedException e)
        {
            // A die ends the remaining calls, yet the exit code is still 0.
            context.Output.Flush();
            Console.WriteLine();
            Console.WriteLine("died: " + Json(e.Status));
        }
        return 0;
    }

    // The typed overload (ScriptContext, object...) of AjaxZoomPlugin, by exact name first, then ignoring case.
    static MethodInfo Find(string name)
    {
        var methods = typeof(AjaxZoomPlugin).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
            .Where(m => m.GetParameters() is var p && p.Length > 0 && p[0].ParameterType == typeof(ScriptContext)
                && p.Skip(1).All(x => x.ParameterType == typeof(object))).ToList();
        return methods.FirstOrDefault(m => m.Name == name)
            ?? methods.FirstOrDefault(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase));
    }

    // A JSON argument (or @file holding JSON) as a PHP value; text that is not JSON is passed as a string.
    static object Decode(string arg)
    {
        // A leading "@" always means a file, so a plain string beginning with "@" cannot be passed
        // directly.
        string text = arg.StartsWith("@") ? File.ReadAllText(arg.Substring(1)) : arg;
        try
        {
            using var doc = JsonDocument.Parse(text);
            return ToPhp(doc.RootElement);
        }
        catch (JsonException)
        {
            // For an @file that is not JSON, the file's text is passed, not the path.
            return text;
        }
    }

    static object ToPhp(JsonElement e)
    {
        switch (e.ValueKind)
        {
            case JsonValueKind.Object:
                var map = new PhpArray();
                foreach (var p in e.EnumerateObject()) map.SetArrayItem(p.Name, ToPhp(p.Value));
                return map;
            case JsonValueKind.Array:
                var list = new PhpArray();
                foreach (var v in e.EnumerateArray()) list.Add(ToPhp(v));
                return list;
            case JsonValueKind.String: return e.GetString();
            // A number that fits Int32 stays an integer; anything else, such as 3000000000 or 1.5,
            // becomes a double.
            case JsonValueKind.Number: return e.TryGetInt32(out int i) ? i : e.GetDouble();
            case JsonValueKind.True: return true;
            case JsonValueKind.False: return false;
            default: return null;
        }
    }

    /// <summary>
    /// A null serialization is printed as false.
    /// </summary>
    static string Json(object value) => PhpJson.Serialize(PhpVariable.Dereference(value))?.ToString() ?? "false";
}
