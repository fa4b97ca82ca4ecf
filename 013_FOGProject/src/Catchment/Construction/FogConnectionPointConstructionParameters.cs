/*
 * Carries the single option that tells whether a new connection point should be customized.
 */
using FOG.Interfaces;

namespace FOG.Project.Catchment.Construction
{
    public class FogConnectionPointConstructionParameters : IFogConnectionPointConstructionParameters
    {
        #region IFogConnectionPointConstructionParameters Members

        public bool NeedCustomize { get; set; }

        #endregion
    }
}
