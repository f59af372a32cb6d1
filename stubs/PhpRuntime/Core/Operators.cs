// Replacement for the PHP runtime the compiled class was made for: PHP 5 operators, item/property access and locals.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using PHP.Core.Reflection;

namespace PHP.Core
{
    public static class Operators
    {
        public enum BitOp { And, Xor }

        public enum GetItemKinds { Get, Isset, Empty, QuietGet }

        internal static bool IsEmptyScalar(object v) => v == null || (v is bool b && !b) || (v is string s && s.Length == 0);

        internal static void UndefinedKeyNotice(object key)
        {
            if (key != null) PhpException.Notice((key is int ? "Undefined offset: " : "Undefined index: ") + key);
        }

        #region Arithmetic and strings

        static object Arith(object x, object y, char op)
        {
            if (op == '+' && PhpVariable.Dereference(x) is PhpArray ax)
            {
                if (!(PhpVariable.Dereference(y) is PhpArray ay)) { PhpException.Error("Unsupported operand types"); return null; }
                var union = ax.DeepCopy();
                foreach (var e in ay.list) if (!union.ContainsKey(e.Key)) union.Insert(e.Key, e.Value is PhpArray n ? n.DeepCopy() : e.Value);
                return union;
            }
            object a = Convert.ToNumber(x), b = Convert.ToNumber(y);
            if (a is int i && b is int j)
            {
                long r = op == '+' ? (long)i + j : op == '-' ? (long)i - j : (long)i * j;
                return r >= int.MinValue && r <= int.MaxValue ? (object)(int)r : (double)r;
            }
            double p = a is int ai ? ai : (double)a, q = b is int bi ? bi : (double)b;
            return op == '+' ? p + q : op == '-' ? p - q : p * q;
        }

        public static object Add(object x, object y) => Arith(x, y, '+');
        public static object Subtract(object x, object y) => Arith(x, y, '-');
        public static object Multiply(object x, object y) => Arith(x, y, '*');

        public static object Divide(object x, object y)
        {
            object a = Convert.ToNumber(x), b = Convert.ToNumber(y);
            if (b is int bz ? bz == 0 : (double)b == 0) { PhpException.Warning("Division by zero"); return false; }
            if (a is int i && b is int j && (long)i % j == 0) { long r = (long)i / j; return r <= int.MaxValue ? (object)(int)r : (double)r; }
            return (a is int ai ? ai : (double)a) / (b is int bi ? bi : (double)b);
        }

        public static object Remainder(object x, object y)
        {
            int a = Convert.ObjectToInteger(x), b = Convert.ObjectToInteger(y);
            if (b == 0) { PhpException.Warning("Division by zero"); return false; }
            return b == -1 ? 0 : a % b;
        }

        public static object Minus(object x)
        {
            object a = Convert.ToNumber(x);
            if (a is int i) return i == int.MinValue ? -(double)i : (object)-i;
            return -(double)a;
        }

        // ++: numbers and numeric strings add one, null becomes 1, other strings step like Perl ("a9" -> "b0", "Zz" -> "AAa").
        public static object Increment(object x)
        {
            x = PhpVariable.Dereference(x);
            switch (x)
            {
                case null: return 1;
                case int i: return i == int.MaxValue ? (double)i + 1 : (object)(i + 1);
                case double d: return d + 1;
                case long l: return Add(l, 1);
                case string s:
                    if (s.Length == 0) return "1";
                    if (Convert.ParseNumber(s, out _, out _, out bool whole) != 0 && whole) return Add(s, 1);
                    return IncrementString(s);
                default: return x;
            }
        }

        static string IncrementString(string s)
        {
            var c = s.ToCharArray();
            int p = c.Length - 1;
            char first = ' ';
            for (; p >= 0; p--)
            {
                char ch = c[p];
                if (ch >= 'a' && ch < 'z' || ch >= 'A' && ch < 'Z' || ch >= '0' && ch < '9') { c[p]++; return new string(c); }
                if (ch == 'z') { c[p] = 'a'; first = 'a'; }
                else if (ch == 'Z') { c[p] = 'A'; first = 'A'; }
                else if (ch == '9') { c[p] = '0'; first = '1'; }
                else return new string(c);
            }
            return first + new string(c);
        }

        public static object ShiftRight(object x, object y) => Convert.ObjectToInteger(x) >> Convert.ObjectToInteger(y);

