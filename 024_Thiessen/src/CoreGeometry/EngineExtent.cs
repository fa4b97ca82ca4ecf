/*
 * Holds an axis-aligned rectangle as its four bounds and derives width and height from them.
 */
namespace Thiessen.CoreGeometry
{
    /// <summary>
    /// The bounding rectangle of an engine shape.
    /// </summary>
    public class EngineExtent
    {
        public EngineExtent(double xMin, double yMin, double xMax, double yMax)
        {
            XMin = xMin;
            YMin = yMin;
            XMax = xMax;
            YMax = yMax;
        }

        public double XMin { get; }

        public double YMin { get; }

        public double XMax { get; }

        public double YMax { get; }

        /// <summary>
        /// Width and Height are plain differences of the stored bounds; XMin 2 and XMax 5 give a
        /// Width of 3.
        /// </summary>
        public double Width
        {
            get { return XMax - XMin; }
        }

        public double Height
        {
            get { return YMax - YMin; }
        }
    }
}
