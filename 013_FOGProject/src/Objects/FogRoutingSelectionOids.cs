/*
 * Holds the OIDs of the manholes and pipes chosen for routing, using -1 and null as unset markers.
 * Clear brings all three values back to that unset state.
 */
using FOG.Interfaces;

namespace FOG.Project.Objects
{
    #region FogRoutingSelectionOids

    public sealed class FogRoutingSelectionOids : IFogRoutingSelectionOids
    {
        #region Constructor

        public FogRoutingSelectionOids()
        {
            FirstSelectedManholeOid = -1;
        }

        #endregion

        #region Properties

        #region IFogRoutingSelectionOids implementation

        public int FirstSelectedManholeOid { get; set; }

        public int[] SelectedManholeOids { get; set; }

        public int[] SelectedPipeOids { get; set; }

        #endregion

        #endregion

        #region Methods

        public void Clear()
        {
            FirstSelectedManholeOid = -1;
            SelectedManholeOids = null;
            SelectedPipeOids = null;
        }

        /// <summary>
        /// Counts as empty if any one of the three values is unset; e.g. a first manhole of 12 with
        /// manhole OIDs set but pipe OIDs null is still empty.
        /// </summary>
        public bool IsEmpty => FirstSelectedManholeOid < 0 || SelectedManholeOids == null || SelectedPipeOids == null;

        #endregion
    }

    #endregion
}
