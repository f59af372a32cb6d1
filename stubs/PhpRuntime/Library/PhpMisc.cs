// Replacement for the PHP runtime the compiled class was made for: math, md5, version_compare, defined, function_exists, error_reporting, output buffering, time.
using System;
using System.Globalization;
using System.Text;
using PHP.Core;
using Convert = PHP.Core.Convert;

namespace PHP.Library
{
    public static class PhpMath
    {
        public static object Abs(object x)
        {
            x = PhpVariable.Dereference(x);
            if (x is double d) return Math.Abs(d);
            if (x is long l) return l == long.MinValue ? -(double)l : Math.Abs(l);
            double dv = Convert.ObjectToDouble(x); int iv = Convert.ObjectToInteger(x);
            if (iv != dv || iv == int.MinValue) return Math.Abs(dv);
            return Math.Abs(iv);
        }

        public static double Ceiling(double x) => Math.Ceiling(x);
        public static double Floor(double x) => Math.Floor(x);
        public static double Round(double x) => Round(x, 0);

        // Pre-rounds to 15 significant digits first, as PHP does, so 1.955 rounds to 1.96.
        public static double Round(double x, int precision)
        {
            if (double.IsNaN(x) || double.IsInfinity(x)) return x;
            double f = Math.Pow(10, Math.Abs(precision));
            double t = precision >= 0 ? x * f : x / f;
            if (double.IsInfinity(t) || Math.Abs(t) >= 1e15) return x;
            t = Math.Round(double.Parse(t.ToString("G15", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture), MidpointRounding.AwayFromZero);
            return precision >= 0 ? t / f : t * f;
        }
    }

    public static class PhpHash
    {
        public static string MD5(PhpBytes data) =>
            System.Convert.ToHexStringLower(System.Security.Cryptography.MD5.HashData(data?.Data ?? new byte[0]));
    }

    public static class Misc
    {
        public static object VersionCompare(string version1, string version2) => Compare(version1 ?? "", version2 ?? "");

        static bool Dig(char c) => c >= '0' && c <= '9';

        static string Canonical(string v)
        {
            var sb = new StringBuilder().Append(v[0]); char lp = v[0];
            for (int k = 1; k < v.Length; k++)
            {
                char c = v[k];
                bool sep = sb[sb.Length - 1] == '.';
                if (c == '-' || c == '_' || c == '+') { if (!sep) sb.Append('.'); }
                else if ((!Dig(lp) && lp != '.' && Dig(c)) || (Dig(lp) && !Dig(c) && c != '.')) { if (!sep) sb.Append('.'); sb.Append(c); }
                else if (!char.IsAsciiLetterOrDigit(c)) { if (!sep) sb.Append('.'); }
                else sb.Append(c);
                lp = c;
            }
            return sb.ToString();
        }

        static readonly string[] Forms = { "dev", "alpha", "a", "beta", "b", "RC", "rc", "#", "pl", "p" };
        static readonly int[] Orders = { 0, 1, 1, 2, 2, 3, 3, 4, 5, 5 };

        static int Special(string a, string b)
        {
            int fa = -6, fb = -6;
            for (int i = 0; i < Forms.Length; i++) if (a.StartsWith(Forms[i], StringComparison.Ordinal)) { fa = Orders[i]; break; }
            for (int i = 0; i < Forms.Length; i++) if (b.StartsWith(Forms[i], StringComparison.Ordinal)) { fb = Orders[i]; break; }
            return Math.Sign(fa - fb);
        }

        static long Number(string s)
        {
            long n = 0;
            foreach (char c in s) { if (!Dig(c)) break; n = n > long.MaxValue / 10 - 1 ? long.MaxValue : n * 10 + c - '0'; }
            return n;
        }

        static int Compare(string v1, string v2)
        {
            if (v1.Length == 0 || v2.Length == 0) return v1.Length == 0 && v2.Length == 0 ? 0 : v1.Length == 0 ? -1 : 1;
            string[] a = Canonical(v1).Split('.'), b = Canonical(v2).Split('.');
            int cmp = 0, i = 0;
            for (; ; i++)
            {
                string p = a[i], q = b[i];
                bool dp = p.Length > 0 && Dig(p[0]), dq = q.Length > 0 && Dig(q[0]);
                if (dp && dq) cmp = Math.Sign(Number(p).CompareTo(Number(q)));
                else if (!dp && !dq) cmp = Special(p, q);
                else cmp = dp ? Special("#N#", q) : Special(p, "#N#");
                if (cmp != 0 || i + 1 >= a.Length || i + 1 >= b.Length) break;
            }
            if (cmp == 0)
            {
                if (i + 1 < a.Length) cmp = a[i + 1].Length > 0 && Dig(a[i + 1][0]) ? 1 : Compare(string.Join(".", a, i + 1, a.Length - i - 1), "#N#");
                else if (i + 1 < b.Length) cmp = b[i + 1].Length > 0 && Dig(b[i + 1][0]) ? -1 : Compare("#N#", string.Join(".", b, i + 1, b.Length - i - 1));
            }
            return cmp;
        }
    }

    public static class PhpConstants
    {
        public static bool Defined(ScriptContext context, string name) => (context ?? ScriptContext.CurrentContext).Constants.ContainsKey(name ?? "");
    }

    public static class PhpFunctions
    {
        public static bool Exists(string name) => PhpFunctionTable.TryGet(name, out _);
    }

    public static class PhpIni
    {
        public static int ErrorReporting(int level)
        {
            var c = ScriptContext.CurrentContext; int old = c.ErrorReportingLevel;
            c.ErrorReportingLevel = level;
            return old;
        }
    }

    public static class Output
    {
        public static bool Start() { ScriptContext.CurrentContext.StartBuffering(); return true; }
        public static bool EndAndClean() => ScriptContext.CurrentContext.EndAndCleanBuffer();
    }

    public static class PhpDateTime
    {
        public static int Time() => (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        public static object MicroTime(bool getAsFloat)
        {
            long us = (DateTime.UtcNow - DateTime.UnixEpoch).Ticks / 10;
            if (getAsFloat) return us / 1e6;
            return (us % 1000000 / 1e6).ToString("F8", CultureInfo.InvariantCulture) + " " + (us / 1000000).ToString(CultureInfo.InvariantCulture);
        }

        public static int MakeTime(int hour, int minute, int second, int month, int day, int year)
        {
            if (year >= 0 && year < 70) year += 2000; else if (year >= 70 && year <= 100) year += 1900;
            try
            {
                var t = new DateTime(year, 1, 1).AddMonths(month - 1).AddDays(day - 1).AddHours(hour).AddMinutes(minute).AddSeconds(second);
                return (int)new DateTimeOffset(t, TimeZoneInfo.Local.GetUtcOffset(t)).ToUnixTimeSeconds();
            }
            catch (ArgumentException) { PhpException.Warning("mktime(): date out of range"); return -1; }
        }
    }
}
