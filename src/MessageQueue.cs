/*
 * Each method locks the single inner queue, so calls from different threads run one at a time on
 * it.
 */
using System.Collections.Generic;

/// <summary>A thread-safe FIFO of objects: websocket threads enqueue, a coroutine dequeues.</summary>
public class MessageQueue
{
    private readonly Queue<object> queue = new Queue<object>();

    public void Enqueue(object item)
    {
        lock (queue)
        {
            queue.Enqueue(item);
        }
    }

    public object Dequeue()
    {
        lock (queue)
        {
            // On an empty queue this throws InvalidOperationException, as Queue<T>.Dequeue does.
            return queue.Dequeue();
        }
    }

    public int Count()
    {
        lock (queue)
        {
            return queue.Count;
        }
    }

    public void Clear()
    {
        lock (queue)
        {
            queue.Clear();
        }
    }
}
