namespace Thiessen.CoreGeometry
{
    /// <summary>
    /// A bare coordinate pair that carries no spatial reference.
    /// </summary>
    public class CoordinateSystemIgnorantEnginePoint
    {
        public CoordinateSystemIgnorantEnginePoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }
    }
}
