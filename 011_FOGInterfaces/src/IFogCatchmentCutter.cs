using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    /// <summary>
    /// Cuts out catchments using selection.
    /// </summary>
    public interface IFogCatchmentCutter
    {
        /// <summary>
        /// The catchment structure the cutter works on; must be set before cutting.
        /// </summary>
        IFogStructure Structure { get; set; }

        /// <summary>
        /// Tells whether a cut can be made in the current state.
        /// </summary>
        bool CanCutOut { get; }


        /// <summary>
        /// Cuts out area using selection for the given source area types.
        /// </summary>
        /// <param name="selection">Selection geometry</param>
        void CutOut(IGeometry selection);


        /// <summary>
        /// Cuts out area using selection for the given source area types.
        /// </summary>
        /// <param name="selection">Selection geometry</param>
        /// <param name="areaTypes">Source area types</param>
        void CutOut(IGeometry selection, IEnumerable<IFogRunoffSourceAreaType> areaTypes);
    }
}
