// Replacement for the PHP runtime the compiled class was made for: file, directory, glob and chmod functions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using PHP.Core;

namespace PHP.Library
{
    // A stream handle (file or pipe); fread gives a string unless the file was opened with 'b'.
    class StreamResource : PhpResource
    {
        public Stream Stream; public bool Binary;
        public StreamResource(Stream stream, bool binary) : base("stream") { Stream = stream; Binary = binary; }
        public override void Close() { Stream?.Dispose(); Stream = null; base.Close(); }
    }

    sealed class DirectoryResource : PhpResource
    {
        public readonly List<string> Entries = new List<string> { ".", ".." };
        public int Position;
        public DirectoryResource(string path) : base("stream")
        {
            foreach (var e in Directory.EnumerateFileSystemEntries(path)) Entries.Add(Path.GetFileName(e));
        }
    }

    public static class PhpFile
    {
        static bool Fail(string message) { PhpException.Warning(message); return false; }

        public static PhpResource Open(string path, string mode)
        {
            mode ??= ""; string m = mode.Replace("b", "").Replace("t", "");
            FileMode fm; FileAccess fa;
            switch (m)
            {
                case "r": fm = FileMode.Open; fa = FileAccess.Read; break;
                case "r+": fm = FileMode.Open; fa = FileAccess.ReadWrite; break;
                case "w": fm = FileMode.Create; fa = FileAccess.Write; break;
                case "w+": fm = FileMode.Create; fa = FileAccess.ReadWrite; break;
                case "a": fm = FileMode.Append; fa = FileAccess.Write; break;
                case "a+": fm = FileMode.OpenOrCreate; fa = FileAccess.ReadWrite; break;
                case "x": fm = FileMode.CreateNew; fa = FileAccess.Write; break;
                case "x+": fm = FileMode.CreateNew; fa = FileAccess.ReadWrite; break;
                case "c": fm = FileMode.OpenOrCreate; fa = FileAccess.Write; break;
                case "c+": fm = FileMode.OpenOrCreate; fa = FileAccess.ReadWrite; break;
                default: PhpException.Warning("fopen(" + path + "): failed to open stream: invalid mode '" + mode + "'"); return null;
            }
            try
            {
                var fs = new FileStream(path ?? "", fm, fa, FileShare.ReadWrite | FileShare.Delete);
                if (m == "a+") fs.Seek(0, SeekOrigin.End);
                return new StreamResource(fs, mode.Contains('b'));
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
            {
                PhpException.Warning("fopen(" + path + "): failed to open stream: " + e.Message);
                return null;
            }
        }

        static StreamResource Stream(PhpResource handle, string fn)
        {
            var s = handle as StreamResource;
            if (s == null || !s.IsValid) PhpException.Warning(fn + "(): supplied resource is not a valid stream resource");
            return s != null && s.IsValid ? s : null;
        }

        public static object Read(PhpResource handle, int length)
        {
            var s = Stream(handle, "fread");
            if (s == null) return false;
            if (length <= 0) return Fail("fread(): Length parameter must be greater than 0");
            try
            {
                var buf = new byte[length]; int n = 0, r;
                while (n < length && (r = s.Stream.Read(buf, n, length - n)) > 0) n += r;
                Array.Resize(ref buf, n);
                return s.Binary ? new PhpBytes(buf) : (object)Encoding.UTF8.GetString(buf);
            }
            catch (Exception e) when (e is IOException || e is NotSupportedException) { return Fail("fread(): " + e.Message); }
        }

        public static object Write(PhpResource handle, object data)
        {
            var s = Stream(handle, "fwrite");
            if (s == null) return false;
            var bytes = PHP.Core.Convert.ObjectToPhpBytes(PhpVariable.Dereference(data)).Data;
            try { s.Stream.Write(bytes, 0, bytes.Length); s.Stream.Flush(); return bytes.Length; }
            catch (Exception e) when (e is IOException || e is NotSupportedException) { return Fail("fwrite(): " + e.Message); }
        }

        public static bool Close(PhpResource handle)
        {
            var s = Stream(handle, "fclose");
            if (s == null) return false;
            s.Close();
            return true;
        }

        public static bool Exists(string path) => !string.IsNullOrEmpty(path) && (File.Exists(path) || Directory.Exists(path));
        public static bool IsDirectory(string path) => !string.IsNullOrEmpty(path) && Directory.Exists(path);

        [DllImport("libc", EntryPoint = "access", SetLastError = true)]
        static extern int access(string path, int mode);

        public static bool IsWritable(string path)
        {
            if (!Exists(path)) return false;
            if (!OperatingSystem.IsWindows()) return access(path, 2) == 0;
            return Directory.Exists(path) || !new FileInfo(path).IsReadOnly;
        }

        public static int GetSize(string path)
        {
            if (!string.IsNullOrEmpty(path) && File.Exists(path)) return (int)new FileInfo(path).Length;
            if (!IsDirectory(path)) PhpException.Warning("filesize(): stat failed for " + path);
            return -1;
        }

        public static int GetModificationTime(string path)
        {
            if (!Exists(path)) { PhpException.Warning("filemtime(): stat failed for " + path); return -1; }
            return (int)new DateTimeOffset(File.GetLastWriteTimeUtc(path)).ToUnixTimeSeconds();
        }

        public static bool Rename(string oldPath, string newPath)
        {
            try
            {
                if (Directory.Exists(oldPath)) Directory.Move(oldPath, newPath);
                else if (File.Exists(oldPath)) File.Move(oldPath, newPath, true);
                else return Fail("rename(" + oldPath + "," + newPath + "): No such file or directory");
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException) { return Fail("rename(" + oldPath + "," + newPath + "): " + e.Message); }
        }

        public static bool Delete(string path)
        {
            if (IsDirectory(path)) return Fail("unlink(" + path + "): Is a directory");
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return Fail("unlink(" + path + "): No such file or directory");
            try { File.Delete(path); return true; }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { return Fail("unlink(" + path + "): " + e.Message); }
        }
    }

