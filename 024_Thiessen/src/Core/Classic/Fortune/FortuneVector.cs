using Thiessen.CommonCore;

namespace Thiessen.Core.Classic.Fortune
{
    /// <summary>
    /// A site of the Voronoi diagram: one of the input points, or one point of the approximation
    /// of an input line.
    /// </summary>
    public class FortuneVector : Vector
    {
        public FortuneVector(double x, double y)
            : base(x, y)
        {
        }

        /// <summary>
        /// The oid of the input the site stands for.
        /// </summary>
        public int OwnerOid { get; set; }
    }
}
