namespace a.@class.b {
	using System.ComponentModel;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Text.RegularExpressions;
	using PHP.Core;
	using PHP.Core.Reflection;
	using PHP.Library;

	#pragma warning disable 1591

	public sealed partial class AjaxZoomPlugin : PhpObject {

		// Characters that break or escape the quoting of the ImageMagick command lines.
		private static readonly char[] ShellUnsafeChars = "'\"`$\\;|&<>*?!".ToCharArray();

		// Text before the last sep; false when sep does not occur.
		private object GetTextBeforeLast(ScriptContext context, object sep, object str) {
			string s = Convert.ObjectToString(PhpVariable.Copy(str, CopyReason.PassedByCopy)), d = Convert.ObjectToString(PhpVariable.Copy(sep, CopyReason.PassedByCopy));
			int pos = d.Length == 0 ? -1 : s.LastIndexOf(d, System.StringComparison.Ordinal);
			return pos < 0 ? (object)false : s.Substring(0, pos);
		}

		// Text after the last sep; false when sep does not occur.
		private object GetTextAfterLast(ScriptContext context, object sep, object str) {
			string s = Convert.ObjectToString(PhpVariable.Copy(str, CopyReason.PassedByCopy)), d = Convert.ObjectToString(PhpVariable.Copy(sep, CopyReason.PassedByCopy));
			int pos = d.Length == 0 ? -1 : s.LastIndexOf(d, System.StringComparison.Ordinal);
			return pos < 0 ? (object)false : s.Substring(pos + d.Length);
		}

		// Backslashes become slashes, repeated slashes one (not after "scheme:"); "add" ensures a
		// trailing slash, "remove" strips it (a lone "/" stays).
		private object NormalizeSlashes(ScriptContext context, object path, object mode) {
			path = PhpVariable.Copy(path, CopyReason.PassedByCopy);
			mode = PhpVariable.Copy(mode, CopyReason.PassedByCopy);
			string s = Regex.Replace(Convert.ObjectToString(path).Replace('\\', '/'), "(?<!:)/{2,}", "/");
			if (PhpComparer.CompareEq(mode, "remove") && s.Length > 1) {
				s = s.TrimEnd('/');
			} else if (PhpComparer.CompareEq(mode, "add") && s.Length > 0 && !s.EndsWith("/")) {
				s += "/";
			}
			return s;
		}

		private object GetLowerExtension(ScriptContext context, object name) {
			object ext = this.GetTextAfterLast(context, ".", PhpVariable.Copy(name, CopyReason.PassedByCopy));
			return Operators.StrictEquality(ext, false) ? "" : PhpStrings.ToLower(Convert.ObjectToString(ext));
		}

		// The extension is one of the accepted lists (gdImageTypes or alphaImageTypes).
		private object IsImageExtension(ScriptContext context, object name) {
			object ext = this.GetLowerExtension(context, PhpVariable.Copy(name, CopyReason.PassedByCopy));
			PhpArray first = Operators.GetObjectFieldDirect(this, this.gdImageTypes, "defdf2ead32f5a5b33016367569a50ceae6", TypeDesc, false) as PhpArray;
			PhpArray second = Operators.GetObjectFieldDirect(this, this.alphaImageTypes, "defdd57219f31174bf69d9c1ac47fbea474", TypeDesc, false) as PhpArray;
			return Convert.ObjectToBoolean(ext) && ((first != null && PhpArrays.InArray(ext, first)) || (second != null && PhpArrays.InArray(ext, second)));
		}

		// A bare file name: not empty, not "." or "..", no slash, control or shell-unsafe character.
		private object IsValidFileName(ScriptContext context, object name) {
			string s = Convert.ObjectToString(PhpVariable.Copy(name, CopyReason.PassedByCopy));
			return s.Length > 0 && s != "." && s != ".." && s.IndexOf('/') < 0 && s.IndexOfAny(ShellUnsafeChars) < 0 && !s.Any(char.IsControl);
		}

		// A path without "..", control (NUL included) or shell-unsafe characters.
		private object IsValidPath(ScriptContext context, object path) {
			string s = Convert.ObjectToString(PhpVariable.Copy(path, CopyReason.PassedByCopy));
			return !s.Contains("..") && s.IndexOfAny(ShellUnsafeChars) < 0 && !s.Any(char.IsControl);
		}

		// Thumbnail name: "a.jpg", "400x300", "_", "png" gives "a_400x300.png".
		private object composeFileName(ScriptContext context, object name, object dim, object sep, object ext) {
			name = PhpVariable.Copy(name, CopyReason.PassedByCopy);
			dim = PhpVariable.Copy(dim, CopyReason.PassedByCopy);
			sep = PhpVariable.Copy(sep, CopyReason.PassedByCopy);
			ext = PhpVariable.Copy(ext, CopyReason.PassedByCopy);
			object baseName = this.GetTextBeforeLast(context, ".", name);
			if (Operators.StrictEquality(baseName, false)) {
				baseName = name;
			}
			return Operators.Concat(new object[] { baseName, sep, dim, ".", ext });
		}

