/*
 * Keeps items in a list laid out as a binary heap. Each entry has a long key that packs the
 * priority above a running insertion counter, so a lower priority always comes out first and equal
 * priorities come out in the order they were queued. Enqueue sifts the new entry up, and Dequeue
 * moves the last entry to the root and sifts it down.
 */
using System.Collections.Generic;

/// <summary>
/// A binary min-heap: Dequeue gives the item of lowest priority, the earliest queued among equals.
/// </summary>
public class HeapPriorityQueue<T> : IPriorityQueue<T>
{
    private readonly List<KeyValuePair<long, T>> heap = new List<KeyValuePair<long, T>>();
    private long order;

    public int Count
    {
        get { return heap.Count; }
    }

    public void Enqueue(T item, int priority)
    {
        // For example, priority 3 given to the sixth item (order 5) gets the key 3×2^32+5, which
        // sorts above every priority-2 key and above earlier priority-3 keys.
        heap.Add(new KeyValuePair<long, T>(((long)priority << 32) + order++, item));
        int i = heap.Count - 1;
        while (i > 0 && heap[(i - 1) / 2].Key > heap[i].Key)
        {
            Swap(i, (i - 1) / 2);
            i = (i - 1) / 2;
        }
    }

    public T Dequeue()
    {
        // Dequeue on an empty queue throws here, because the list has no index 0.
        T top = heap[0].Value;
        heap[0] = heap[heap.Count - 1];
        heap.RemoveAt(heap.Count - 1);
        int i = 0;
        while (true)
        {
            int smallest = i;
            foreach (int child in new[] { 2 * i + 1, 2 * i + 2 })
            {
                if (child < heap.Count && heap[child].Key < heap[smallest].Key) smallest = child;
            }
            if (smallest == i) return top;
            Swap(i, smallest);
            i = smallest;
        }
    }

    private void Swap(int a, int b)
    {
        KeyValuePair<long, T> t = heap[a];
        heap[a] = heap[b];
        heap[b] = t;
    }
}
