// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IQueryFilter).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IQueryFilter
    {
        string WhereClause { get; set; }
        string SubFields { get; set; }
        ISpatialReference get_OutputSpatialReference(string FieldName);
        void set_OutputSpatialReference(string FieldName, ISpatialReference OutputSpatialReference);
        void AddField(string SubField);
    }
}
