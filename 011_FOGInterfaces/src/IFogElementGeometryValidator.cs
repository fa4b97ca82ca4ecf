/*
 * Declares geometry validation over elements, feature classes or feature layers, limited to the
 * envelope passed as extend and reporting through a progress bar. The element and layer overloads
 * can restrict checks to selected features.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    public interface IFogElementGeometryValidator
    {
        void Validate(IFogElement[] elements, IFogProgressBar progressBar, IEnvelope extend, bool selectedFeaturesOnly);
        void Validate(IFeatureClass[] featureClasses, IFogProgressBar progressBar, IEnvelope extend);
        void Validate(IFeatureLayer[] featureLayers, IFogProgressBar progressBar, IEnvelope extend, bool selectedFeaturesOnly);
    }
}
