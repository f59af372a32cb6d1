// Replacement for the PHP runtime the compiled class was made for: exec, popen/pclose, escapeshellcmd, getenv, gethostbynamel, base64 and parse_url.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using PHP.Core;

namespace PHP.Library
{
    public static class Shell
    {
        internal static Process Start(string command, bool readOutput, bool writeInput)
        {
            var psi = new ProcessStartInfo(OperatingSystem.IsWindows() ? "cmd.exe" : "/bin/sh")
            { UseShellExecute = false, RedirectStandardOutput = readOutput, RedirectStandardInput = writeInput };
            psi.ArgumentList.Add(OperatingSystem.IsWindows() ? "/c" : "-c");
            psi.ArgumentList.Add(command ?? "");
            try { return Process.Start(psi); }
            catch (Exception e) { PhpException.Warning("Unable to fork [" + command + "]: " + e.Message); return null; }
        }

        public static string Exec(string command) { PhpArray output = null; return Exec(command, ref output, out _); }

        public static string Exec(string command, ref PhpArray output) => Exec(command, ref output, out _);

        public static string Exec(string command, ref PhpArray output, out int returnValue)
        {
            returnValue = -1;
            var p = Start(command, true, false);
            if (p == null) return null;
            string text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            returnValue = p.ExitCode;
            p.Dispose();
            output ??= new PhpArray();
            string last = "";
            if (text.Length > 0)
                foreach (var line in (text.EndsWith("\n") ? text.Substring(0, text.Length - 1) : text).Split('\n'))
                    output.Add(last = line.TrimEnd(' ', '\t', '\n', '\r', '\v', '\f'));
            return last;
        }

        /// <summary>
        /// This stub always escapes with a backslash and leaves the byte \xFF alone. PHP's
        /// escapeshellcmd also escapes \xFF, and on Windows it uses a caret instead and escapes %
        /// and ! as well.
        /// </summary>
        public static string EscapeShellCmd(string command)
        {
            var s = command ?? ""; var sb = new StringBuilder(s.Length * 2); int pair = -1;
            for (int x = 0; x < s.Length; x++)
            {
                char c = s[x];
                if (c == '"' || c == '\'')
                {
                    if (pair < 0 && (pair = s.IndexOf(c, x + 1)) >= 0) { }
                    else if (pair >= 0 && s[pair] == c) pair = -1;
                    else sb.Append('\\');
                }
                else if ("#&;`|*?~<>^()[]{}$\\\n".IndexOf(c) >= 0) sb.Append('\\');
                sb.Append(c);
            }
            return sb.ToString();
        }

        public static string GetEnvironmentVariable(string name) => string.IsNullOrEmpty(name) ? null : Environment.GetEnvironmentVariable(name);
    }

    // The read or write end of a popen()ed command.
    sealed class PipeResource : StreamResource
    {
        readonly Process process;
        public PipeResource(Process p, bool read) : base(read ? p.StandardOutput.BaseStream : p.StandardInput.BaseStream, false) { process = p; }

        public int CloseAndWait()
        {
            base.Close();
            process.WaitForExit();
            int code = process.ExitCode;
            process.Dispose();
            return code;
        }

        public override void Close() { if (IsValid) CloseAndWait(); }
    }

    public static class Processes
    {
        public static PhpResource OpenPipe(string command, string mode)
        {
            bool read = (mode ?? "").StartsWith("r"), write = (mode ?? "").StartsWith("w");
            if (!read && !write) { PhpException.Warning("popen(" + command + "," + mode + "): Invalid argument"); return null; }
            var p = Shell.Start(command, read, write);
            return p == null ? null : new PipeResource(p, read);
        }

        public static int ClosePipe(PhpResource pipeHandle)
        {
            if (pipeHandle is PipeResource p && p.IsValid) return p.CloseAndWait();
            PhpException.Warning("pclose(): supplied resource is not a valid stream resource");
            return -1;
        }
    }

    public static class Dns
    {
        public static object GetHostByNameList(string host)
        {
            try
            {
                var r = new PhpArray();
                foreach (var a in System.Net.Dns.GetHostAddresses(host ?? ""))
                    if (a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) r.Add(a.ToString());
                return r.Count > 0 ? r : (object)false;
            }
            catch (Exception e) when (e is System.Net.Sockets.SocketException || e is ArgumentException) { return false; }
        }
    }

