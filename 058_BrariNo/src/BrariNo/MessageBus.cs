/*
 * Type-keyed publish/subscribe inside one process, built on Rx subjects. MultiQueueMessageBus
 * keeps one MultiQueueObservableWrapper per message type in a locked dictionary, created on first
 * Send or On unless AllowOnlyRegistered is set. Send pushes into that type's subject after
 * checking the base class's global State switch and per-type disable set. On subscribes a handler
 * with an optional filter. Off removes one handler or the whole queue, and Dispose tears every
 * queue down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace BrariNo
{
    public abstract class MessageBusEvent { }

    public abstract class MessageBusBase : IMessageBus, IDisposable
    {
        /// <summary>
        /// When false, Send drops every message, but subscriptions stay in place.
        /// </summary>
        public bool State { get; set; } = true;
        protected readonly MessageBusFlags flags;
        /// <summary>
        /// Holds the types Disable has blocked. Because it is a set, disabling twice is the same as
        /// once, and one Enable re-allows the type.
        /// </summary>
        private readonly ThreadSafeObject<HashSet<Type>> disabledTypes = new ThreadSafeObject<HashSet<Type>>(new HashSet<Type>());

        protected MessageBusBase(MessageBusFlags flags = MessageBusFlags.None)
        {
            this.flags = flags;
        }

        public abstract IMessageBus Send<MSG>(MSG o) where MSG : MessageBusEvent;

        public abstract IMessageBus On<MSG>(Action<MSG> onItem, Func<MSG, bool> filter = null) where MSG : MessageBusEvent;

        public abstract IMessageBus Off<MSG>(Action<MSG> onItem = null) where MSG : MessageBusEvent;

        public IMessageBus Enable<MSG>() where MSG : MessageBusEvent
        {
            disabledTypes.Write(o => o.Remove(typeof(MSG)));
            return this;
        }

        public IMessageBus Disable<MSG>() where MSG : MessageBusEvent
        {
            disabledTypes.Write(o => o.Add(typeof(MSG)));
            return this;
        }

        public abstract void Dispose();

        protected bool IsMessageTypeEnabled<MSG>()
        {
            return disabledTypes.Read(o => !o.Contains(typeof(MSG)));
        }
    }

    public class MultiQueueMessageBus : MessageBusBase
    {
        private readonly ThreadSafeObject<Dictionary<Type, IDisposable>> queues = new ThreadSafeObject<Dictionary<Type, System.IDisposable>>(new Dictionary<Type, System.IDisposable>());

        public MultiQueueMessageBus(MessageBusFlags flags = MessageBusFlags.None)
            : base(flags) { }

        /// <summary>
        /// Delivery runs synchronously on the caller's thread, unless NewThreads moved the type's
        /// queue onto the task pool.
        /// </summary>
        public override IMessageBus Send<MSG>(MSG o)
        {
            if (!State)
                return this;
            if (!IsMessageTypeEnabled<MSG>())
                return this;

            getObservableWrapper<MSG>().OnNext(o);
            return this;
        }

        /// <summary>
        /// With AllowOnlyOneSubscriber, a second subscriber for a type throws. Registering the same
        /// delegate twice for one type throws from the wrapper's handler dictionary.
        /// </summary>
        public override IMessageBus On<MSG>(Action<MSG> onItem, Func<MSG, bool> filter = null)
        {
            var queue = getObservableWrapper<MSG>();
            if (queue.HasObservers && flags.HasFlag(MessageBusFlags.AllowOnlyOneSubscriber))
                throw new InvalidOperationException("Only one subscriber allowed");

            queue.Subscribe(onItem, filter);

            return this;
        }

        /// <summary>
        /// With no handler, the whole queue for the type is disposed and removed, dropping all its
        /// handlers, and the next Send or On builds a fresh queue. With a handler, only that
        /// subscription goes, and the queue is removed once it has no observers left.
        /// </summary>
        public override IMessageBus Off<MSG>(Action<MSG> onItem = null)
        {
            var msgType = typeof(MSG);

            if (onItem == null)
                queues.Write(o => {
                    if (o.TryGetValue(msgType, out var item))
                    {
                        o.Remove(msgType);
                        item.Dispose();
                    }
                });
            else
                queues.Write(o => {
                    if (!o.TryGetValue(msgType, out var item) || !(item is MultiQueueObservableWrapper<MSG> obersavble))
                        return;

                    obersavble.Unsubscribe(onItem);

                    if (!obersavble.HasObservers)
                    {
                        o.Remove(msgType);
                        obersavble.Dispose();
                    }
                });
            return this;
        }

        /// <summary>
        /// Iterates a copy of the entries so disposing cannot disturb the enumeration, then empties
        /// the dictionary. Later use recreates queues unless AllowOnlyRegistered is set.
        /// </summary>
        public override void Dispose()
        {
            queues.Write(o =>
            {
                foreach (var item in o.ToArray())
                    item.Value.Dispose();
                o.Clear();
            });
        }

        /// <summary>
        /// Lookup and creation happen under one write lock, so concurrent first use of a type
        /// yields a single queue. The cast holds because each entry is keyed by typeof(MSG) and
        /// created for that MSG.
        /// </summary>
        private MultiQueueObservableWrapper<MSG> getObservableWrapper<MSG>() where MSG : MessageBusEvent
        {
            var msgType = typeof(MSG);
            if (flags.HasFlag(MessageBusFlags.AllowOnlyRegistered))
            {
                var item = queues.Read(o => o.TryGetValue(msgType, out var m) ? m : null);
                return (MultiQueueObservableWrapper<MSG>)(item ??
                       throw new InvalidOperationException($"Type {msgType.FullName} not registered"));
            }

            return (MultiQueueObservableWrapper<MSG>)queues.Write(o => {
                if (!o.TryGetValue(msgType, out var item))
                    o.Add(msgType, item = new MultiQueueObservableWrapper<MSG>(flags.HasFlag(MessageBusFlags.NewThreads)));
                return item;
            });
        }

        public override string ToString()
            => $"Items={queues.Read(o => o.Count())}";
    }

    class MultiQueueObservableWrapper<MSG> : IDisposable where MSG : MessageBusEvent
    {
        private readonly Subject<MSG> subject;
        private readonly IObservable<MSG> observable;
        /// <summary>
        /// Maps each handler delegate to its Rx subscription, so Unsubscribe disposes exactly that
        /// handler's subscription.
        /// </summary>
        private readonly ThreadSafeObject<Dictionary<Action<MSG>, IDisposable>> observers;

        public bool HasObservers => subject.HasObservers;

        internal MultiQueueObservableWrapper(bool onNextAsNewThread)
        {
            subject = new Subject<MSG>();
            observers = new ThreadSafeObject<Dictionary<Action<MSG>, IDisposable>>(new Dictionary<Action<MSG>, IDisposable>());
            // With ObserveOn on the task pool, Send returns before handlers run. Rx still delivers
            // to each subscription one message at a time, in order.
            observable = onNextAsNewThread ? subject.ObserveOn(TaskPoolScheduler.Default) : subject;
        }

        public void OnNext(MSG item)
        {
            // After Dispose, messages are ignored rather than reaching a disposed subject, which
            // would throw ObjectDisposedException.
            if (!subject.IsDisposed)
                subject.OnNext(item);
        }

        public void Subscribe(Action<MSG> onItem, Func<MSG, bool> filter = null)
        {
            // The filter runs before the handler, so filtered-out messages never reach it.
            var newSubscription = (filter == null ? observable : observable.Where(filter)).Subscribe(onItem);

            observers.Write(o => o.Add(onItem, newSubscription));
        }

        public void Unsubscribe(Action<MSG> onItem)
        {
            observers.Write(o =>
            {
                if (!o.TryGetValue(onItem, out var item))
                    return;
                o.Remove(onItem);
                item.Dispose();
            });
        }

        /// <summary>
        /// Subscriptions are disposed before the subject, so no handler stays attached when the
        /// subject is disposed.
        /// </summary>
        public void Dispose()
        {
            observers.Write(o =>
            {
                foreach (var s in o)
                    s.Value.Dispose();
                o.Clear();
            });

            subject.Dispose();
        }

        public override string ToString()
        {
            return $"Items={subject.Count()}";
        }
    }
}
