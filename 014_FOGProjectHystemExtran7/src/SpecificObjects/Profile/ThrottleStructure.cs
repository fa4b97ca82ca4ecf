using FOG.GraphControls.ConstructPrimitive;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Profile
{
    /// <summary>
    /// Represents structure used as throttle - representing height cut in control profile.
    /// </summary>
    internal class ThrottleStructure : NetworkStructure, IThrottleStructure
    {
        /// <summary>
        /// Initializes a throttle structure.
        /// </summary>
        public ThrottleStructure(IThrottleStructure throttleStructure)
            : base(throttleStructure)
        {
        }

        /// <summary>
        /// Initializes a throttle structure based on network structure object.
        /// </summary>
        public ThrottleStructure(int oid, string id, IFogElement structureElement) :
            base(oid, id, structureElement)
        {
        }

        /// <summary>
        /// Bottom control line of the structure.
        /// </summary>
        public double BottomLine { get; set; }

        /// <summary>
        /// Returns vertical range of the element.
        /// </summary>
        /// <returns>Vertical range.</returns>
        public override IDomain1D GetElementVerticalExtent()
        {
            // A NaN bottom line means the structure has no vertical extent. Otherwise the range is
            // built from BottomLine and 0.0.
            if (double.IsNaN(BottomLine))
                return null;
            else
                return new GraphControls.CoordinatePrimitive.Domain1D(BottomLine,
                    0.0);
        }
    }
}
