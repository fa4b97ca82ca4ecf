// Stands in for the ArcObjects library ESRI.ArcGIS.Geometry (IRelationalOperator).
namespace ESRI.ArcGIS.Geometry
{
    public interface IRelationalOperator
    {
        bool Contains(IGeometry other);
        bool Crosses(IGeometry other);
        bool Disjoint(IGeometry other);
        bool Equals(IGeometry other);
        bool Overlaps(IGeometry other);
        bool Relation(IGeometry other, string relationDescription);
        bool Touches(IGeometry other);
        bool Within(IGeometry other);
    }
}
