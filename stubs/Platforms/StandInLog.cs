// Log and answers of the platform-client stand-ins (clients not part of this program): one line per call through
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

        /// <summary>Logs the call and answers it as a platform that accepts it: the two values given, and true.</summary>
        public static bool Answer<T1, T2>(string what, out T1 first, T1 firstValue, out T2 second, T2 secondValue, params object[] args)
        {
            Call(what, args);
            first = firstValue;
            second = secondValue;
            return true;
        }

        /// <summary>A table of the columns with one row of "0" in each: the limits or standards a platform returns.</summary>
        public static DataTable ZeroRow(params string[] columns)
        {
            DataTable table = new DataTable();
            foreach (string column in columns)
                table.Columns.Add(column);
            DataRow row = table.NewRow();
            foreach (string column in columns)
                row[column] = "0";
            table.Rows.Add(row);
            return table;
        }

        private static string Describe(object value)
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