    public static class Web
    {
        const string B64 = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";

        public static string EncodeBase64(PhpBytes data) => System.Convert.ToBase64String(data?.Data ?? new byte[0]);

        // Non-strict like PHP: characters outside the alphabet are skipped; only a misplaced '=' fails.
        public static PhpBytes DecodeBase64(string encoded)
        {
            var ms = new MemoryStream(); int acc = 0, n = 0;
            foreach (char c in encoded ?? "")
            {
                if (c == '=') { if (n % 4 == 1) return null; continue; }
                int v = B64.IndexOf(c);
                if (v < 0) continue;
                acc = (acc << 6) | v;
                if (++n % 4 == 0) { ms.WriteByte((byte)(acc >> 16)); ms.WriteByte((byte)(acc >> 8)); ms.WriteByte((byte)acc); acc = 0; }
            }
            if (n % 4 == 2) ms.WriteByte((byte)(acc >> 4));
            else if (n % 4 == 3) { ms.WriteByte((byte)(acc >> 10)); ms.WriteByte((byte)(acc >> 2)); }
            return new PhpBytes(ms.ToArray());
        }

        static readonly Regex UrlRx = new Regex(@"^(?:(?<scheme>[A-Za-z][A-Za-z0-9+.\-]*):)?(?://(?<auth>[^/?#]*))?(?<path>[^?#]*)(?:\?(?<query>[^#]*))?(?:#(?<fragment>.*))?$", RegexOptions.Singleline);

        public static object ParseUrl(string url)
        {
            url ??= "";
            var m = UrlRx.Match(url);
            if (!m.Success) return false;
            var r = new PhpArray();
            string scheme = m.Groups["scheme"].Success ? m.Groups["scheme"].Value : null, path = m.Groups["path"].Value;
            // "host:80/path" has no scheme: PHP reads a digits-only part after the colon as a port.
            if (scheme != null && !m.Groups["auth"].Success && Regex.Match(path, @"^(\d+)(/.*)?$") is var pm && pm.Success)
            {
                r["host"] = Clean(scheme);
                if (!AddPort(r, pm.Groups[1].Value)) return false;
                path = pm.Groups[2].Value; scheme = null;
            }
            else if (scheme != null) r["scheme"] = Clean(scheme);
            if (m.Groups["auth"].Success)
            {
                string auth = m.Groups["auth"].Value; int at = auth.LastIndexOf('@');
                if (at >= 0)
                {
                    string ui = auth.Substring(0, at); int c = ui.IndexOf(':');
                    r["user"] = Clean(c < 0 ? ui : ui.Substring(0, c));
                    if (c >= 0) r["pass"] = Clean(ui.Substring(c + 1));
                    auth = auth.Substring(at + 1);
                }
                string host = auth, port = null;
                int close = auth.StartsWith("[") ? auth.IndexOf(']') : -1, colon = auth.IndexOf(':', close < 0 ? 0 : close);
                if (colon >= 0) { host = auth.Substring(0, colon); port = auth.Substring(colon + 1); }
                if (host.Length == 0 && scheme != null) return false;
                if (host.Length > 0) r["host"] = Clean(host);
                if (!string.IsNullOrEmpty(port) && !AddPort(r, port)) return false;
                // Order as PHP: scheme, host, port, user, pass.
                foreach (var k in new[] { "user", "pass" }) if (r.ContainsKey(k)) { var v = r[k]; r.Remove(k); r[k] = v; }
            }
            if (path.Length > 0) r["path"] = Clean(path);
            if (m.Groups["query"].Success) r["query"] = Clean(m.Groups["query"].Value);
            if (m.Groups["fragment"].Success) r["fragment"] = Clean(m.Groups["fragment"].Value);
            return r;
        }

        static bool AddPort(PhpArray r, string port)
        {
            if (!Regex.IsMatch(port, @"^\d{1,5}$") || !int.TryParse(port, NumberStyles.None, CultureInfo.InvariantCulture, out int p) || p < 1 || p > 65535) return false;
            r["port"] = p;
            return true;
        }

        static string Clean(string s) => Regex.Replace(s, @"[\x00-\x1F\x7F]", "_");
    }
}
