using System.Drawing;

namespace FOG.Interfaces
{
    /// <summary>
    /// Описывает метод привязки текста вокруг определенной точки.
    /// </summary>
    public interface ITextBinding
    {
        /// <summary>
        /// Координаты точки.
        /// </summary>
        Point Location { get; }

        /// <summary>
        /// Вертикальное выравниевание по отношению к точке.
        /// </summary>
        StringAlignment VerticalAlignment { get; }

        /// <summary>
        /// Горизонтальное выравниевание по отношению к точке.
        /// </summary>
        StringAlignment HorizontalAlignment { get; }
    }
}
