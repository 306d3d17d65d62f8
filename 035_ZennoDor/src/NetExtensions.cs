/*
 * Builds a C#-style display name for a type: non-generic types keep their FullName, Nullable<T>
 * becomes T?, and other generic types get their definition name with comma-separated argument
 * names in angle brackets, nullable arguments shown as T?.
 */
using System;

static class NetExtensions
{
    public static string FullName(this Type type)
    {
        var genericType = type.FullName;

        if (type.IsGenericType == false) return genericType;

        var genericTypeDefinition = type.GetGenericTypeDefinition();

        if (genericTypeDefinition == typeof(Nullable<>))
        {
            return Nullable.GetUnderlyingType(type).FullName + "?";
        }

        // Cuts the last two characters, the arity suffix, so System.Collections.Generic.List`1
        // becomes System.Collections.Generic.List<.
        genericType = genericTypeDefinition.FullName.Substring(0, genericTypeDefinition.FullName.Length - 2) + '<';

        var genericArguments = type.GetGenericArguments();

        for (int i = 0; i < genericArguments.Length; i++)
        {
            var argument = genericArguments[i];

            var typeArgument = Nullable.GetUnderlyingType(argument);

            genericType += typeArgument != null
                ? typeArgument.FullName + '?'
                : argument.FullName;

            // The last argument gets no trailing separator.
            if (i >= genericArguments.Length - 1) continue;

            genericType += ", ";
        }

        genericType += '>';

        return genericType;
    }
}
