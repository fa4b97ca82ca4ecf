namespace FOG.Common
{
    /// <summary>
    /// Kinds of map layers to enumerate, each standing for the layer interface it selects.
    /// </summary>
    public enum ArcMapLayerType
    {
        /// <summary>Every layer (ILayer).</summary>
        Any,
        /// <summary>Layers with a data source (IDataLayer).</summary>
        DataLayer,
        /// <summary>Feature layers (IFeatureLayer).</summary>
        FeatureLayer,
        /// <summary>Feature layers drawn with symbols (IGeoFeatureLayer).</summary>
        GeoFeatureLayer,
        /// <summary>Graphics layers (IGraphicsLayer).</summary>
        GraphicsLayer,
        /// <summary>Group layers (IGroupLayer).</summary>
        GroupLayer,

        AnyLayer = Any,
        Operational = Any,
        Feature = FeatureLayer,
        FEATURE_LAYER_TYPE = FeatureLayer,
        FeatureSelection = FeatureLayer
    }
}
