// Replacement for the PHP runtime the compiled class was made for: PHP array functions.
using System.Collections.Generic;
using PHP.Core;

namespace PHP.Library
{
    public static class PhpArrays
    {
        static object CopyValue(object v) => v is PhpReference ? v : PhpVariable.Copy(v, CopyReason.Assigned);

        public static bool InArray(object needle, PhpArray haystack)
        {
            if (haystack == null) { PhpException.Warning("in_array(): Wrong datatype for second argument"); return false; }
            needle = PhpVariable.Dereference(needle);
            foreach (var kv in haystack) if (PhpComparer.CompareEq(needle, PhpVariable.Dereference(kv.Value))) return true;
            return false;
        }

        public static object Search(object needle, PhpArray haystack)
        {
            if (haystack == null) { PhpException.Warning("array_search(): Wrong datatype for second argument"); return false; }
            needle = PhpVariable.Dereference(needle);
            foreach (var kv in haystack) if (PhpComparer.CompareEq(needle, PhpVariable.Dereference(kv.Value))) return kv.Key;
            return false;
        }

        public static object Key(IPhpEnumerable array)
        {
            if (array == null) return null;
            var e = array.GetForeachEnumerator(true, false, null);
            return e.MoveNext() ? e.Key : null;
        }

        public static bool KeyExistsObsolete(object key, PhpArray array)
        {
            if (array == null) { PhpException.Warning("key_exists(): The second argument should be either an array or an object"); return false; }
            return array.ContainsKey(PhpVariable.Dereference(key) ?? "");
        }

        public static bool KeySort(PhpArray array)
        {
            if (array == null) return false;
            var items = new List<KeyValuePair<object, object>>(array);
            items.Sort((a, b) => PhpComparer.CompareOp(a.Key, b.Key));
            array.Clear();
            foreach (var kv in items) array[kv.Key] = kv.Value;
            return true;
        }

        public static PhpArray Keys(PhpArray array)
        {
            if (array == null) { PhpException.Warning("array_keys(): The first argument should be an array"); return null; }
            var r = new PhpArray(array.Count, 0);
            foreach (var k in array.Keys) r.Add(k);
            return r;
        }

        public static PhpArray Merge(params PhpArray[] arrays)
        {
            var r = new PhpArray();
            for (int i = 0; i < arrays.Length; i++)
            {
                if (arrays[i] == null) { PhpException.Warning("array_merge(): Argument #" + (i + 1) + " is not an array"); return null; }
                foreach (var kv in arrays[i])
                    if (kv.Key is string) r[kv.Key] = CopyValue(kv.Value); else r.Add(CopyValue(kv.Value));
            }
            return r;
        }

        public static int Push(PhpArray array, params object[] vars)
        {
            if (array == null) { PhpException.Warning("array_push(): First argument should be an array"); return 0; }
            foreach (var v in vars) array.Add(PhpVariable.Copy(PhpVariable.Dereference(v), CopyReason.Assigned));
            return array.Count;
        }

        public static PhpArray Unique(PhpArray array)
        {
            if (array == null) { PhpException.Warning("array_unique(): The argument should be an array"); return null; }
            var seen = new HashSet<string>(); var r = new PhpArray();
            foreach (var kv in array)
                if (seen.Add(PhpStrings.Str(kv.Value))) r[kv.Key] = CopyValue(kv.Value);
            return r;
        }
    }
}
