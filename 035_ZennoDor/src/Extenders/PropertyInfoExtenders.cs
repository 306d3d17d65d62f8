/*
 * Builds a DBF column definition from a reflected property, so that the property's name and type
 * decide the column's name, type and size.
 */
using DotNetDBF;
using System;
using System.Linq;
using System.Reflection;

namespace ZennoDor.Extenders
{
    public static class PropertyInfoExtenders
    {
        public static DBFField GetDbfField(this PropertyInfo property)
        {
            var propNameLength = property.Name.Count();
            int dbfNameMaxLength = 10;

            // Names longer than 10 characters are cut to their first 10, e.g. "CustomerName"
            // becomes "CustomerNa".
            string fieldName = (propNameLength <= dbfNameMaxLength) ?
                property.Name :
                property.Name.Substring(0, 10);

            string propTypeName = property.PropertyType.Name;

            // The match is on the short type name, so a nullable such as int? (named "Nullable`1")
            // falls through to the 10-character Char column.
            switch(propTypeName)
            {
                case "Boolean":
                    return new DBFField(fieldName, NativeDbType.Logical);
                case "Int32":
                    return new DBFField(fieldName, NativeDbType.Numeric, 10);
                case "Decimal":
                    return new DBFField(fieldName, NativeDbType.Float, 10, 2);
                default:
                    return new DBFField(fieldName, NativeDbType.Char, 10);
            }
        }
    }
}
