// Replacement for the PHP runtime the compiled class was made for: the script context (output, errors, constants,
// classes, dynamic calls), the argument stack and PHP errors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PHP.Core.Reflection;

namespace PHP.Core
{
    public sealed class AutoGlobals
    {
        public PhpReference Get = new PhpReference(new PhpArray());
        public PhpReference Session = new PhpReference(new PhpArray());
        public PhpReference Server = new PhpReference(ServerArray());

        // $_SERVER as the PHP command line fills it: the environment and the request time.
        static PhpArray ServerArray()
        {
            var a = new PhpArray();
            foreach (DictionaryEntry e in Environment.GetEnvironmentVariables()) a[(string)e.Key] = (string)e.Value;
            a["REQUEST_TIME"] = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            return a;
        }
    }

    public sealed class ScriptContext
    {
        [ThreadStatic] static ScriptContext current;

        public static ScriptContext CurrentContext => current ?? new ScriptContext();

        public readonly PhpStack Stack;
        public readonly AutoGlobals AutoGlobals = new AutoGlobals();
        public int EvalLine, EvalColumn, EvalId;
        public string EvalRelativeSourcePath;

        /// <summary>
        /// PHP_OS is fixed to Linux whatever the host is. In PHP it names the operating system that
        /// PHP was built for.
        /// </summary>
        public readonly Dictionary<string, object> Constants = new Dictionary<string, object>
        {
            ["PHP_OS"] = "Linux", ["IMAGETYPE_GIF"] = 1, ["IMAGETYPE_JPEG"] = 2, ["IMAGETYPE_PNG"] = 3,
        };

        readonly Dictionary<string, DTypeDesc> declaredTypes = new Dictionary<string, DTypeDesc>(StringComparer.OrdinalIgnoreCase);
        readonly Stack<TextWriter> outputStack = new Stack<TextWriter>();
        int errorReportingDisabled;

        public ScriptContext()
        {
            Stack = new PhpStack(this);
            current = this;
        }

        public TextWriter Output { get; set; } = Console.Out;

        // E_ALL by default; PhpIni.ErrorReporting sets it.
        public int ErrorReportingLevel { get; set; } = 32767;

        // The @ operator: nests.
        public void DisableErrorReporting() => errorReportingDisabled++;
        public void EnableErrorReporting() { if (errorReportingDisabled > 0) errorReportingDisabled--; }

        internal bool IsReported(int errorType) => errorReportingDisabled == 0 && (ErrorReportingLevel & errorType) != 0;

        // ob_start / ob_end_clean
        public void StartBuffering()
        {
            outputStack.Push(Output);
            Output = new StringWriter();
        }

        public bool EndAndCleanBuffer()
        {
            if (outputStack.Count == 0) { PhpException.Notice("ob_end_clean(): failed to delete buffer. No buffer to delete"); return false; }
            Output = outputStack.Pop();
            return true;
        }

        public static void Echo(object value, ScriptContext context) => context.Output.Write(Convert.ObjectToString(value));

        // exit/die: a string status is printed; the script then ends (the host catches ScriptDiedException).
        public void Die(object status)
        {
            status = PhpVariable.Dereference(status);
            if (PhpVariable.IsString(status)) Echo(status, this);
            Output.Flush();
            throw new ScriptDiedException(status);
        }

        public void DeclareType(DTypeDesc typeDesc, string fullName) => declaredTypes[fullName] = typeDesc;

