// Replacement for the PHP runtime the compiled class was made for: PHP 5 conversions, copies and loose comparison.
using System;
using System.Globalization;
using System.Linq;
using PHP.Core.Reflection;

namespace PHP.Core
{
    public static class Convert
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public static bool ObjectToBoolean(object obj)
        {
            switch (PhpVariable.Dereference(obj))
            {
                case null: return false;
                case bool b: return b;
                case int i: return i != 0;
                case long l: return l != 0;
                case double d: return d != 0.0;
                case string s: return s.Length != 0 && s != "0";
                case PhpBytes pb: return pb.Data.Length > 1 || (pb.Data.Length == 1 && pb.Data[0] != (byte)'0');
                case PhpArray a: return a.Count != 0;
                default: return true;
            }
        }

        public static int ObjectToInteger(object obj)
        {
            switch (PhpVariable.Dereference(obj))
            {
                case null: return 0;
                case bool b: return b ? 1 : 0;
                case int i: return i;
                case long l: return unchecked((int)l);
                case double d: return double.IsNaN(d) || double.IsInfinity(d) || Math.Abs(d) >= 9.2e18 ? 0 : unchecked((int)(long)d);
                case string s: return StringToInteger(s);
                case PhpBytes pb: return StringToInteger(pb.ToString());
                case PhpArray a: return a.Count != 0 ? 1 : 0;
                case PhpResource r: return r.Id;
                // Objects give 1 here with no message, whereas PHP 5 also raises the notice
                // "Object of class ... could not be converted to int"; ToNumber and ObjectToDouble
                // inherit this through their fallback case.
                default: return 1;
            }
        }

        public static double ObjectToDouble(object obj)
        {
            object n = ToNumber(obj);
            return n is int i ? i : (double)n;
        }

        public static string ObjectToString(object obj)
        {
            switch (PhpVariable.Dereference(obj))
            {
                case null: return "";
                case string s: return s;
                case bool b: return b ? "1" : "";
                case int i: return i.ToString(Inv);
                case long l: return l.ToString(Inv);
                case double d: return DoubleToString(d);
                case PhpArray _: PhpException.Notice("Array to string conversion"); return "Array";
                case DObject o:
                    var m = o.GetType().GetMethod("__toString", new[] { typeof(ScriptContext) });
                    if (m != null) return ObjectToString(m.Invoke(o, new object[] { ScriptContext.CurrentContext }));
                    PhpException.Error("Object of class " + o.GetType().Name + " could not be converted to string");
                    return "";
                default: return obj.ToString();
            }
        }

        public static PhpBytes ObjectToPhpBytes(object obj)
        {
            obj = PhpVariable.Dereference(obj);
            return obj as PhpBytes ?? new PhpBytes(ObjectToString(obj));
        }

        // How PHP prints a double: 14 significant digits, exponent form below 1E-4 and from 1E+14.
        internal static string DoubleToString(double d)
        {
            if (double.IsNaN(d)) return "NAN";
            if (double.IsInfinity(d)) return d > 0 ? "INF" : "-INF";
            if (d == 0) return double.IsNegative(d) ? "-0" : "0";
            string e = Math.Abs(d).ToString("E13", Inv);      // d.dddddddddddddE+xxx
            string digits = (e[0] + e.Substring(2, 13)).TrimEnd('0');
            int exp = int.Parse(e.Substring(16), Inv);
            string sign = d < 0 ? "-" : "";
            if (exp < -4 || exp >= 14)
                return sign + digits[0] + "." + (digits.Length > 1 ? digits.Substring(1) : "0") + "E" + (exp < 0 ? "-" : "+") + Math.Abs(exp);
            if (exp < 0) return sign + "0." + new string('0', -exp - 1) + digits;
            if (digits.Length <= exp + 1) return sign + digits + new string('0', exp + 1 - digits.Length);
            return sign + digits.Substring(0, exp + 1) + "." + digits.Substring(exp + 1);
        }

