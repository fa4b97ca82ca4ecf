/*
 * Keeps the newest items up to a fixed limit in a list whose end is the top of the stack. Push
 * trims from the front and Pop and Peek read the end, so the oldest item sits at index 0.
 */
using System;
using System.Collections.Generic;

namespace FOG.Common.ArcGisSystem.Containers
{
    /// <summary>
    /// Stack that keeps at most a given number of items: pushing onto a full stack drops the
    /// oldest item.
    /// </summary>
    public class LimitedSizeStack<T>
    {
        protected readonly List<T> m_list;
        protected readonly int m_maxSize;

        public LimitedSizeStack(int maxSize)
            : this(maxSize, 0)
        {
        }

        public LimitedSizeStack(int maxSize, int initialCapacity)
        {
            // A limit under 1 would leave no room for any item.
            if (maxSize < 1)
            {
                throw new ArgumentOutOfRangeException("maxSize");
            }
            m_maxSize = maxSize;
            m_list = new List<T>(initialCapacity);
        }

        public int Count
        {
            get { return m_list.Count; }
        }

        public virtual void Push(T obj)
        {
            if (m_list.Count >= m_maxSize)
            {
                // Count never exceeds the limit, so this removes one item: with limit 3 and [a, b,
                // c], pushing d removes 3 - 3 + 1 = 1 item from the front, giving [b, c, d].
                m_list.RemoveRange(0, m_list.Count - m_maxSize + 1);
            }
            m_list.Add(obj);
        }

        public T Pop()
        {
            // Peek throws on an empty stack before anything is removed.
            T item = Peek();
            m_list.RemoveAt(m_list.Count - 1);
            return item;
        }

        public T Peek()
        {
            if (m_list.Count == 0)
            {
                throw new InvalidOperationException("The stack is empty.");
            }
            return m_list[m_list.Count - 1];
        }

        public void Clear()
        {
            m_list.Clear();
        }
    }
}
