// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IQueryFilterDefinition).
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IQueryFilterDefinition
    {
        string PostfixClause { get; set; }
    }
}
