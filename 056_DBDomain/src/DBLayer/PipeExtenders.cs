using System;

namespace DBLayer
{
    internal static class PipeExtenders
    {
        /// <summary>
        /// Passes the value on to a function, so a query's single result can be reshaped in the
        /// same expression.
        /// </summary>
        public static R Pipe<T, R>(this T value, Func<T, R> next) => next(value);
    }
}
