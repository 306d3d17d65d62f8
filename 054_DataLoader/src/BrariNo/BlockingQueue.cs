using System.Collections.Generic;
using System.Threading;

namespace BrariNo
{
    /// <summary>
    /// A queue between producer threads and a consumer thread. Dequeue waits for an item up to the
    /// timeout (-1: without end) and gives null (default) when the time is up or the queue is
    /// stopped; after Stop, Enqueue drops items. With useHashset an item already waiting is not
    /// queued twice. Enqueue tells whether the item was taken.
    /// </summary>
    public class BlockingQueue<T> where T : class
    {
        private readonly Queue<T> items = new Queue<T>();
        private readonly HashSet<T> waiting;
        private bool stopped;

        public BlockingQueue(bool useHashset)
        {
            waiting = useHashset ? new HashSet<T>() : null;
        }

        /// <summary>The number of items waiting.</summary>
        public int Count { get { lock (items) return items.Count; } }

        public bool Enqueue(T item)
        {
            lock (items)
            {
                if (stopped || waiting != null && !waiting.Add(item))
                    return false;
                items.Enqueue(item);
                Monitor.Pulse(items);
                return true;
            }
        }

        public T Dequeue(int millisecondsTimeout = -1)
        {
            lock (items)
            {
                while (items.Count == 0 && !stopped)
                    if (!Monitor.Wait(items, millisecondsTimeout))
                        return null;
                if (stopped)
                    return null;
                var item = items.Dequeue();
                waiting?.Remove(item);
                return item;
            }
        }

        /// <summary>
        /// Empties the queue and takes items again after a Stop.
        /// </summary>
        public void Clear()
        {
            lock (items)
            {
                items.Clear();
                waiting?.Clear();
                stopped = false;
            }
        }

        /// <summary>
        /// Wakes every waiting consumer with null; the queue takes nothing more.
        /// </summary>
        public void Stop()
        {
            lock (items)
            {
                stopped = true;
                Monitor.PulseAll(items);
            }
        }
    }
}
