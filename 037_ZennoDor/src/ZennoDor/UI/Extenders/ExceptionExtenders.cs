/*
 * Returns the first exception of a faulted Task by unwrapping its AggregateException; a task that
 * is not faulted yields null.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

namespace ZennoDor.UI.Extenders
{
    public static class ExceptionExtenders
    {
        public static Exception TaskException(this Task task) {
            if (task.IsFaulted == false) return null;

            if (task.Exception == null) return null;

            if (task.Exception.InnerExceptions != null)
                if (task.Exception.InnerExceptions.Any())
                    return task.Exception.InnerExceptions[0];

            // When the aggregate lists no inner exceptions, this falls back to InnerException and
            // then to the aggregate itself.
            return task.Exception.InnerException ?? task.Exception;
        }
    }
}
