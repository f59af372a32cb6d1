// Replacement for the PHP runtime the compiled class was made for: PHP objects, type and routine descriptors, call-site binders.
using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using PHP.Core.Reflection;

namespace PHP.Core.Reflection
{
    // A PHP object: declared fields are PhpReference fields of the class, others live in RuntimeFields.
    [Serializable]
    public abstract class DObject
    {
        PhpArray runtimeFields;

        public PhpArray RuntimeFields => runtimeFields ??= new PhpArray();

        PhpReference DeclaredField(string name)
        {
            var f = GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return f != null && typeof(PhpReference).IsAssignableFrom(f.FieldType) ? (PhpReference)f.GetValue(this) : null;
        }

        internal bool TryGetRuntimeProperty(string name, out object value)
        {
            value = null;
            if (runtimeFields == null || !runtimeFields.TryGetRaw(name, out value)) return false;
            value = PhpVariable.Dereference(value);
            return true;
        }

        internal bool TryGetProperty(string name, out object value)
        {
            if (TryGetRuntimeProperty(name, out value)) return true;
            var f = DeclaredField(name);
            value = f != null && f.IsSet ? f.value : null;
            return f != null && f.IsSet;
        }

        public object GetProperty(string name) => TryGetProperty(name, out var v) ? v : null;

        public void SetProperty(string name, object value)
        {
            var f = runtimeFields != null && runtimeFields.ContainsKey(name) ? null : DeclaredField(name);
            if (f != null) f.Value = value;
            else RuntimeFields[name] = value;
        }
    }

    public class DTypeDesc
    {
        public DTypeDesc(Type realType) { RealType = realType; }
        public Type RealType { get; }
        public string Name => RealType.Name;
    }

    public sealed class PhpTypeDesc : DTypeDesc
    {
        static readonly ConcurrentDictionary<Type, PhpTypeDesc> cache = new ConcurrentDictionary<Type, PhpTypeDesc>();
        PhpTypeDesc(Type t) : base(t) { }
        public static PhpTypeDesc Create(RuntimeTypeHandle handle) => cache.GetOrAdd(Type.GetTypeFromHandle(handle), t => new PhpTypeDesc(t));
    }

    // The routine cache of a dynamic call site: the function found for Name.
    public sealed class DRoutineDesc
    {
        internal DRoutineDesc(string name, Func<object[], object> function) { Name = name; Function = function; }
        public string Name { get; }
        internal Func<object[], object> Function { get; }
    }
}

namespace PHP.Core
{
    [Serializable]
    public abstract class PhpObject : DObject
    {
        protected DTypeDesc typeDesc;
        protected PhpObject(ScriptContext context, bool newInstance) { }
        protected PhpObject(SerializationInfo info, StreamingContext context) { }
    }

    // The object PHP makes for an empty value used as an object; all its properties are run-time ones.
    [Serializable]
    public sealed class stdClass : PhpObject
    {
        public stdClass(ScriptContext context, bool newInstance) : base(context, newInstance) { }

        // new stdClass(): no constructor arguments to read, the frame the caller added is dropped.
        public stdClass(ScriptContext context, DTypeDesc caller) : base(context, true) { context.Stack.RemoveFrame(); }
    }

    // Binders for the compiled class's dynamic call sites ($obj->prop and $obj->method()).
    public static class Binders
    {
        public static CallSiteBinder GetProperty(string name) => new Binder(name, nameof(ReadProperty));
        public static CallSiteBinder CallMethod(string name) => new Binder(name, nameof(InvokeMethod));

        public static object ReadProperty(object obj, string name)
        {
            if (!(PhpVariable.Dereference(obj) is DObject o)) { PhpException.Notice("Trying to get property of non-object"); return null; }
            if (o.TryGetProperty(name, out var v)) return v;
            PhpException.Notice("Undefined property: " + o.GetType().Name + "::$" + name);
            return null;
        }

        public static object InvokeMethod(object obj, ScriptContext context, string name)
        {
            if (!(PhpVariable.Dereference(obj) is DObject o)) { PhpException.Error("Call to a member function " + name + "() on a non-object"); return null; }
            // Only public instance methods whose sole parameter is a ScriptContext match, and the
            // lookup ignores case. No call arguments reach the method, and a method with any other
            // signature is reported as undefined, whereas PHP passes the call's arguments to the
            // method.
            var m = o.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(x =>
                string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase) && x.GetParameters().Select(p => p.ParameterType).SequenceEqual(new[] { typeof(ScriptContext) }));
            if (m == null) { PhpException.Error("Call to undefined method " + o.GetType().Name + "::" + name + "()"); return null; }
            try { return m.Invoke(o, new object[] { context }); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        sealed class Binder : CallSiteBinder
        {
            readonly string name;
            readonly MethodInfo target;
            public Binder(string name, string method) { this.name = name; target = typeof(Binders).GetMethod(method); }

            // One rule for every call: the helper does the dynamic part.
            public override Expression Bind(object[] args, ReadOnlyCollection<ParameterExpression> parameters, LabelTarget returnLabel) =>
                Expression.Return(returnLabel, Expression.Call(target, parameters.Cast<Expression>().Append(Expression.Constant(name))));
        }
    }
}
