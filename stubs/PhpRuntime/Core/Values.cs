// Replacement for the PHP runtime the compiled class was made for: value holders (references, bytes, resources) and marker types.
using System;
using System.Collections;
using PHP.Core.Reflection;

namespace PHP.Core
{
    public static class Arg { public static readonly object Default = new object(); }

    public enum CopyReason { Unknown, Assigned, PassedByCopy, ReturnedByCopy }

    [Flags] public enum ResolveTypeFlags { None = 0, UseAutoload = 1, ThrowErrors = 2 }

    public sealed class NamingContext { }

    public interface IPhpScript { }

    public interface IPhpEnumerable
    {
        IDictionaryEnumerator GetForeachEnumerator(bool keyed, bool aliasedValues, DTypeDesc caller);
    }

    public sealed class ImplementsTypeAttribute : Attribute { }
    public sealed class NeedsArglessAttribute : Attribute { }
    public sealed class PhpHasInitValueAttribute : Attribute { }

    public sealed class ScriptAttribute : Attribute
    {
        public ScriptAttribute(long timestamp, string relativePath) { Timestamp = timestamp; RelativePath = relativePath; }
        public long Timestamp { get; }
        public string RelativePath { get; }
    }

    public sealed class ScriptDeclaresAttribute : Attribute
    {
        public ScriptDeclaresAttribute(int[] declaredTypes) { DeclaredTypes = declaredTypes; }
        public int[] DeclaredTypes { get; }
    }

    // A PHP reference (alias): every holder of the same instance sees the same value.
    [Serializable]
    public class PhpReference
    {
        public object value;
        public PhpReference() { }
        public PhpReference(object value) { this.value = value; }
        // False once the variable or field it stands for has been unset.
        public bool IsSet { get; set; } = true;
        public object Value { get => value; set { this.value = value; IsSet = true; } }
    }

    [Serializable]
    public class PhpSmartReference : PhpReference
    {
        public PhpSmartReference() { }
        public PhpSmartReference(object value) : base(value) { }
    }

    // A binary PHP string.
    public sealed class PhpBytes
    {
        public byte[] Data;
        public PhpBytes(byte[] data) { Data = data ?? Array.Empty<byte>(); }
        public PhpBytes(string s) { Data = System.Text.Encoding.UTF8.GetBytes(s ?? ""); }
        public int Length => Data.Length;
        public override string ToString() => System.Text.Encoding.UTF8.GetString(Data);
    }

    public class PhpResource
    {
        static int lastId;
        public PhpResource(string typeName) { TypeName = typeName; Id = System.Threading.Interlocked.Increment(ref lastId); IsValid = true; }
        public string TypeName { get; }
        public int Id { get; }
        public bool IsValid { get; private set; }
        public virtual void Close() { IsValid = false; }
        public override string ToString() => "Resource id #" + Id;
    }

    public sealed class ScriptDiedException : Exception
    {
        public ScriptDiedException(object status) : base("The script ended (exit/die).") { Status = status; }
        public object Status { get; }
    }
}
