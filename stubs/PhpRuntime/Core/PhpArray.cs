// Replacement for the PHP runtime the compiled class was made for: the PHP array (an ordered map with int and string keys).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PHP.Core.Reflection;

namespace PHP.Core
{
    public class PhpHashtable : IEnumerable<KeyValuePair<object, object>>, IPhpEnumerable
    {
        internal sealed class Entry { public object Key, Value; }

        internal readonly LinkedList<Entry> list = new LinkedList<Entry>();
        readonly Dictionary<object, LinkedListNode<Entry>> map;
        internal int nextKey;

        public PhpHashtable() { map = new Dictionary<object, LinkedListNode<Entry>>(); }
        public PhpHashtable(int capacity) { map = new Dictionary<object, LinkedListNode<Entry>>(Math.Max(0, capacity)); }

        public int Count => map.Count;

        // PHP key rules: canonical integer strings and bools/doubles become int keys, null becomes "".
        // Returns null (after a warning) for an illegal key type.
        public static object NormalizeKey(object key)
        {
            switch (PhpVariable.Dereference(key))
            {
                case int i: return i;
                case string s: return IsIntegerKey(s, out int n) ? n : (object)s;
                case null: return "";
                case bool b: return b ? 1 : 0;
                case double d: return Convert.ObjectToInteger(d);
                case long l: return Convert.ObjectToInteger(l);
                case PhpBytes pb: return NormalizeKey(pb.ToString());
                case PhpResource r: return r.Id;
                default: PhpException.Warning("Illegal offset type"); return null;
            }
        }

        static bool IsIntegerKey(string s, out int n)
        {
            n = 0;
            if (s.Length == 0 || s.Length > 11) return false;
            int p = s[0] == '-' ? 1 : 0;
            if (p == s.Length || (s[p] == '0' && s.Length > 1)) return false;
            for (int i = p; i < s.Length; i++) if (s[i] < '0' || s[i] > '9') return false;
            return int.TryParse(s, System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out n);
        }

        internal bool TryGetRaw(object key, out object value)
        {
            key = NormalizeKey(key);
            if (key != null && map.TryGetValue(key, out var node)) { value = node.Value.Value; return true; }
            value = null;
            return false;
        }

        internal void Insert(object key, object value)
        {
            map[key] = list.AddLast(new Entry { Key = key, Value = value });
            if (key is int i && i >= nextKey) nextKey = i == int.MaxValue ? i : i + 1;
        }

        // Assignment $a[key] = value: an item that is a reference gets the value written through it.
        internal void Set(object key, object value)
        {
            key = NormalizeKey(key);
            if (key == null) return;
            if (!map.TryGetValue(key, out var node)) Insert(key, value);
            else if (node.Value.Value is PhpReference r && !(value is PhpReference)) r.value = value;
            else node.Value.Value = value;
        }

        // &$a[key]: the item becomes (or already is) a reference stored in the array.
        internal PhpReference GetRef(object key)
        {
            key = NormalizeKey(key);
            if (key == null) return new PhpReference();
            if (map.TryGetValue(key, out var node))
            {
                if (node.Value.Value is PhpReference r) return r;
                var nr = new PhpReference(node.Value.Value);
                node.Value.Value = nr;
                return nr;
            }
            var created = new PhpReference();
            Insert(key, created);
            return created;
        }

        public object this[object key]
        {
            get => TryGetRaw(key, out var v) ? PhpVariable.Dereference(v) : null;
            set => Set(key, value);
        }

        public object this[string key]
        {
            get => this[(object)key];
            set => Set(key, value);
        }

        public bool ContainsKey(object key) => TryGetRaw(key, out _);

        public bool Remove(object key)
        {
            key = NormalizeKey(key);
            if (key == null || !map.TryGetValue(key, out var node)) return false;
            map.Remove(key);
            list.Remove(node);
            return true;
        }

