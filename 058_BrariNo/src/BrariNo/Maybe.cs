/*
 * Represents an operation's result as exactly one of two cases: Success, which holds a value, or
 * Failed, which holds a message and an optional exception. Callers tell the cases apart by type
 * test or cast. Try runs a factory and turns any exception into a Failed result, and Failed<FROM>
 * carries a failure from another result type.
 */
using System;
using System.Runtime.CompilerServices;

namespace BrariNo
{

    public abstract class Maybe<T>
    {
        [MethodImplAttribute(MethodImplOptions.AggressiveInlining)]
        public static Success<T> Success(T value)
        {
            return new Success<T>(value);
        }

        [MethodImplAttribute(MethodImplOptions.AggressiveInlining)]
        public static Failed<T> Failed(string message, Exception exception = null)
        {
            return new Failed<T>(message, exception);
        }

        [MethodImplAttribute(MethodImplOptions.AggressiveInlining)]
        public static Failed<T> Failed(Exception exception)
        {
            return new Failed<T>(exception);
        }

        /// <summary>
        /// Lets a failure pass through a chain of calls whose result types differ, keeping the
        /// Message and Exception. Passing a Success of FROM throws ArgumentException.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.AggressiveInlining)]
        public static Failed<T> Failed<FROM>(Maybe<FROM> from)
        {
            Failed<FROM> fn = from as Failed<FROM>;
            if (fn == null)
                throw new ArgumentException($"Only Failed<T> expected ({from.GetType()})");
            return new Failed<T>(fn.Message, fn.Exception);
        }

        [MethodImplAttribute(MethodImplOptions.AggressiveInlining)]
        public static Maybe<T> Try(Func<T> factory)
        {
            try
            {
                return new Success<T>(factory());
            }
            catch (Exception error)
            {
                // One level of wrapping is removed. For example, a wrapper exception around the
                // real error reports the inner error, and an exception without an inner one is
                // kept as is.
                return new Failed<T>(error.InnerException ?? error);
            }
        }

        /// <summary>
        /// Because the constructor is internal, no type outside this assembly can derive from
        /// Maybe, so Success and Failed stay the cases callers test for.
        /// </summary>
        internal Maybe() { }
    }

    public class Success<T> : Maybe<T>
    {
        internal Success(T value)
        {
            Value = value;
        }

        public T Value { get; }
    }
    public class Failed<T> : Maybe<T>
    {
        public string Message { get; }
        public Exception Exception { get; }


        /// <summary>
        /// A message is required; null or empty throws ArgumentException.
        /// </summary>
        internal Failed(string message, Exception exception = null)
        {
            if (string.IsNullOrEmpty(message))
                throw new ArgumentException(nameof(message));

            Message = message;
            Exception = exception;
        }
        /// <summary>
        /// The message is copied from the exception.
        /// </summary>
        internal Failed(Exception exception)
        {
            Exception = exception;
            Message = Exception.Message;
        }
    }
}