        // & and ^: on two strings character by character (to the shorter length), otherwise on integers.
        public static object BitOperation(object x, object y, BitOp op)
        {
            x = PhpVariable.Dereference(x);
            y = PhpVariable.Dereference(y);
            if (PhpVariable.IsString(x) && PhpVariable.IsString(y))
            {
                string a = Convert.ObjectToString(x), b = Convert.ObjectToString(y);
                var r = new char[Math.Min(a.Length, b.Length)];
                for (int k = 0; k < r.Length; k++) r[k] = (char)(op == BitOp.And ? a[k] & b[k] : a[k] ^ b[k]);
                return new string(r);
            }
            int i = Convert.ObjectToInteger(x), j = Convert.ObjectToInteger(y);
            return op == BitOp.And ? i & j : i ^ j;
        }

        // .: a binary string when an operand is one, else a string.
        public static object Concat(object x, object y)
        {
            x = PhpVariable.Dereference(x);
            y = PhpVariable.Dereference(y);
            if (x is PhpBytes || y is PhpBytes)
                return new PhpBytes(Convert.ObjectToPhpBytes(x).Data.Concat(Convert.ObjectToPhpBytes(y).Data).ToArray());
            return Convert.ObjectToString(x) + Convert.ObjectToString(y);
        }

        public static object Concat(params object[] args)
        {
            if (args.Any(a => PhpVariable.Dereference(a) is PhpBytes))
                return new PhpBytes(args.SelectMany(a => Convert.ObjectToPhpBytes(a).Data).ToArray());
            var sb = new StringBuilder();
            foreach (var a in args) sb.Append(Convert.ObjectToString(a));
            return sb.ToString();
        }

        public static object Append(object x, object y) => Concat(x, y);
        public static object Prepend(object x, object y) => Concat(y, x);

        public static bool StrictEquality(object x, object y) => PhpComparer.StrictEquals(x, y);

        #endregion

        #region Items

        /// <summary>
        /// Only arrays and strings are indexed here. Any other value gives null without a notice,
        /// including an object that implements ArrayAccess; PHP would call offsetGet on such an
        /// object.
        /// </summary>
        public static object GetItem(object var, object key, GetItemKinds kind)
        {
            var = PhpVariable.Dereference(var);
            if (var is PhpArray a)
            {
                object k = PhpHashtable.NormalizeKey(key);
                if (k != null && a.TryGetRaw(k, out var v)) return PhpVariable.Dereference(v);
                if (kind == GetItemKinds.Get) UndefinedKeyNotice(k);
                return null;
            }
            if (PhpVariable.IsString(var))
            {
                string s = Convert.ObjectToString(var);
                key = PhpVariable.Dereference(key);
                bool read = kind == GetItemKinds.Get || kind == GetItemKinds.QuietGet;
                if (key is string ks && !(Convert.ParseNumber(ks, out _, out _, out bool whole) == 1 && whole))
                {
                    if (!read) return null;
                    PhpException.Warning("Illegal string offset '" + ks + "'");
                }
                int i = Convert.ObjectToInteger(key);
                if (i >= 0 && i < s.Length) return s[i].ToString();
                if (kind == GetItemKinds.Get) PhpException.Notice("Uninitialized string offset: " + i);
                return read ? "" : null;
            }
            return null;
        }

        public static object GetItemExact(object var, object key, GetItemKinds kind, int hashcode) => GetItem(var, key, kind);

        /// <summary>
        /// An object held in var only gets the scalar warning in this stub. PHP calls offsetSet
        /// when the object implements ArrayAccess.
        /// </summary>
        public static void SetItem(object value, object key, ref object var)
        {
            if (var is PhpReference r) { SetItem(value, key, ref r.value); return; }
            if (IsEmptyScalar(var)) var = new PhpArray();
            if (var is PhpArray a) a.SetArrayItem(key, value);
            else if (var is string s)
            {
                int i = Convert.ObjectToInteger(key);
                string c = Convert.ObjectToString(value);
                if (i < 0) { PhpException.Warning("Illegal string offset:  " + i); return; }
                var sb = new StringBuilder(s.PadRight(i + 1));
                sb[i] = c.Length > 0 ? c[0] : ' ';
                var = sb.ToString();
            }
            else PhpException.Warning("Cannot use a scalar value as an array");
        }

        // $var[] = value
        public static void SetItem(object value, ref object var)
        {
            if (var is PhpReference r) { SetItem(value, ref r.value); return; }
            if (IsEmptyScalar(var)) var = new PhpArray();
            if (var is PhpArray a) a.Add(value);
            else PhpException.Warning("Cannot use a scalar value as an array");
        }

        public static void SetItemExact(object value, string key, ref object var, int hashcode) => SetItem(value, key, ref var);

        /// <summary>
        /// Unsetting an item of an object is silently ignored here. PHP calls offsetUnset when the
        /// object implements ArrayAccess.
        /// </summary>
        public static void UnsetItem(object var, object key)
        {
            var = PhpVariable.Dereference(var);
            if (var is PhpArray a) a.Remove(key);
            else if (PhpVariable.IsString(var)) PhpException.Error("Cannot unset string offsets");
        }