        // $a[] = value; returns the key used (max int key + 1).
        public int Add(object value)
        {
            int key = nextKey;
            if (map.ContainsKey(key)) { PhpException.Warning("Cannot add element to the array as the next element is already occupied"); return key; }
            Insert(key, value);
            return key;
        }

        public void AddToEnd(object value) => Add(value);

        public IEnumerable<object> Keys => list.Select(e => e.Key).ToList();
        public IEnumerable<object> Values => list.Select(e => PhpVariable.Dereference(e.Value)).ToList();

        public void Clear() { map.Clear(); list.Clear(); nextKey = 0; }

        public IEnumerator<KeyValuePair<object, object>> GetEnumerator() =>
            list.Select(e => new KeyValuePair<object, object>(e.Key, PhpVariable.Dereference(e.Value))).ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        // foreach: walks a snapshot in insertion order. By value, nested arrays are copies;
        // with aliased values each item becomes a reference shared with the array.
        public IDictionaryEnumerator GetForeachEnumerator(bool keyed, bool aliasedValues, DTypeDesc caller)
        {
            // The items are fixed when the loop starts, so an item added during a by-reference
            // loop is never visited. PHP walks the live array in a by-reference loop and reaches
            // it.
            var items = new List<DictionaryEntry>(Count);
            foreach (var e in list)
            {
                object v = e.Value;
                if (aliasedValues) { if (!(v is PhpReference)) e.Value = v = new PhpReference(v); }
                else v = PhpVariable.Copy(PhpVariable.Dereference(v), CopyReason.Assigned);
                items.Add(new DictionaryEntry(e.Key, v));
            }
            return new ForeachEnumerator(items);
        }

        sealed class ForeachEnumerator : IDictionaryEnumerator
        {
            readonly List<DictionaryEntry> items;
            int pos = -1;
            public ForeachEnumerator(List<DictionaryEntry> items) { this.items = items; }
            public DictionaryEntry Entry => items[pos];
            public object Key => items[pos].Key;
            public object Value => items[pos].Value;
            public object Current => Entry;
            public bool MoveNext() => ++pos < items.Count;
            public void Reset() => pos = -1;
        }
    }

    public class PhpArray : PhpHashtable
    {
        public PhpArray() { }
        public PhpArray(int intCapacity, int stringCapacity) : base(intCapacity + stringCapacity) { }

        // Set on a fresh array a function returns, so that returning it needs no copy.
        public bool InplaceCopyOnReturn { get; set; }

        public void SetArrayItem(object key, object value) => Set(key, value);

        public void SetArrayItemExact(string key, object value, int hashcode) => Set(key, value);

        public object GetArrayItem(object key, bool quiet)
        {
            if (TryGetRaw(key, out var v)) return PhpVariable.Dereference(v);
            if (!quiet) Operators.UndefinedKeyNotice(NormalizeKey(key));
            return null;
        }

        // $a[key][...] = ...: the nested array itself (created for a missing, null, false or "" item).
        public PhpArray EnsureItemIsArray(object key)
        {
            key = NormalizeKey(key);
            if (key == null) return null;
            if (!TryGetRaw(key, out var raw)) { var created = new PhpArray(); Insert(key, created); return created; }
            var r = raw as PhpReference;
            object cur = r != null ? r.value : raw;
            if (cur is PhpArray a) return a;
            if (!Operators.IsEmptyScalar(cur)) { PhpException.Warning("Cannot use a scalar value as an array"); return null; }
            var n = new PhpArray();
            if (r != null) r.value = n; else Set(key, n);
            return n;
        }

        // Value-semantics copy: nested arrays are copied, items that are references stay shared.
        public PhpArray DeepCopy()
        {
            var c = new PhpArray();
            foreach (var e in list) c.Insert(e.Key, e.Value is PhpArray a ? a.DeepCopy() : e.Value);
            c.nextKey = nextKey;
            return c;
        }
    }
}
