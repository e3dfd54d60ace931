/*
 * Base for responders that keep every decoded message of one type in a thread-safe FIFO queue; Add
 * enqueues before it raises the change notification, so handlers already see the new item.
 */
using System;
using System.Collections.Concurrent;

namespace Lanromex.Jalrenor.Comms.OpenXC.Factories
{
    public abstract class MessageResponderBase<T> : ResponderBase
    {
        public ConcurrentQueue<T> Buffer { get; private set; }

        public MessageResponderBase()
        {
            Buffer = new ConcurrentQueue<T>();
        }

        protected void Add(T item)
        {
            Buffer.Enqueue(item);
            NotifyPropertyChanged();
        }
    }
}
