/*
 * SignedMark pairs a device coordinate with its label, and SignedAxisMarkArray keeps such marks in
 * the order they were added. AxisRuler reads them through Count and Get to draw major marks with
 * labels and to measure its breadth.
 */
using System.Collections.Generic;
using System.Drawing;
using FOG.Interfaces;

namespace FOG.GraphControls.AxisArea
{
    /// <summary>
    /// Отметка оси с подписью.
    /// </summary>
    public sealed class SignedMark : ISignedMark
    {
        public SignedMark(int mark, string label)
        {
            Mark = mark;
            Label = label;
        }

        public int Mark { get; set; }

        public string Label { get; set; }
    }

    /// <summary>
    /// Отметки оси с подписями.
    /// </summary>
    public sealed class SignedAxisMarkArray : ISignedAxisMarkArray
    {
        private readonly List<ISignedMark> m_marks = new List<ISignedMark>();

        public int Count
        {
            get { return m_marks.Count; }
        }

        public ISignedMark this[int index]
        {
            get { return m_marks[index]; }
            set { m_marks[index] = value; }
        }

        public void Add(int point, string label)
        {
            m_marks.Add(new SignedMark(point, label));
        }

        public void Add(ISignedMark signedMark)
        {
            m_marks.Add(signedMark);
        }

        public void Add(ISignedAxisMarkArray signedMarks)
        {
            // Copies entries one at a time through the interface, so any ISignedAxisMarkArray can
            // be the source.
            for (int i = 0; i < signedMarks.Count; i++)
                m_marks.Add(signedMarks.Get(i));
        }

        public ISignedMark Get(int index)
        {
            return m_marks[index];
        }

        public void Clear()
        {
            m_marks.Clear();
        }

        /// <summary>
        /// Наибольшие ширина и высота подписей при заданном шрифте.
        /// </summary>
        public Size GetMaxSignedGabarite(Font font, Graphics templateGraphics)
        {
            // Width and height are maximised separately, so they can come from different labels. A
            // null label is measured as empty, and sizes round up, so 20.3 by 13.8 gives 21 by 14;
            // an empty array gives 0 by 0.
            int width = 0;
            int height = 0;
            foreach (ISignedMark mark in m_marks)
            {
                Size size = Size.Ceiling(templateGraphics.MeasureString(mark.Label ?? string.Empty, font));
                if (size.Width > width)
                    width = size.Width;
                if (size.Height > height)
                    height = size.Height;
            }
            return new Size(width, height);
        }
    }
}