		// Random letters and digits; flag is accepted for the call shape and changes nothing.
		private object GenerateRandomString(ScriptContext context, object length, object flag) {
			const string chars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
			int n = Convert.ObjectToInteger(PhpVariable.Copy(length, CopyReason.PassedByCopy));
			char[] result = new char[System.Math.Max(0, n)];
			for (int i = 0; i < result.Length; i++) {
				result[i] = chars[System.Random.Shared.Next(chars.Length)];
			}
			return new string(result);
		}

		// The digits of the value as one number: an int when it fits, else a float (like PHP's overflow).
		private object NumericValue(ScriptContext context, object value) {
			string digits = new string(Convert.ObjectToString(PhpVariable.Copy(value, CopyReason.PassedByCopy)).Where(char.IsAsciiDigit).ToArray());
			if (digits.Length == 0) {
				return 0;
			}
			return int.TryParse(digits, out int number) ? number : (object)double.Parse(digits, System.Globalization.CultureInfo.InvariantCulture);
		}

		// Creates each missing folder of sub below base (base itself must exist) with mode; flag changes nothing.
		private object mkDirPath(ScriptContext context, object basePath, object sub, object mode, object flag) {
			string path = Convert.ObjectToString(this.NormalizeSlashes(context, PhpVariable.Copy(basePath, CopyReason.PassedByCopy), "remove"));
			int dirMode = Convert.ObjectToInteger(PhpVariable.Copy(mode, CopyReason.PassedByCopy));
			foreach (string part in Convert.ObjectToString(PhpVariable.Copy(sub, CopyReason.PassedByCopy)).Replace('\\', '/').Split('/', System.StringSplitOptions.RemoveEmptyEntries)) {
				path = path.Length == 0 ? part : path.TrimEnd('/') + "/" + part;
				if (!PhpFile.IsDirectory(path)) {
					if (!PhpDirectory.MakeDirectory(path, dirMode) && !PhpFile.IsDirectory(path)) {
						return false;
					}
					// mkdir applies the umask; chmod sets the mode exactly.
					UnixFile.ChangeFileMode(path, dirMode);
				}
			}
			return PhpFile.IsDirectory(path);
		}

		// A chmod setting as an int mode: an int up to 0777, or octal digits ("0755", 755);
		// anything else gives 0755.
		private object FilterAllowedValue(ScriptContext context, object mode) {
			mode = PhpVariable.Copy(mode, CopyReason.PassedByCopy);
			if (mode is int number && number > 0 && number <= 511) {
				return number;
			}
			string s = mode is bool ? "" : Convert.ObjectToString(mode).Trim();
			if (s.Length >= 3 && s.Length <= 4 && s.All(c => c >= '0' && c <= '7')) {
				int octal = System.Convert.ToInt32(s, 8);
				if (octal > 0) {
					return octal;
				}
			}
			return 493;
		}

		// chmod every file and folder below dir (recursively); false when one failed.
		private object chmodAllDir(ScriptContext context, object dir, object mode) {
			string path = Convert.ObjectToString(this.NormalizeSlashes(context, PhpVariable.Copy(dir, CopyReason.PassedByCopy), "remove"));
			int fileMode = Convert.ObjectToInteger(PhpVariable.Copy(mode, CopyReason.PassedByCopy));
			if (!PhpFile.IsDirectory(path)) {
				return false;
			}
			bool ok = true;
			foreach (string full in DirectoryEntries(path)) {
				// The folder is opened up before it is listed.
				ok &= UnixFile.ChangeFileMode(full, fileMode);
				if (PhpFile.IsDirectory(full)) {
					ok &= Convert.ObjectToBoolean(this.chmodAllDir(context, full, fileMode));
				}
			}
			return ok;
		}

		// Full paths of the entries of folder path (readdir order, without "." and "..").
		private static System.Collections.Generic.List<string> DirectoryEntries(string path) {
			var entries = new System.Collections.Generic.List<string>();
			object handle = PhpDirectory.Open(path) ?? (object)false, entry;
			while (!Operators.StrictEquality(false, entry = ReadDirectoryEntry(handle))) {
				string name = Convert.ObjectToString(entry);
				if (name != "." && name != "..") {
					entries.Add(path.EndsWith("/") ? path + name : path + "/" + name);
				}
			}
			CloseDirectory(handle);
			return entries;
		}

