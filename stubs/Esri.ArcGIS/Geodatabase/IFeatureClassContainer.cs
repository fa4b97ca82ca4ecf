// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IFeatureClassContainer).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IFeatureClassContainer
    {
        int ClassCount { get; }
        IFeatureClass get_Class(int Index);
        IFeatureClass get_ClassByName(string Name);
    }
}
