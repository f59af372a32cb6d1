// Replacement for the PHP runtime the compiled class was made for: PHP variable functions (is_*, intval, count, settype, var_export).
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using PHP.Core;
using PHP.Core.Reflection;
using Convert = PHP.Core.Convert;

namespace PHP.Library
{
    public static class PhpVariables
    {
        static object D(object v) => PhpVariable.Dereference(v);

        public static int Count(object v) { v = D(v); return v == null ? 0 : v is PhpHashtable h ? h.Count : 1; }
        public static double FloatVal(object v) => Convert.ObjectToDouble(D(v));
        public static int IntVal(object v) => Convert.ObjectToInteger(D(v));
        public static string StrVal(object v) => PhpStrings.Str(v);
        public static bool IsArray(object v) => D(v) is PhpArray;
        public static bool IsBool(object v) => D(v) is bool;
        public static bool IsInt(object v) { v = D(v); return v is int || v is long; }
        public static bool IsString(object v) { v = D(v); return v is string || v is PhpBytes; }
        public static bool IsResource(object v) => D(v) is PhpResource r && r.IsValid;

        static readonly Regex Numeric = new Regex(@"^[ \t\n\r\v\f]*([+-]?(\d+(\.\d*)?|\.\d+)([eE][+-]?\d+)?|0[xX][0-9a-fA-F]+)$", RegexOptions.CultureInvariant);

        public static bool IsNumeric(object v)
        {
            v = D(v);
            return v is int || v is long || v is double || ((v is string || v is PhpBytes) && Numeric.IsMatch(PhpStrings.Str(v)));
        }

        public static bool SetType(ref object v, string type)
        {
            var r = v as PhpReference; object x = D(v), n;
            switch ((type ?? "").ToLowerInvariant())
            {
                case "bool": case "boolean": n = Convert.ObjectToBoolean(x); break;
                case "int": case "integer": n = Convert.ObjectToInteger(x); break;
                case "float": case "double": n = Convert.ObjectToDouble(x); break;
                case "string": n = PhpStrings.Str(x); break;
                case "null": n = null; break;
                // Any other value, objects included, becomes the single element of a new array in
                // this stub. PHP instead turns an object into an array of its properties.
                case "array": n = x is PhpArray ? x : x == null ? new PhpArray() : new PhpArray { x }; break;
                // PHP's settype also accepts "object", but this stub sends it here, so it warns
                // and returns false.
                default: PhpException.Warning("settype(): Invalid type"); return false;
            }
            if (r != null) r.value = n; else v = n;
            return true;
        }

        public static object Export(object v, bool returnString)
        {
            var sb = new StringBuilder();
            Export(sb, D(v), 1);
            if (returnString) return sb.ToString();
            ScriptContext.Echo(sb.ToString(), ScriptContext.CurrentContext);
            return null;
        }

        static string Quote(string s) => "'" + s.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\0", "' . \"\\0\" . '") + "'";

        static void Export(StringBuilder sb, object v, int level)
        {
            switch (v)
            {
                case null: sb.Append("NULL"); break;
                case bool b: sb.Append(b ? "true" : "false"); break;
                case int _: case long _: sb.Append(System.Convert.ToString(v, CultureInfo.InvariantCulture)); break;
                case double d: sb.Append(d.ToString("R", CultureInfo.InvariantCulture)); break;
                case PhpArray a:
                    if (level > 1) sb.Append('\n').Append(' ', level - 1);
                    sb.Append("array (\n");
                    foreach (var kv in a)
                    {
                        sb.Append(' ', level + 1).Append(kv.Key is string k ? Quote(k) : System.Convert.ToString(kv.Key, CultureInfo.InvariantCulture)).Append(" => ");
                        Export(sb, D(kv.Value), level + 2);
                        sb.Append(",\n");
                    }
                    if (level > 1) sb.Append(' ', level - 1);
                    sb.Append(')');
                    break;
                case DObject o:
                    if (level > 1) sb.Append('\n').Append(' ', level - 1);
                    sb.Append(o.GetType().Name).Append("::__set_state(array(\n");
                    foreach (var kv in o.RuntimeFields)
                    {
                        sb.Append(' ', level + 2).Append(Quote(PhpStrings.Str(kv.Key))).Append(" => ");
                        Export(sb, D(kv.Value), level + 2);
                        sb.Append(",\n");
                    }
                    if (level > 1) sb.Append(' ', level - 1);
                    sb.Append("))");
                    break;
                case PhpResource _: sb.Append("NULL"); break;
                default: sb.Append(Quote(PhpStrings.Str(v))); break;
            }
        }
    }
}
