namespace FOG.Common
{
    /// <summary>
    /// Kinds of map layers to enumerate, each standing for the layer interface it selects; kinds
    /// may be combined.
    /// </summary>
    [System.Flags]
    public enum ArcMapLayerType
    {
        /// <summary>Every layer (ILayer).</summary>
        Any = 0,
        /// <summary>Layers with a data source (IDataLayer).</summary>
        DataLayer = 1,
        /// <summary>Feature layers (IFeatureLayer).</summary>
        FeatureLayer = 2,
        /// <summary>Feature layers drawn with symbols (IGeoFeatureLayer).</summary>
        GeoFeatureLayer = 4,
        /// <summary>Graphics layers (IGraphicsLayer).</summary>
        GraphicsLayer = 8,
        /// <summary>Group layers (IGroupLayer).</summary>
        GroupLayer = 16,
        /// <summary>Raster layers (IRasterLayer).</summary>
        RasterLayer = 32,

        AnyLayer = Any,
        Operational = Any,
        Feature = FeatureLayer,
        FEATURE_LAYER_TYPE = FeatureLayer,
        FeatureSelection = FeatureLayer
    }
}
