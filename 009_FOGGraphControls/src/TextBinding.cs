/*
 * Immutable text anchor: a point plus the vertical and horizontal alignment of text relative to
 * it, all fixed in the constructor.
 */
using System.Drawing;
using FOG.Interfaces;

namespace FOG.GraphControls
{
    /// <summary>
    /// Привязка текста: точка и выравнивание текста относительно нее.
    /// </summary>
    public sealed class TextBinding : ITextBinding
    {
        /// <summary>
        /// Note the argument order: vertical alignment comes before horizontal.
        /// </summary>
        public TextBinding(Point location, StringAlignment verticalAlignment, StringAlignment horizontalAlignment)
        {
            Location = location;
            VerticalAlignment = verticalAlignment;
            HorizontalAlignment = horizontalAlignment;
        }

        public Point Location { get; private set; }

        public StringAlignment VerticalAlignment { get; private set; }

        public StringAlignment HorizontalAlignment { get; private set; }
    }
}
