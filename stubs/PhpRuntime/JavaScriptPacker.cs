// Replacement for the PHP runtime the compiled class was made for: stand-in for the outside PHP class JavaScriptPacker.
// pack() minifies the script (comments and needless whitespace go, strings, templates and regex literals stay as
// they are); the encoding arguments of the outside class are taken but not acted on.
using System.Text;
using PHP.Core;
using PHP.Core.Reflection;

public sealed class JavaScriptPacker : PhpObject
{
    string script;

    public JavaScriptPacker(ScriptContext context, bool newInstance) : base(context, newInstance) { }

    // new JavaScriptPacker($script, $encoding = 62, $fastDecode = true, $specialChars = false)
    public JavaScriptPacker(ScriptContext context, DTypeDesc caller) : base(context, true)
    {
        script = PHP.Core.Convert.ObjectToString(context.Stack.PeekValue(1));
        context.Stack.RemoveFrame();
    }

    public object pack(ScriptContext context) => Minify(script ?? "");

    static bool IsWord(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '$' || c == '\\' || c > 127;

    static readonly string[] beforeRegex = { "return", "typeof", "case", "do", "else", "in", "instanceof", "new", "delete", "void", "throw", "yield", "await" };

    internal static string Minify(string s)
    {
        var o = new StringBuilder(s.Length);
        int i = 0, n = s.Length;
        bool space = false, newline = false, lastRegex = false;
        string last = null; // previous token
        while (i < n)
        {
            char c = s[i], next = i + 1 < n ? s[i + 1] : '\0';
            if (char.IsWhiteSpace(c)) { if (c == '\n' || c == '\r' || c == '\u2028' || c == '\u2029') newline = true; else space = true; i++; continue; }
            if (c == '/' && next == '/') { while (i < n && s[i] != '\n' && s[i] != '\r') i++; space = true; continue; }
            if (c == '/' && next == '*')
            {
                int end = s.IndexOf("*/", i + 2);
                end = end < 0 ? n : end + 2;
                if (s.IndexOf('\n', i, end - i) >= 0) newline = true; else space = true;
                i = end;
                continue;
            }
            int start = i;
            bool regex = false;
            if (c == '\'' || c == '"' || c == '`')
            {
                for (i++; i < n && s[i] != c; i++) if (s[i] == '\\') i++;
                i = i < n ? i + 1 : n;
            }
            else if (c == '/' && (last == null || (!IsWord(last[0]) && !lastRegex && last[0] != '\'' && last[0] != '"' && last[0] != '`' && ")]}".IndexOf(last[0]) < 0)
                || System.Array.IndexOf(beforeRegex, last) >= 0))
            {
                regex = true;
                bool inClass = false;
                for (i++; i < n && (s[i] != '/' || inClass) && s[i] != '\n'; i++)
                    if (s[i] == '\\') i++;
                    else if (s[i] == '[') inClass = true;
                    else if (s[i] == ']') inClass = false;
                for (i = i < n ? i + 1 : n; i < n && IsWord(s[i]); i++) { }
            }
            else if (IsWord(c)) while (i < n && IsWord(s[i])) i++;
            else i++;
            string tok = s.Substring(start, i - start);
            if (o.Length > 0 && (space || newline))
            {
                char a = o[o.Length - 1], b = tok[0];
                // a line break is kept where automatic semicolon insertion may depend on it
                if (newline && (IsWord(a) || ")]}'\"`+-/".IndexOf(a) >= 0) && (IsWord(b) || "([{+-!~'\"`/".IndexOf(b) >= 0)) o.Append('\n');
                else if ((IsWord(a) || lastRegex) && IsWord(b) || (a == '+' || a == '-') && b == a || a == '/' && (b == '/' || b == '*')) o.Append(' ');
            }
            o.Append(tok);
            last = tok; lastRegex = regex;
            space = newline = false;
        }
        return o.ToString();
    }
}