    public static class PhpDirectory
    {
        public static PhpResource Open(string directory)
        {
            try { if (IsDir(directory)) return new DirectoryResource(directory); }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { }
            PhpException.Warning("opendir(" + directory + "): failed to open dir");
            return null;
        }

        static bool IsDir(string p) => !string.IsNullOrEmpty(p) && Directory.Exists(p);

        public static object Read(PhpResource handle)
        {
            if (!(handle is DirectoryResource d) || !d.IsValid) { PhpException.Warning("readdir(): supplied argument is not a valid Directory resource"); return false; }
            return d.Position < d.Entries.Count ? d.Entries[d.Position++] : (object)false;
        }

        public static void Close(PhpResource handle)
        {
            if (handle is DirectoryResource d) d.Close();
            else PhpException.Warning("closedir(): supplied argument is not a valid Directory resource");
        }

        public static bool MakeDirectory(string pathname, int mode)
        {
            if (string.IsNullOrEmpty(pathname) || PhpFile.Exists(pathname)) { PhpException.Warning("mkdir(): File exists"); return false; }
            var parent = Path.GetDirectoryName(Path.GetFullPath(pathname.TrimEnd('/')));
            if (parent != null && !Directory.Exists(parent)) { PhpException.Warning("mkdir(): No such file or directory"); return false; }
            try
            {
                // Like mkdir(2), the process umask applies to the mode.
                if (OperatingSystem.IsWindows()) Directory.CreateDirectory(pathname);
                else Directory.CreateDirectory(pathname, (UnixFileMode)(mode & 0xFFF));
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { PhpException.Warning("mkdir(): " + e.Message); return false; }
        }

        public static bool RemoveDirectory(string dirname)
        {
            if (!IsDir(dirname)) { PhpException.Warning("rmdir(" + dirname + "): No such file or directory"); return false; }
            try { Directory.Delete(dirname); return true; }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { PhpException.Warning("rmdir(" + dirname + "): " + e.Message); return false; }
        }
    }

