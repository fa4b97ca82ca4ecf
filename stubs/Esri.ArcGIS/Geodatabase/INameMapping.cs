// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (INameMapping).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface INameMapping
    {
        IName SourceName { get; }
        string TargetName { get; set; }
        bool NameConflicts { get; }
    }
}
