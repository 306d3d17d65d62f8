/*
 * Helpers that render runtime types and values as C# source text, used to write generated
 * declarations and initializers.
 */
using System;
using System.Globalization;
using System.Reflection;

namespace ZennoDor.Classes
{
    internal static class AssemblyExtenders
    {
        internal static string TypeName(this Type t)
        {
            string v = t.FullName;
            if (!t.IsGenericType)
                return v;
            Type td = t.GetGenericTypeDefinition();
            if (td == typeof(Nullable<>))
            {
                return Nullable.GetUnderlyingType(t).FullName + "?";
            }
            // Drops the last two characters of the definition name, the backtick and the arity
            // digit, so List`1 with argument int? becomes
            // System.Collections.Generic.List<System.Int32?>. Arguments are rendered recursively
            // and comma-separated.
            v = td.FullName.Substring(0, td.FullName.Length - 2) + "<";
            foreach (Type tt in t.GetGenericArguments())
            {
                if (v[v.Length - 1] != '<')
                    v += ", ";
                var ut = Nullable.GetUnderlyingType(tt);
                v += ut != null ? ut.TypeName() + "?" : tt.TypeName();
            }
            v += ">";
            return v;
        }
        //Получить строковое представление объекта
        internal static string AsString(this Object v)
        {
            if (v is char c)
                return "'" + c + "'";
            if (v is string s)
                return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
            // Double and decimal use the invariant culture so the emitted literal has a dot as
            // decimal separator. DateTime and TimeSpan are rebuilt from their tick count, and any
            // other value falls back to ToString.
            if (v is double d)
                return d.ToString(CultureInfo.InvariantCulture);
            if (v is decimal dm)
                return dm.ToString(CultureInfo.InvariantCulture);
            if (v is DateTime dt)
                return "new DateTime(" + dt.Ticks.ToString() + ")";
            if (v is TimeSpan ts)
                return "new TimeSpan(" + ts.Ticks.ToString() + ")";
            if (v is bool b)
                return b ? "true" : "false";
            if (v is Guid g)
                return "new System.Guid(\"" + g.ToString() + "\")";
            return v.ToString();
        }
    }
}
