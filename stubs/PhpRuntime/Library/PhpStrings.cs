// Replacement for the PHP runtime the compiled class was made for: PHP string functions.
using System;
using System.Globalization;
using System.Text;
using PHP.Core;
using Convert = PHP.Core.Convert;

namespace PHP.Library
{
    public static class PhpStrings
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        internal static string Str(object o)
        {
            o = PhpVariable.Dereference(o);
            return o is string s ? s : o is PhpBytes b ? b.ToString() : Convert.ObjectToString(o);
        }

        public static PhpArray Explode(string separator, string str)
        {
            if (string.IsNullOrEmpty(separator)) { PhpException.Warning("explode(): Empty delimiter"); return null; }
            var r = new PhpArray();
            foreach (var part in (str ?? "").Split(separator)) r.Add(part);
            return r;
        }

        public static object ImplodeGeneric(object glue, object pieces)
        {
            glue = PhpVariable.Dereference(glue); pieces = PhpVariable.Dereference(pieces);
            if (!(pieces is PhpArray) && glue is PhpArray) { var t = glue; glue = pieces; pieces = t; }
            if (!(pieces is PhpArray arr)) { PhpException.Warning("implode(): Invalid arguments passed"); return null; }
            var sb = new StringBuilder(); string g = Str(glue); bool first = true;
            foreach (var kv in arr) { if (!first) sb.Append(g); first = false; sb.Append(Str(kv.Value)); }
            return sb.ToString();
        }

        public static int Length(object str)
        {
            str = PhpVariable.Dereference(str);
            return str is PhpBytes b ? b.Data.Length : Encoding.UTF8.GetByteCount(Str(str));
        }

        public static string Repeat(object str, int count)
        {
            if (count < 0) { PhpException.Warning("str_repeat(): Second argument has to be greater than or equal to 0"); return null; }
            var s = Str(str); var sb = new StringBuilder(s.Length * count);
            for (int i = 0; i < count; i++) sb.Append(s);
            return sb.ToString();
        }

        public static object Replace(object search, object replace, object subject)
        {
            search = PhpVariable.Dereference(search); replace = PhpVariable.Dereference(replace); subject = PhpVariable.Dereference(subject);
            if (subject is PhpArray sa)
            {
                var r = new PhpArray();
                foreach (var kv in sa)
                {
                    var v = PhpVariable.Dereference(kv.Value);
                    r[kv.Key] = v is PhpArray ? PhpVariable.Copy(v, CopyReason.Assigned) : ReplaceIn(search, replace, Str(v));
                }
                return r;
            }
            return ReplaceIn(search, replace, Str(subject));
        }

        static string ReplaceIn(object search, object replace, string s)
        {
            if (!(search is PhpArray sa)) { var f = Str(search); return f.Length == 0 ? s : s.Replace(f, Str(replace), StringComparison.Ordinal); }
            var reps = replace as PhpArray;
            var re = reps?.GetEnumerator();
            foreach (var kv in sa)
            {
                string rep = reps == null ? Str(replace) : re.MoveNext() ? Str(re.Current.Value) : "";
                var f = Str(kv.Value);
                if (f.Length > 0) s = s.Replace(f, rep, StringComparison.Ordinal);
            }
            return s;
        }

        public static PhpArray Split(object str, int splitLength)
        {
            if (splitLength < 1) { PhpException.Warning("str_split(): The length of each segment must be greater than zero"); return null; }
            var s = Str(str); var r = new PhpArray();
            if (s.Length == 0) { r.Add(""); return r; }
            for (int i = 0; i < s.Length; i += splitLength) r.Add(s.Substring(i, Math.Min(splitLength, s.Length - i)));
            return r;
        }

        // htmlspecialchars(): & < > always, " unless ENT_NOQUOTES (0), ' with ENT_QUOTES (3).
        public static string HtmlSpecialChars(string str, int quoteStyle)
        {
            var sb = new StringBuilder();
            foreach (char c in str ?? "")
                sb.Append(c == '&' ? "&amp;" : c == '<' ? "&lt;" : c == '>' ? "&gt;" : c == '"' && (quoteStyle & 2) != 0 ? "&quot;" : c == '\'' && (quoteStyle & 1) != 0 ? "&#039;" : c.ToString());
            return sb.ToString();
        }