        // PHP 5 (int)"..." is strtol: leading whitespace, sign and digits; saturates on overflow.
        static int StringToInteger(string s)
        {
            int p = SkipWhite(s, 0);
            bool neg = false;
            if (p < s.Length && (s[p] == '+' || s[p] == '-')) neg = s[p++] == '-';
            long v = 0;
            for (; p < s.Length && s[p] >= '0' && s[p] <= '9'; p++)
                if ((v = v * 10 + (s[p] - '0')) > int.MaxValue + 1L) break;
            v = neg ? -v : v;
            return (int)Math.Clamp(v, int.MinValue, int.MaxValue);
        }

        static int SkipWhite(string s, int p)
        {
            while (p < s.Length && (s[p] == ' ' || s[p] == '\t' || s[p] == '\n' || s[p] == '\r' || s[p] == '\v' || s[p] == '\f')) p++;
            return p;
        }

        // Longest numeric prefix of s: 0 none, 1 int (in i), 2 double (in d). whole: nothing follows it.
        internal static int ParseNumber(string s, out int i, out double d, out bool whole)
        {
            int p = SkipWhite(s, 0), start = p, n = s.Length;
            i = 0; d = 0; whole = false;
            // Hexadecimal text is not recognised: "0x1A" stops at the x, so the result is 1 with i
            // = 0 and whole false. PHP 5 treats such strings as numeric in arithmetic and when
            // loosely comparing two strings.
            if (p < n && (s[p] == '+' || s[p] == '-')) p++;
            int ds = p;
            while (p < n && char.IsAsciiDigit(s[p])) p++;
            bool isDouble = false;
            if (p < n && s[p] == '.')
            {
                int q = p + 1;
                while (q < n && char.IsAsciiDigit(s[q])) q++;
                if (p > ds || q > p + 1) { isDouble = true; p = q; }
            }
            if (p == ds) return 0;
            if (p < n && (s[p] == 'e' || s[p] == 'E'))
            {
                int q = p + 1;
                if (q < n && (s[q] == '+' || s[q] == '-')) q++;
                if (q < n && char.IsAsciiDigit(s[q])) { while (q < n && char.IsAsciiDigit(s[q])) q++; p = q; isDouble = true; }
            }
            whole = p == n;
            string t = s.Substring(start, p - start);
            if (!isDouble && int.TryParse(t, NumberStyles.AllowLeadingSign, Inv, out i)) { d = i; return 1; }
            d = double.Parse(t, NumberStyles.Float, Inv);
            return 2;
        }

        // A PHP number (boxed int or double) for arithmetic: strings by their numeric prefix.
        internal static object ToNumber(object obj)
        {
            switch (PhpVariable.Dereference(obj))
            {
                case int i: return i;
                case double d: return d;
                case long l: return l >= int.MinValue && l <= int.MaxValue ? (object)(int)l : (double)l;
                case string s:
                    int k = ParseNumber(s, out int iv, out double dv, out _);
                    return k == 1 ? iv : k == 2 ? (object)dv : 0;
                case PhpBytes pb: return ToNumber(pb.ToString());
                case var o: return ObjectToInteger(o);
            }
        }

