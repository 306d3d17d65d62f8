using System.Collections.Generic;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;

namespace ZennoDor.Classes
{
    /// <summary>
    /// Заглушка проверки синтаксиса выражения C#: всегда возвращает пустой список ошибок
    /// </summary>
    internal static class SyntaxChecker
    {
        /// <summary>
        /// Callers always receive an empty list, so no error is ever reported from here.
        /// </summary>
        internal static List<string> CheckSyntax<T>(string expression)
        {
            return new List<string>();
        }
    }
}
