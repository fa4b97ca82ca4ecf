using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project.SpecificObjects.TabularData
{
    /// <summary>
    /// The chart points of a table based item, in drawing order.
    /// </summary>
    public class FogVisualizablePoints : List<IPoint2D>, IVisualizablePoints
    {
        /// <summary>
        /// Every point held belongs to the drawn shape.
        /// </summary>
        public int ShapePointCount
        {
            get { return Count; }
        }
    }
}
