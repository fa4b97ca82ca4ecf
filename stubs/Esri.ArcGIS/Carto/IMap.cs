// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IMap).
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>
    /// Lacks many ArcObjects IMap members, such as Description and ClipGeometry, so code using them
    /// cannot compile against this stub.
    /// </summary>
    public interface IMap
    {
        string Name { get; set; }
        IAnnotateMap AnnotationEngine { get; set; }
        int LayerCount { get; }
        ILayer get_Layer(int Index);
        IEnumLayer get_Layers(UID uid, bool recursive);
        IndexedProperty<int, ILayer> Layer { get; }
    IndexedProperty<UID, bool, IEnumLayer> Layers { get; }
        void AddLayer(ILayer Layer);
        void AddLayers(IEnumLayer Layers, bool autoArrange);
        void DeleteLayer(ILayer Layer);
        void ClearLayers();
        void MoveLayer(ILayer Layer, int toIndex);
        ISpatialReference SpatialReference { get; set; }
        bool SpatialReferenceLocked { get; set; }
        esriUnits MapUnits { get; set; }
        esriUnits DistanceUnits { get; set; }
        double MapScale { get; set; }
        double ReferenceScale { get; set; }
        int SelectionCount { get; }
        ISelection FeatureSelection { get; set; }
        void ClearSelection();
        void SelectFeature(ILayer Layer, IFeature Feature);
        void SelectByShape(IGeometry Shape, ISelectionEnvironment env, bool justOne);
        IEnvelope AreaOfInterest { get; }
        IGraphicsLayer BasicGraphicsLayer { get; }
        IGraphicsLayer ActiveGraphicsLayer { get; set; }
    }
}
