/*
 * Extension helpers: get-or-create on a dictionary, guards that throw on null or false, splitting
 * an array into fixed-size batches for a handler, and running a delegate with any exception passed
 * to a handler instead of thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Diagnostics;

namespace Shared
{
    public static class Validators
    {
        /// <summary>
        /// Returns the stored value if present; otherwise calls the factory once and stores its
        /// result, unless the result is null and dontAddNull is set. If the factory itself adds the
        /// key, Add throws.
        /// </summary>
        public static V GetOrAdd<K, V>(this Dictionary<K, V> d, K key, Func<K, V> createIfNotExists, bool dontAddNull = false)
        {
            if (d.TryGetValue(key, out V v)) return v;
            v = createIfNotExists(key);
            if (v == null && dontAddNull) return v;
            d.Add(key, v);
            return v;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [DebuggerStepThrough]
        public static T ThrowIfNull<T>(this T arg, string format, params object[] values) where T : class
        {
            // The message is formatted only on the null path; a non-null arg is returned so the
            // call can sit inline in an expression.
            if (arg == null) throw new NullReferenceException(string.Format(format, values));
            return arg;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [DebuggerStepThrough]
        public static bool ThrowIfNot(this bool arg, string format, params object[] values)
        {
            if (arg) return arg;
            // A true value passes through so calls can chain; on false, format and values go to
            // WebAccessException unformatted.
            throw new WebAccessException(format, values);
        }
    }

    public static class Processors
    {
        /// <summary>
        /// For 10 values and a limit of 4: 10 is not below 4, so the handler gets 4, 4, then 2
        /// values and the results are joined in order. With fewer values than the limit, one call
        /// gets the original array.
        /// </summary>
        public static R[] ProcessBatch<T, R>(this T[] values, Func<T[], R[]> batchHandler, int maxElementsInBatch)
        {
            if (values.Length < maxElementsInBatch)
                return batchHandler(values);
            var result = new List<R>();
            while (values.Any())
            {
                result.AddRange(batchHandler(values.Take(maxElementsInBatch).ToArray()));
                // Each pass copies the remainder into a new array.
                values = values.Skip(maxElementsInBatch).ToArray();
            }
            return result.ToArray();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Exec<PARM>(this PARM parm, Action<PARM> execHandler, Action<Exception> exceptionHandler)
        {
            try
            {
                execHandler(parm);
            }
            catch (Exception e)
            {
                // The handler receives Flatten's result rather than the caught exception, and
                // nothing is rethrown.
                exceptionHandler(e.Flatten());
            }
        }

        public static RESULT Exec<RESULT, PARM>(this PARM parm, Func<PARM, RESULT> execHandler, Action<Exception> exceptionHandler) 
        {
            try
            {
                return execHandler(parm);
            }
            catch (Exception e)
            {
                exceptionHandler(e.Flatten());
                // Yields null or zero for a failure, so the caller cannot tell a failure from a
                // real default result without the handler.
                return default(RESULT);
            }
        }
    }
}