        // addslashes(): a backslash before ' " and \, NUL as \0.
        public static string AddSlashes(string str)
        {
            var sb = new StringBuilder();
            foreach (char c in str ?? "")
                sb.Append(c == '\0' ? "\\0" : c == '\'' || c == '"' || c == '\\' ? "\\" + c : c.ToString());
            return sb.ToString();
        }

        public static string StripTags(string str)
        {
            var s = str ?? ""; var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c != '<' || i + 1 >= s.Length || char.IsWhiteSpace(s[i + 1])) { sb.Append(c); continue; }
                if (string.CompareOrdinal(s, i, "<!--", 0, 4) == 0)
                {
                    int e = s.IndexOf("-->", i + 4, StringComparison.Ordinal);
                    i = e < 0 ? s.Length : e + 2; continue;
                }
                int depth = 1; char quote = '\0'; i++;
                for (; i < s.Length && depth > 0; i++)
                {
                    char d = s[i];
                    if (quote != '\0') { if (d == quote) quote = '\0'; }
                    else if (d == '"' || d == '\'') quote = d;
                    else if (d == '<') depth++;
                    else if (d == '>') depth--;
                }
                i--;
            }
            return sb.ToString();
        }

        static string Needle(object needle, string fn)
        {
            needle = PhpVariable.Dereference(needle);
            var n = needle is string || needle is PhpBytes ? Str(needle) : ((char)Convert.ObjectToInteger(needle)).ToString();
            if (n.Length == 0) PhpException.Warning(fn + "(): Empty needle");
            return n;
        }

        public static object Strstr(string haystack, object needle) => Find(haystack, needle, "strstr", StringComparison.Ordinal);

        public static object Stristr(string haystack, object needle) => Find(haystack, needle, "stristr", StringComparison.OrdinalIgnoreCase);

        static object Find(string haystack, object needle, string fn, StringComparison cmp)
        {
            var n = Needle(needle, fn); haystack ??= "";
            if (n.Length == 0) return false;
            int i = haystack.IndexOf(n, cmp);
            return i < 0 ? (object)false : haystack.Substring(i);
        }

        public static object Substring(object str, int offset) => Substring(str, offset, int.MaxValue);

        public static object Substring(object str, int offset, int length)
        {
            var s = Str(str); int len = s.Length, f = offset;
            long l = length;
            if (l < 0 && -l > len) return false;
            if (l > len) l = len;
            if (f > len) return false;
            if (f < 0 && -f > len) f = 0;
            if (l < 0 && l + len - f < 0) return false;
            if (f < 0) f = Math.Max(0, len + f);
            if (l < 0) l = Math.Max(0, len - f + l);
            if (f >= len) return false;
            if (f + l > len) l = len - f;
            return s.Substring(f, (int)l);
        }

        public static string ToLower(string str)
        {
            var a = (str ?? "").ToCharArray();
            for (int i = 0; i < a.Length; i++) if (a[i] >= 'A' && a[i] <= 'Z') a[i] = (char)(a[i] + 32);
            return new string(a);
        }

        public static string Trim(string str) => (str ?? "").Trim(' ', '\t', '\n', '\r', '\0', '\x0B');

        public static string UpperCaseFirst(string str)
        {
            if (string.IsNullOrEmpty(str) || str[0] < 'a' || str[0] > 'z') return str ?? "";
            return (char)(str[0] - 32) + str.Substring(1);
        }

        public static string Format(string format, params object[] args)
        {
            var sb = new StringBuilder(); int next = 0; format ??= ""; args ??= new object[0];
            for (int i = 0; i < format.Length; i++)
            {
                char c = format[i];
                if (c != '%') { sb.Append(c); continue; }
                if (++i >= format.Length) break;
                if (format[i] == '%') { sb.Append('%'); continue; }
                int st = i, argnum = -1;
                while (i < format.Length && char.IsAsciiDigit(format[i])) i++;
                if (i > st && i < format.Length && format[i] == '$') { argnum = int.Parse(format.Substring(st, i - st), Inv) - 1; i++; } else i = st;
                bool left = false, plus = false; char pad = ' ';
                for (; i < format.Length; i++)
                {
                    char f = format[i];
                    if (f == '-') left = true;
                    else if (f == '+') plus = true;
                    else if (f == '0') pad = '0';
                    else if (f == ' ') pad = ' ';
                    else if (f == '\'' && i + 1 < format.Length) pad = format[++i];
                    else break;
                }
                int width = 0, prec = -1;
                while (i < format.Length && char.IsAsciiDigit(format[i])) width = width * 10 + format[i++] - '0';
                if (i < format.Length && format[i] == '.') { prec = 0; i++; while (i < format.Length && char.IsAsciiDigit(format[i])) prec = prec * 10 + format[i++] - '0'; }
                if (i >= format.Length) break;
                char spec = format[i];
                int idx = argnum >= 0 ? argnum : next++;
                if (idx >= args.Length || idx < 0) { PhpException.Warning("sprintf(): Too few arguments"); return null; }
                object a = PhpVariable.Dereference(args[idx]);
                string body, sign = "";
                switch (spec)
                {
                    case 'd':
                    case 'u':
                        long v = ToLong(a);
                        if (spec == 'u') body = ((ulong)v).ToString(Inv);
                        else { body = Math.Abs((decimal)v).ToString(Inv); sign = v < 0 ? "-" : plus ? "+" : ""; }
                        break;
                    // This stub formats f with the invariant culture, so it always prints a dot.
                    // In PHP, f follows the locale and only F ignores it.
                    case 'f': case 'F': case 'e': case 'E':
                        double d = Convert.ObjectToDouble(a);
                        sign = d < 0 ? "-" : plus ? "+" : ""; d = Math.Abs(d);
                        int p = prec < 0 ? 6 : Math.Min(prec, 53);
                        if (spec == 'f' || spec == 'F') body = d.ToString("F" + p, Inv);
                        else
                        {
                            var m = d.ToString((spec == 'e' ? "e" : "E") + p, Inv); int ep = m.IndexOfAny(new[] { 'e', 'E' });
                            int ex = int.Parse(m.Substring(ep + 1), Inv);
                            body = m.Substring(0, ep + 1) + (ex < 0 ? "-" : "+") + Math.Abs(ex).ToString(Inv);
                        }
                        break;
                    case 'x': body = System.Convert.ToString(ToLong(a), 16); break;
                    case 'X': body = System.Convert.ToString(ToLong(a), 16).ToUpperInvariant(); break;
                    case 'o': body = System.Convert.ToString(ToLong(a), 8); break;
                    case 'b': body = System.Convert.ToString(ToLong(a), 2); break;
                    case 'c': sb.Append((char)ToLong(a)); continue;
                    case 's':
                        body = Str(a);
                        if (prec >= 0 && prec < body.Length) body = body.Substring(0, prec);
                        break;
                    // Specifiers that reach this branch print nothing in this stub but still use
                    // up an argument. That includes g and G, which PHP's sprintf formats.
                    default: continue;
                }
                int fill = width - body.Length - sign.Length;
                if (fill <= 0) sb.Append(sign).Append(body);
                else if (left) sb.Append(sign).Append(body).Append(pad, fill);
                else if (pad == '0') sb.Append(sign).Append('0', fill).Append(body);
                else sb.Append(pad, fill).Append(sign).Append(body);
            }
            return sb.ToString();
        }

        static long ToLong(object a)
        {
            if (a is double d) return double.IsNaN(d) || double.IsInfinity(d) ? 0 : (long)d;
            if (a is long l) return l;
            if (a is string s) { var x = Convert.ObjectToDouble(s); if (Math.Abs(x) > int.MaxValue && Math.Abs(x) < 9.2e18) return (long)x; }
            return Convert.ObjectToInteger(a);
        }
    }
}
