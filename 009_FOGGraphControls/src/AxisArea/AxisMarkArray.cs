/*
 * A list of device coordinates for marks without labels. Each Add appends, so marks keep the order
 * they were added in and duplicates stay; the ruler reads them through Count and Get to draw its
 * minor marks.
 */
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.GraphControls.AxisArea
{
    /// <summary>
    /// Отметки оси без подписей (координаты устройства).
    /// </summary>
    public sealed class AxisMarkArray : IAxisMarkArray
    {
        private readonly List<int> m_marks = new List<int>();

        public int Count
        {
            get { return m_marks.Count; }
        }

        public void Add(int point)
        {
            m_marks.Add(point);
        }

        public void Add(int[] points)
        {
            m_marks.AddRange(points);
        }

        public void Add(IAxisMarkArray points)
        {
            // Copies values one by one through the interface, so any IAxisMarkArray can be the
            // source.
            for (int i = 0; i < points.Count; i++)
                m_marks.Add(points.Get(i));
        }

        public int Get(int index)
        {
            return m_marks[index];
        }

        public void Clear()
        {
            m_marks.Clear();
        }

        public int this[int index]
        {
            get { return m_marks[index]; }
            set { m_marks[index] = value; }
        }
    }
}
