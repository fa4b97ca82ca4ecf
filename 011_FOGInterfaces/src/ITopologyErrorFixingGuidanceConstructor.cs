/*
 * Adds fixing suggestions to a set of topology errors, using a settable calculation spatial
 * reference and a settable list of correction strategies.
 */
using ESRI.ArcGIS.Geometry;
using System.Collections.Generic;
namespace FOG.Interfaces
{
    public interface ITopologyErrorFixingGuidanceConstructor
    {
        void AddErrorFixingSuggestions(IFogTopologyErrors errors, IFogProgressBar progressBar);

        ISpatialReference CalculationSpatialReference { get; set; }
        
        IList<IFogTopologyErrorCorrectionStrategy> ErrorCorrectionStrategies { get; set; }
    }
}
