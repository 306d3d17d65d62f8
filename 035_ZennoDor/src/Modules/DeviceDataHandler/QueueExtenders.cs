using System.Collections.Generic;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Queue.TryDequeue, which net48's Queue lacks.
    /// </summary>
    internal static class QueueExtenders
    {
        public static bool TryDequeue<T>(this Queue<T> queue, out T result)
        {
            if (queue.Count == 0)
            {
                result = default;
                return false;
            }
            result = queue.Dequeue();
            return true;
        }
    }
}

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// KeyValuePair's Deconstruct, which net48 lacks (foreach (var (key, value) in dictionary)).
    /// </summary>
    internal static class KeyValuePairExtenders
    {
        public static void Deconstruct<TKey, TValue>(this KeyValuePair<TKey, TValue> pair, out TKey key, out TValue value)
        {
            key = pair.Key;
            value = pair.Value;
        }
    }
}