        public static PhpReference GetItemRef(object key, ref object var)
        {
            if (var is PhpReference r) return GetItemRef(key, ref r.value);
            if (IsEmptyScalar(var)) var = new PhpArray();
            if (var is PhpArray a) return a.GetRef(key);
            PhpException.Warning("Cannot use a scalar value as an array");
            return new PhpReference();
        }

        public static PhpArray EnsureVariableIsArray(ref object var)
        {
            if (var is PhpReference r) return EnsureVariableIsArray(ref r.value);
            if (var is PhpArray a) return a;
            if (IsEmptyScalar(var)) { var n = new PhpArray(); var = n; return n; }
            PhpException.Warning("Cannot use a scalar value as an array");
            return null;
        }

        public static DObject EnsureVariableIsObject(ref object var, ScriptContext context)
        {
            if (var is PhpReference r) return EnsureVariableIsObject(ref r.value, context);
            if (var is DObject o) return o;
            if (IsEmptyScalar(var)) { var n = new stdClass(context, true); var = n; return n; }
            PhpException.Warning("Attempt to assign property of non-object");
            return null;
        }

        public static PhpArray EnsurePropertyIsArray(DObject obj, string name, DTypeDesc caller)
        {
            if (obj == null) return null;
            object v = obj.GetProperty(name);
            if (v is PhpArray a) return a;
            if (!IsEmptyScalar(v)) { PhpException.Warning("Cannot use a scalar value as an array"); return null; }
            var n = new PhpArray();
            obj.SetProperty(name, n);
            return n;
        }

        public static DObject EnsurePropertyIsObject(DObject obj, string name, DTypeDesc caller, ScriptContext context)
        {
            if (obj == null) return null;
            object v = obj.GetProperty(name);
            if (v is DObject o) return o;
            if (!IsEmptyScalar(v)) { PhpException.Warning("Attempt to assign property of non-object"); return null; }
            var n = new stdClass(context, true);
            obj.SetProperty(name, n);
            return n;
        }

        #endregion

        #region Object fields and locals

        // $this->prop through the declared field's reference; an unset field falls back to run-time properties.
        public static object GetObjectFieldDirect(DObject obj, PhpReference field, string name, DTypeDesc caller, bool quiet)
        {
            if (field != null && field.IsSet) return field.value;
            if (obj != null && obj.TryGetRuntimeProperty(name, out var v)) return v;
            if (!quiet) PhpException.Notice("Undefined property: " + obj?.GetType().Name + "::$" + name);
            return null;
        }

        public static void SetObjectFieldDirect(object value, DObject obj, PhpReference field, string name, DTypeDesc caller)
        {
            if (field != null) field.Value = value;
            else obj?.SetProperty(name, value);
        }

        public static object GetVariable(ScriptContext context, Dictionary<string, object> locals, string name)
        {
            if (locals.TryGetValue(name, out var v)) return PhpVariable.Dereference(v);
            PhpException.Notice("Undefined variable: " + name);
            return null;
        }

        public static object GetVariableUnchecked(ScriptContext context, Dictionary<string, object> locals, string name) =>
            locals.TryGetValue(name, out var v) ? PhpVariable.Dereference(v) : null;

        public static PhpReference GetVariableRef(ScriptContext context, Dictionary<string, object> locals, string name)
        {
            locals.TryGetValue(name, out var v);
            if (v is PhpReference r) return r;
            var nr = new PhpReference(v);
            locals[name] = nr;
            return nr;
        }

        public static void SetVariable(ScriptContext context, Dictionary<string, object> locals, string name, object value)
        {
            if (locals.TryGetValue(name, out var v) && v is PhpReference r) r.value = value;
            else locals[name] = value;
        }

        public static void UnsetVariable(ScriptContext context, Dictionary<string, object> locals, string name) => locals.Remove(name);

        // new C(...): the class's (ScriptContext, DTypeDesc) constructor takes its arguments from the current frame.
        public static DObject New(DTypeDesc type, DTypeDesc caller, ScriptContext context, NamingContext nameContext)
        {
            if (type == null) return null;
            var ctor = type.RealType.GetConstructor(new[] { typeof(ScriptContext), typeof(DTypeDesc) });
            // An abstract class gets the same generic message as a class that lacks the
            // constructor. PHP reports "Cannot instantiate abstract class" instead.
            if (ctor == null || type.RealType.IsAbstract) { PhpException.Error("Cannot instantiate class " + type.Name); return null; }
            try { return (DObject)ctor.Invoke(new object[] { context, caller }); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        #endregion
    }
}
