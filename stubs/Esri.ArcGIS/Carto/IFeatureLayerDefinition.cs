// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IFeatureLayerDefinition).
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    public interface IFeatureLayerDefinition
    {
        string DefinitionExpression { get; set; }
        IRelationshipClass RelationshipClass { get; set; }
        ISelectionSet DefinitionSelectionSet { get; }
        IFeatureLayer CreateSelectionLayer(string LayerName, bool useCurrentSelection, string joinTableNames, string Expression);
    }
}
