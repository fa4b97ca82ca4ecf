using FOG.Interfaces;
using FOG.GraphControls.ConstructPrimitive;
using FOG.GraphControls.CoordinatePrimitive;

namespace FOG.Project.HystemExtran7.SpecificObjects.Profile.Structures
{
    /// <summary>
    /// Weir whose drawn extent covers both the crest and the chamber level. It also implements the
    /// top-level-dependent interface through FromTopLevel and ToTopLevel.
    /// </summary>
    internal sealed class He7WeirStructure : NetworkStructure, IHe7WeirStructure, IHe7TopLevelDependentStructure
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="He7WeirStructure"/> class.
        /// </summary>
        /// <param name="weirStructure">The weir structure.</param>
        public He7WeirStructure(IHe7WeirStructure weirStructure)
            : base(weirStructure)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="He7WeirStructure"/> class.
        /// </summary>
        /// <param name="oid">The o ID.</param>
        /// <param name="id">The ID.</param>
        /// <param name="structureElement">The structure element.</param>
        public He7WeirStructure(int oid, string id, IFogElement structureElement)
            : base(oid, id, structureElement)
        {
        }

        #region IHe7WeirStructure Members

        public double ChamberLevel { get; set; }

        public double CrestLevel { get; set; }

        public double FromTopLevel { get; set; }

        public double ToTopLevel { get; set; }

        #endregion

        #region NetworkStructure Members

        public override IDomain1D GetElementVerticalExtent()
        {
            // Both levels are needed. If either is NaN, no extent is returned, because a union
            // with NaN would give an undefined range.
            if (double.IsNaN(CrestLevel) || double.IsNaN(ChamberLevel)) return null;
            // The union spans from the lower to the higher level whichever comes first, e.g. crest
            // 12.5 and chamber 11.0 give 11.0 to 12.5.
            return new Domain1D(CrestLevel, 0).UnionWith(ChamberLevel);
        }

        #endregion
    }
}