        // new C / class name look-up: classes declared in the context, then stand-in classes of this runtime.
        public static DTypeDesc StringToTypeDesc(string name, ResolveTypeFlags flags, DTypeDesc caller, ScriptContext context, NamingContext nameContext, object[] genericArgs)
        {
            name = (name ?? "").TrimStart('\\');
            // Only the context's own ResolveType is consulted. The caller, the naming context, the
            // generic arguments and every flag except ThrowErrors are ignored, so no autoloader is
            // tried, whereas PHP calls registered autoloaders before reporting a missing class.
            var found = (context ?? ScriptContext.CurrentContext).ResolveType(name);
            if (found == null && (flags & ResolveTypeFlags.ThrowErrors) != 0) PhpException.Error("Class '" + name + "' not found");
            return found;
        }
    }

    public static class PhpVariable
    {
        public static object Dereference(object o) => o is PhpReference r ? r.value : o;

        public static object Copy(object obj, CopyReason reason)
        {
            if (!(obj is PhpArray a)) return obj;
            if (reason == CopyReason.ReturnedByCopy && a.InplaceCopyOnReturn) { a.InplaceCopyOnReturn = false; return a; }
            return a.DeepCopy();
        }

        public static bool IsEmpty(object obj) => !Convert.ObjectToBoolean(obj);

        internal static bool IsString(object o) => o is string || o is PhpBytes;
    }

    public class PhpComparer
    {
        public static bool CompareEq(object x, object y) => CompareOp(x, y) == 0;

        public static int CompareOp(object x, object y, bool throwOnError) => CompareOp(x, y);

        // PHP 5 loose comparison (zend compare_function); -1, 0 or 1.
        public static int CompareOp(object x, object y)
        {
            x = PhpVariable.Dereference(x);
            y = PhpVariable.Dereference(y);
            if (x == null && y == null) return 0;
            if (x == null && PhpVariable.IsString(y)) return Math.Sign(string.CompareOrdinal("", Convert.ObjectToString(y)));
            if (y == null && PhpVariable.IsString(x)) return Math.Sign(string.CompareOrdinal(Convert.ObjectToString(x), ""));
            if (x == null || y == null || x is bool || y is bool)
                return Convert.ObjectToBoolean(x).CompareTo(Convert.ObjectToBoolean(y));
            if (PhpVariable.IsString(x) && PhpVariable.IsString(y))
            {
                string a = Convert.ObjectToString(x), b = Convert.ObjectToString(y);
                if (Convert.ParseNumber(a, out _, out _, out bool wa) != 0 && wa && Convert.ParseNumber(b, out _, out _, out bool wb) != 0 && wb)
                    return CompareNumbers(Convert.ToNumber(a), Convert.ToNumber(b));
                return Math.Sign(string.CompareOrdinal(a, b));
            }
            if (x is PhpArray ax) return y is PhpArray ay ? CompareArrays(ax, ay) : 1;
            if (y is PhpArray) return -1;
            if (x is DObject || y is DObject)
            {
                if (ReferenceEquals(x, y)) return 0;
                if (x is DObject ox && y is DObject oy && ox.GetType() == oy.GetType()) return CompareArrays(ox.RuntimeFields, oy.RuntimeFields);
                return x is DObject ? 1 : -1;
            }
            return CompareNumbers(Convert.ToNumber(x), Convert.ToNumber(y));
        }

        static int CompareNumbers(object a, object b)
        {
            if (a is int i && b is int j) return i.CompareTo(j);
            double p = a is int ai ? ai : (double)a, q = b is int bi ? bi : (double)b;
            return p < q ? -1 : p > q ? 1 : 0;
        }

        // Arrays: fewer items is smaller; else item by item over x's keys; a key missing in y makes them uncomparable (1).
        static int CompareArrays(PhpArray x, PhpArray y)
        {
            if (x.Count != y.Count) return x.Count < y.Count ? -1 : 1;
            foreach (var e in x.list)
            {
                if (!y.TryGetRaw(e.Key, out var w)) return 1;
                int c = CompareOp(e.Value, w);
                if (c != 0) return c;
            }
            return 0;
        }

        internal static bool StrictEquals(object x, object y)
        {
            x = PhpVariable.Dereference(x);
            y = PhpVariable.Dereference(y);
            if (x == null || y == null) return x == null && y == null;
            if ((x is int || x is long) && (y is int || y is long)) return System.Convert.ToInt64(x) == System.Convert.ToInt64(y);
            if (x is double a && y is double b) return a == b;
            if (x is bool p && y is bool q) return p == q;
            if (PhpVariable.IsString(x) && PhpVariable.IsString(y)) return Convert.ObjectToString(x) == Convert.ObjectToString(y);
            if (x is PhpArray ax && y is PhpArray ay)
                return ax.Count == ay.Count && ax.list.Zip(ay.list).All(t => Equals(t.First.Key, t.Second.Key) && StrictEquals(t.First.Value, t.Second.Value));
            return ReferenceEquals(x, y);
        }
    }
}
