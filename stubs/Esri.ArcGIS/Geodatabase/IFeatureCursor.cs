// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IFeatureCursor).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFeatureCursor
    {
        IFields Fields { get; }
        int FindField(string Name);
        IFeature NextFeature();
        object InsertFeature(IFeatureBuffer buffer);
        void UpdateFeature(IFeature Object);
        void DeleteFeature();
        void Flush();
    }
}
