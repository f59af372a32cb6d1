// Replacement for the PHP runtime the compiled class was made for: preg_match / preg_replace on .NET regular expressions.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using PHP.Core;
using PHP.Core.Reflection;

namespace PHP.Library
{
    public static class PerlRegExp
    {
        sealed class Compiled { public Regex Rx; public string[] Names; }

        static readonly Dictionary<string, Compiled> cache = new Dictionary<string, Compiled>();

        static Compiled Get(object pattern, string fn)
        {
            string p = PhpStrings.Str(pattern);
            lock (cache) if (cache.TryGetValue(p, out var hit)) return hit;
            string err = null; Compiled c = null;
            string s = p.TrimStart();
            if (s.Length == 0) err = "Empty regular expression";
            else if (char.IsLetterOrDigit(s[0]) || s[0] == '\\') err = "Delimiter must not be alphanumeric or backslash";
            else
            {
                char open = s[0], close = "([{<".IndexOf(open) is int k && k >= 0 ? ")]}>"[k] : open;
                int i = 1, depth = 1;
                for (; i < s.Length; i++)
                {
                    if (s[i] == '\\') { i++; continue; }
                    if (s[i] == close && open != close && --depth == 0) break;
                    if (s[i] == close && open == close) break;
                    if (s[i] == open && open != close) depth++;
                }
                if (i >= s.Length) err = open == close ? "No ending delimiter '" + open + "' found" : "No ending matching delimiter '" + close + "' found";
                else
                {
                    var opt = RegexOptions.None;
                    foreach (char f in s.Substring(i + 1))
                        switch (f)
                        {
                            case 'i': opt |= RegexOptions.IgnoreCase; break;
                            case 'm': opt |= RegexOptions.Multiline; break;
                            case 's': opt |= RegexOptions.Singleline; break;
                            case 'x': opt |= RegexOptions.IgnorePatternWhitespace; break;
                            // The D modifier is accepted but has no effect in this stub, so $
                            // still matches before a final newline. In PHP, D makes $ match only
                            // at the very end.
                            case 'u': case 'D': case 'S': case ' ': case '\n': case '\r': break;
                            // PHP also accepts U (ungreedy) and A (anchored), but in this stub
                            // they end in this warning.
                            default: err ??= "Unknown modifier '" + f + "'"; break;
                        }
                    if (err == null)
                        try
                        {
                            var names = new List<string> { null };
                            var body = Translate(s.Substring(1, i - 1), (opt & RegexOptions.IgnorePatternWhitespace) != 0, names);
                            c = new Compiled { Rx = new Regex(body, opt | RegexOptions.CultureInvariant), Names = names.ToArray() };
                        }
                        catch (ArgumentException e) { err = "Compilation failed: " + e.Message; }
                }
            }
            if (err != null) { PhpException.Warning(fn + "(): " + err); return null; }
            lock (cache) cache[p] = c;
            return c;
        }

        // PCRE numbers named groups in the order they open, so they are emitted as plain groups and named here.
        static string Translate(string p, bool x, List<string> names)
        {
            var sb = new StringBuilder(); bool cls = false;
            for (int i = 0; i < p.Length; i++)
            {
                char c = p[i];
                if (c == '\\' && i + 1 < p.Length)
                {
                    if (!cls && p[i + 1] == 'k' && i + 2 < p.Length && "<{'".IndexOf(p[i + 2]) >= 0)
                    {
                        int e = p.IndexOfAny(new[] { '>', '}', '\'' }, i + 3), g = e < 0 ? -1 : names.IndexOf(p.Substring(i + 3, e - i - 3));
                        if (g > 0) { sb.Append("(?:\\").Append(g).Append(')'); i = e; continue; }
                    }
                    sb.Append(c).Append(p[++i]); continue;
                }
                if (cls) { if (c == ']') cls = false; sb.Append(c); continue; }
                if (c == '[')
                {
                    cls = true; sb.Append(c);
                    if (i + 1 < p.Length && p[i + 1] == '^') sb.Append(p[++i]);
                    if (i + 1 < p.Length && p[i + 1] == ']') { sb.Append("\\]"); i++; }
                    continue;
                }
                if (x && c == '#') { int e = p.IndexOf('\n', i); if (e < 0) e = p.Length - 1; sb.Append(p, i, e - i + 1); i = e; continue; }
                if (c == '(')
                {
                    string rest = p.Substring(i);
                    if (!rest.StartsWith("(?") && !rest.StartsWith("(*")) { names.Add(null); sb.Append('('); continue; }
                    var m = Regex.Match(rest, @"^\(\?(?:P?<([A-Za-z_]\w*)>|'([A-Za-z_]\w*)')");
                    if (m.Success) { names.Add(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value); sb.Append('('); i += m.Length - 1; continue; }
                    m = Regex.Match(rest, @"^\(\?P=([A-Za-z_]\w*)\)");
                    if (m.Success && names.IndexOf(m.Groups[1].Value) is int g && g > 0) { sb.Append("(?:\\").Append(g).Append(')'); i += m.Length - 1; continue; }
                }
                sb.Append(c);
            }
            return sb.ToString();
        }

