using System.Collections.Generic;

namespace FOG.Interfaces
{
    /// <summary>
    /// Points for drawing lines; each line needs two end points, so n lines need n + 1 points.
    /// </summary>
    public interface IVisualizablePoints : IList<IPoint2D>
    {
        /// <summary>
        /// Количество точек необходимых для отображения линий (обычно на 1 больше, чем целых линий).
        /// </summary>
        int ShapePointCount { get; }
    }
}