        // Declared classes first, then the stand-in PHP classes of this runtime (public DObject types).
        internal DTypeDesc ResolveType(string name)
        {
            if (declaredTypes.TryGetValue(name, out var d)) return d;
            var t = typeof(DObject).Assembly.GetExportedTypes()
                .FirstOrDefault(x => typeof(DObject).IsAssignableFrom(x) && string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
            return t == null ? null : PhpTypeDesc.Create(t.TypeHandle);
        }

        public object GetConstantValue(string name, string fallbackName)
        {
            if (Constants.TryGetValue(name, out var v) || (fallbackName != null && Constants.TryGetValue(fallbackName, out v))) return v;
            PhpException.Notice("Use of undefined constant " + name + " - assumed '" + name + "'");
            return name;
        }

        // Dynamic call of a library function by name with the arguments of the current frame.
        public static object CallValue(Dictionary<string, object> localVariables, NamingContext namingContext, object name, string fallbackQualifiedName, ref DRoutineDesc routine, ScriptContext context)
        {
            string fname = Convert.ObjectToString(name);
            if (routine == null || !string.Equals(routine.Name, fname, StringComparison.OrdinalIgnoreCase))
            {
                if (!PHP.Library.PhpFunctionTable.TryGet(fname, out var fn) && (fallbackQualifiedName == null || !PHP.Library.PhpFunctionTable.TryGet(fallbackQualifiedName, out fn)))
                {
                    context.Stack.RemoveFrame();
                    PhpException.Error("Call to undefined function " + fname + "()");
                    return null;
                }
                routine = new DRoutineDesc(fname, fn);
            }
            context.Stack.CalleeName = fname;
            object[] args = context.Stack.PeekAllValues();
            context.Stack.RemoveFrame();
            return routine.Function(args);
        }

        public static void CallVoid(Dictionary<string, object> localVariables, NamingContext namingContext, object name, string fallbackQualifiedName, ref DRoutineDesc routine, ScriptContext context) =>
            CallValue(localVariables, namingContext, name, fallbackQualifiedName, ref routine, context);
    }

    // Argument frames of calls: the caller adds a frame, the callee reads it (1-based) and removes it.
    public sealed class PhpStack
    {
        public ScriptContext Context;
        public string CalleeName;
        readonly Stack<object[]> frames = new Stack<object[]>();

        public PhpStack(ScriptContext context) { Context = context; }

        object[] Top => frames.Count > 0 ? frames.Peek() : Array.Empty<object>();

        public void AddFrame(params object[] args) => frames.Push(args ?? new object[] { null });

        public object PeekValue(int i)
        {
            var f = Top;
            if (i >= 1 && i <= f.Length) return PhpVariable.Dereference(f[i - 1]);
            PhpException.Warning("Missing argument " + i + " for " + CalleeName + "()");
            return null;
        }

        public object PeekValueOptional(int i)
        {
            var f = Top;
            return i >= 1 && i <= f.Length ? PhpVariable.Dereference(f[i - 1]) : Arg.Default;
        }

        public object[] PeekAllValues() => Top.Select(PhpVariable.Dereference).ToArray();

        public void RemoveFrame() { if (frames.Count > 0) frames.Pop(); }

        // The frame stays while the callee runs (func_get_args reads it); returns the number of arguments passed.
        public int MakeArgsAware(int encodedFormalCount) => Top.Length;

        public void RemoveArgsAwareFrame(int encodedActualCount) => RemoveFrame();
    }

    public static class PhpException
    {
        const int E_ERROR = 1, E_WARNING = 2, E_NOTICE = 8;

        static void Report(int type, string label, string message)
        {
            if (ScriptContext.CurrentContext.IsReported(type)) Console.Error.WriteLine(label + ": " + message);
        }

        public static void Warning(string message) => Report(E_WARNING, "Warning", message);
        public static void Notice(string message) => Report(E_NOTICE, "Notice", message);

        // A fatal error ends the script (exit status 255).
        internal static void Error(string message)
        {
            Report(E_ERROR, "Fatal error", message);
            throw new ScriptDiedException(255);
        }

        public static void FunctionNotSupported(string function) => Warning(function + "() is not supported");
        public static void InvalidForeachArgument() => Warning("Invalid argument supplied for foreach()");

        public static void InvalidImplicitCast(object var, string targetType, string functionName) =>
            Warning(functionName + "() expects a parameter of type " + targetType + ", " + TypeName(var) + " given");

        /// <summary>
        /// An object gives its .NET type name here. PHP's parameter-type messages call any object
        /// "object".
        /// </summary>
        internal static string TypeName(object v) => PhpVariable.Dereference(v) switch
        {
            null => "null", bool _ => "boolean", int _ => "integer", long _ => "integer", double _ => "double",
            string _ => "string", PhpBytes _ => "string", PhpArray _ => "array", PhpResource _ => "resource", var o => o.GetType().Name,
        };
    }
}
