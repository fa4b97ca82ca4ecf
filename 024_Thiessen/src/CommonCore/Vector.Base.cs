namespace Thiessen.CommonCore
{
    /// <summary>
    /// A coordinate pair of the diagram construction.
    /// </summary>
    public class Vector
    {
        public Vector()
        {
        }

        public Vector(double x, double y)
        {
            X = x;
            Y = y;
        }

        public Vector(Vector vector)
            : this(vector.X, vector.Y)
        {
        }

        public double X { get; set; }

        public double Y { get; set; }
    }
}
