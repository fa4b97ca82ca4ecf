using FOG.Interfaces;
using FOG.GraphControls.ConstructPrimitive;
using FOG.GraphControls.CoordinatePrimitive;

namespace FOG.Project.HystemExtran7.SpecificObjects.Profile.Structures
{
    /// <summary>
    /// Throttle drawn in the profile, placed vertically by its bottom line in the same way as an
    /// orifice.
    /// </summary>
    class ThrottleStructure : NetworkStructure, IThrottleStructure
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ThrottleStructure"/> class.
        /// </summary>
        public ThrottleStructure(IThrottleStructure throttleStructure)
            : base(throttleStructure)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThrottleStructure"/> class.
        /// </summary>
        /// <param name="oid">The o ID.</param>
        /// <param name="id">The ID.</param>
        /// <param name="structureElement">The structure element.</param>
        public ThrottleStructure(int oid, string id, IFogElement structureElement)
            : base(oid, id, structureElement)
        {
        }

        #region IThrottleStructure Members

        public double BottomLine { get; set; }

        #endregion

        #region NetworkStructure Members

        public override IDomain1D GetElementVerticalExtent()
        {
            // A NaN bottom line means the level is unknown. Returning null leaves the throttle out
            // of the vertical drawing range instead of stretching it toward NaN.
            if (double.IsNaN(BottomLine)) return null;
            return new Domain1D(BottomLine, 0);
        }

        #endregion
    }
}
