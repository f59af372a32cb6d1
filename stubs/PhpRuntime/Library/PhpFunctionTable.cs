// Replacement for the PHP runtime the compiled class was made for: table of PHP functions callable by name.
using System;
using System.Collections.Generic;

namespace PHP.Library
{
    public static class PhpFunctionTable
    {
        static readonly Dictionary<string, Func<object[], object>> table = new Dictionary<string, Func<object[], object>>(StringComparer.OrdinalIgnoreCase);

        static PhpFunctionTable() { Gd.RegisterAll(); }

        public static void Register(string name, Func<object[], object> fn) { lock (table) table[name] = fn; }

        public static bool TryGet(string name, out Func<object[], object> fn)
        {
            lock (table) return table.TryGetValue(name ?? "", out fn);
        }
    }
}
