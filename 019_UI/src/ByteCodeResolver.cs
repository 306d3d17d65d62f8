/*
 * Bundles a context object with an optional message and exception, all assigned by the
 * constructor.
 */
using System;

class ByteCodeResolver
{
    public object Context = null;
    public string Message = null;
    public Exception Error = null;

    public ByteCodeResolver(object context, string? message, Exception? error)
    {
        Context = context;
        Message = message;
        Error = error;
    }
}