        public static int Match(object pattern, object data) => Match(pattern, data, out _);

        public static int Match(object pattern, object data, out PhpArray matches)
        {
            matches = null;
            var c = Get(pattern, "preg_match");
            if (c == null) return -1;
            var m = c.Rx.Match(PhpStrings.Str(data));
            matches = new PhpArray();
            if (!m.Success) return 0;
            int last = 0;
            for (int g = 1; g < m.Groups.Count; g++) if (m.Groups[g].Success) last = g;
            for (int g = 0; g <= last; g++)
            {
                string v = m.Groups[g].Success ? m.Groups[g].Value : "";
                if (g < c.Names.Length && c.Names[g] != null) matches[c.Names[g]] = v;
                matches[g] = v;
            }
            return 1;
        }

        public static object Replace(ScriptContext context, DObject self, Dictionary<string, object> definedVariables, object pattern, object replacement, object data)
        {
            pattern = PhpVariable.Dereference(pattern); replacement = PhpVariable.Dereference(replacement); data = PhpVariable.Dereference(data);
            if (data is PhpArray arr)
            {
                var r = new PhpArray();
                foreach (var kv in arr)
                {
                    var v = ReplaceOne(pattern, replacement, PhpStrings.Str(kv.Value));
                    if (v == null) return null;
                    r[kv.Key] = v;
                }
                return r;
            }
            return ReplaceOne(pattern, replacement, PhpStrings.Str(data));
        }

        static string ReplaceOne(object pattern, object replacement, string s)
        {
            if (!(pattern is PhpArray pa)) return ReplaceWith(pattern, PhpStrings.Str(replacement), s);
            var reps = replacement as PhpArray; var re = reps?.GetEnumerator();
            foreach (var kv in pa)
            {
                string rep = reps == null ? PhpStrings.Str(replacement) : re.MoveNext() ? PhpStrings.Str(re.Current.Value) : "";
                if ((s = ReplaceWith(kv.Value, rep, s)) == null) return null;
            }
            return s;
        }

        static string ReplaceWith(object pattern, string rep, string s)
        {
            var c = Get(pattern, "preg_replace");
            return c?.Rx.Replace(s, m => Substitute(rep, m));
        }

        static string Substitute(string rep, Match m)
        {
            var sb = new StringBuilder(); char last = '\0';
            for (int i = 0; i < rep.Length;)
            {
                char c = rep[i];
                if (c == '\\' || c == '$')
                {
                    if (last == '\\') { sb[sb.Length - 1] = c; i++; last = '\0'; continue; }
                    int j = i + 1; bool brace = c == '$' && j < rep.Length && rep[j] == '{';
                    if (brace) j++;
                    if (j < rep.Length && char.IsAsciiDigit(rep[j]))
                    {
                        int g = rep[j++] - '0';
                        if (j < rep.Length && char.IsAsciiDigit(rep[j])) g = g * 10 + rep[j++] - '0';
                        if (!brace || (j < rep.Length && rep[j] == '}'))
                        {
                            if (brace) j++;
                            if (g < m.Groups.Count && m.Groups[g].Success) sb.Append(m.Groups[g].Value);
                            i = j; last = '\0'; continue;
                        }
                    }
                }
                sb.Append(c); last = c; i++;
            }
            return sb.ToString();
        }
    }
}
