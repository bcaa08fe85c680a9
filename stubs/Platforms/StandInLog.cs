// Log of the platform-client stand-ins (clients not part of this program): one line per call through
// ini.INIIO.saveLogInf, "<Client>.<Method>: <arguments>", models written out field by field.
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Reflection;

namespace Stubs.Platforms
{
    public static class StandInLog
    {
        public static void Call(string what, params object[] args)
        {
            ini.INIIO.saveLogInf(what + ": " + string.Join(", ", args.Select(Describe)));
        }

        public static string Describe(object value)
        {
            if (value == null) return "null";
            if (value is string || value is Enum || value.GetType().IsPrimitive || value is DateTime || value is IntPtr) return value.ToString();
            if (value is DataTable) return "DataTable[" + ((DataTable)value).Rows.Count + " rows]";
            if (value is IDictionary)
                return "{" + string.Join(";", ((IDictionary)value).Cast<DictionaryEntry>().Select(e => e.Key + "=" + e.Value)) + "}";
            if (value is IEnumerable) return "[" + string.Join(";", ((IEnumerable)value).Cast<object>()) + "]";
            Type type = value.GetType();
            var fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + "=" + f.GetValue(value));
            var props = type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0 && p.CanRead)
                .Select(p => p.Name + "=" + p.GetValue(value, null));
            return type.Name + "{" + string.Join(";", fields.Concat(props)) + "}";
        }
    }
}
