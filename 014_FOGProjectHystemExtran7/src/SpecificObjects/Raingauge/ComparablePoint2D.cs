namespace FOG.Project.HystemExtran7.SpecificObjects.Raingauge
{
    /// <summary>
    /// A planar point compared by its coordinates, so two raingauges at the same place are found
    /// as the same key of a set.
    /// </summary>
    internal sealed class ComparablePoint2D
    {
        public ComparablePoint2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; private set; }

        public double Y { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as ComparablePoint2D;
            return other != null && X.Equals(other.X) && Y.Equals(other.Y);
        }

        public override int GetHashCode()
        {
            return (X.GetHashCode() * 397) ^ Y.GetHashCode();
        }
    }
}
