// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IFeatureIndex).
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFeatureIndex
    {
        IFeatureClass FeatureClass { get; set; }
        IFeatureCursor FeatureCursor { get; set; }
        void Index(ITrackCancel TrackCancel, IEnvelope pEnvelope);
    }
}