		// Number of image files (see IsImageExtension) in folder and its subfolders.
		private object countAllDir(ScriptContext context, object settings, object folder) {
			settings = PhpVariable.Copy(settings, CopyReason.PassedByCopy);
			string path = Convert.ObjectToString(this.NormalizeSlashes(context, PhpVariable.Copy(folder, CopyReason.PassedByCopy), "remove"));
			if (!PhpFile.IsDirectory(path)) {
				return 0;
			}
			int count = 0;
			foreach (string full in DirectoryEntries(path)) {
				if (PhpFile.IsDirectory(full)) {
					count += Convert.ObjectToInteger(this.countAllDir(context, settings, full));
				} else if (Convert.ObjectToBoolean(this.IsImageExtension(context, full.Substring(full.LastIndexOf('/') + 1)))) {
					count++;
				}
			}
			return count;
		}

		// Byte count as text in 1024 steps, e.g. 1290000 with 2 decimals gives "1.23 MB".
		private object FormatFileSize(ScriptContext context, [Optional] object bytes, [Optional] object decimals) {
			bytes = bytes != Arg.Default ? PhpVariable.Copy(bytes, CopyReason.PassedByCopy) : 0;
			decimals = decimals != Arg.Default ? PhpVariable.Copy(decimals, CopyReason.PassedByCopy) : 2;
			string[] units = { "B", "KB", "MB", "GB", "TB" };
			double size = Convert.ObjectToDouble(bytes);
			int unit = 0;
			while (System.Math.Abs(size) >= 1024 && unit < units.Length - 1) {
				size /= 1024;
				unit++;
			}
			return Operators.Concat(PhpMath.Round(size, Convert.ObjectToInteger(decimals)), " " + units[unit]);
		}

		// The convert command: config imPath when set; a folder (existing or ending in "/") gets
		// "convert" appended, falling back to convert from PATH when the folder has none.
		private object whichConvert(ScriptContext context, object imPath) {
			imPath = PhpVariable.Copy(imPath, CopyReason.PassedByCopy);
			string path = imPath is bool ? "" : Convert.ObjectToString(imPath).Trim();
			if (path.Length == 0) {
				return "convert";
			}
			if (PhpFile.IsDirectory(path) || path.EndsWith("/") || path.EndsWith("\\")) {
				string candidate = Convert.ObjectToString(this.NormalizeSlashes(context, path, "add")) + "convert";
				return PhpFile.Exists(candidate) ? candidate : "convert";
			}
			return path;
		}

		// "-limit <resource> <value>" for each entry of imLimit, then of extra (a later one wins
		// in ImageMagick); entries whose key or value is not a plain token are skipped.
		private object BuildLimitArgs(ScriptContext context, object imLimit, object extra) {
			imLimit = PhpVariable.Copy(imLimit, CopyReason.PassedByCopy);
			extra = PhpVariable.Copy(extra, CopyReason.PassedByCopy);
			string result = "";
			foreach (object list in new object[] { imLimit, extra }) {
				PhpArray limits = list as PhpArray;
				if (limits == null) {
					continue;
				}
				System.Collections.IDictionaryEnumerator e = limits.GetForeachEnumerator(true, false, TypeDesc);
				while (e.MoveNext()) {
					string key = e.Key as string;
					string value = Convert.ObjectToString(e.Value).Trim();
					if (key != null && Regex.IsMatch(key, "^[A-Za-z-]+$") && Regex.IsMatch(value, "^[A-Za-z0-9.%]+$")) {
						result += " -limit " + key + " " + value;
					}
				}
			}
			return result.TrimStart();
		}

		// size [w, h] fitted into box [w, h] keeping the aspect ratio, never enlarged; ints.
		private object virtualResize(ScriptContext context, object size, object box) {
			size = PhpVariable.Copy(size, CopyReason.PassedByCopy);
			box = PhpVariable.Copy(box, CopyReason.PassedByCopy);
			double w = Convert.ObjectToDouble(Operators.GetItem(size, 0, Operators.GetItemKinds.Get));
			double h = Convert.ObjectToDouble(Operators.GetItem(size, 1, Operators.GetItemKinds.Get));
			double boxW = Convert.ObjectToDouble(Operators.GetItem(box, 0, Operators.GetItemKinds.Get));
			double boxH = Convert.ObjectToDouble(Operators.GetItem(box, 1, Operators.GetItemKinds.Get));
			double ratio = 1;
			if (w > 0 && h > 0 && (w > boxW || h > boxH)) {
				ratio = System.Math.Max(0, System.Math.Min(boxW / w, boxH / h));
			}
			PhpArray result = new PhpArray(2, 0);
			result.AddToEnd((int)PhpMath.Round(w * ratio));
			result.AddToEnd((int)PhpMath.Round(h * ratio));
			return result;
		}
	}
}