    public static class UnixFile
    {
        public static bool ChangeFileMode(string path, int mode)
        {
            if (!PhpFile.Exists(path)) { PhpException.Warning("chmod(): No such file or directory"); return false; }
            try
            {
                if (OperatingSystem.IsWindows()) { if (File.Exists(path)) new FileInfo(path).IsReadOnly = (mode & 0x80) == 0; }
                else File.SetUnixFileMode(path, (UnixFileMode)(mode & 0xFFF));
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { PhpException.Warning("chmod(): " + e.Message); return false; }
        }
    }

    public static class PhpGlob
    {
        [Flags]
        public enum GlobOptions { None = 0, OnlyDir = 0x2000 }

        public static PhpArray Glob(string pattern, GlobOptions flags)
        {
            pattern ??= "";
            var cur = new List<string> { pattern.StartsWith("/") ? "/" : "" };
            foreach (var seg in pattern.Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                var next = new List<string>();
                bool wild = seg.IndexOfAny(new[] { '*', '?', '[' }) >= 0;
                Regex rx = wild ? SegmentRegex(seg) : null;
                foreach (var p in cur)
                {
                    if (!wild) { next.Add(Join(p, Regex.Replace(seg, @"\\(.)", "$1"))); continue; }
                    string dir = p == "" ? "." : p;
                    if (!Directory.Exists(dir)) continue;
                    try
                    {
                        foreach (var e in Directory.EnumerateFileSystemEntries(dir))
                        {
                            var name = Path.GetFileName(e);
                            if ((name[0] != '.' || seg[0] == '.') && rx.IsMatch(name)) next.Add(Join(p, name));
                        }
                    }
                    catch (UnauthorizedAccessException) { }
                }
                cur = next;
            }
            // A trailing slash, like GLOB_ONLYDIR, keeps directories only (and the slash).
            bool slash = pattern.Length > 1 && pattern.EndsWith("/");
            cur.RemoveAll(p => p == "" || ((flags & GlobOptions.OnlyDir) != 0 || slash ? !Directory.Exists(p) : !PhpFile.Exists(p)));
            cur.Sort(string.CompareOrdinal);
            var r = new PhpArray(cur.Count, 0);
            foreach (var p in cur) r.Add(slash ? p + "/" : p);
            return r;
        }

        static string Join(string p, string n) => p == "" ? n : p.EndsWith("/") ? p + n : p + "/" + n;

        static Regex SegmentRegex(string seg)
        {
            var sb = new StringBuilder("^");
            for (int i = 0; i < seg.Length; i++)
            {
                char c = seg[i];
                if (c == '*') sb.Append(".*");
                else if (c == '?') sb.Append('.');
                else if (c == '\\' && i + 1 < seg.Length) sb.Append(Regex.Escape(seg[++i].ToString()));
                else if (c == '[' && i + 2 <= seg.Length && seg.IndexOf(']', i + 2) is int e && e > 0)
                {
                    int j = i + 1; var cls = new StringBuilder("[");
                    if (seg[j] == '!' || seg[j] == '^') { cls.Append('^'); j++; }
                    if (j >= e) { sb.Append("\\["); continue; }
                    for (; j < e; j++) cls.Append("\\[]^".IndexOf(seg[j]) >= 0 ? "\\" + seg[j] : seg[j].ToString());
                    sb.Append(cls).Append(']'); i = e;
                }
                else sb.Append(Regex.Escape(c.ToString()));
            }
            return new Regex(sb.Append('$').ToString(), RegexOptions.Singleline | RegexOptions.CultureInvariant);
        }
    }
}
