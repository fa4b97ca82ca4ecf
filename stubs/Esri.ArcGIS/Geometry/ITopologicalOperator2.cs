// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (ITopologicalOperator2).
namespace ESRI.ArcGIS.Geometry
{
    public interface ITopologicalOperator2 : ITopologicalOperator
    {
        bool IsKnownSimple_2 { set; }
        void ClipToDomain();
    }
}
