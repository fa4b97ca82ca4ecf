/*
 * A tabular-data area with one view port whose fallback extent, when there are no data points, is
 * Domain2D(-50, -50, 100, 100).
 */
using FOG.GraphControls.Interfaces;
using FOG.Interfaces;

namespace FOG.GraphControls
{
    internal class CrossSectionArea : SingleViewPortTabularDataArea, ICrossSectionArea
    {
        protected override IDomain2D DefaultExtent
        {
            get { return new CoordinatePrimitive.Domain2D(-50, -50, 100, 100); }
        }
    }
}
