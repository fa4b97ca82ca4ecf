using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Common
{
    /// <summary>
    /// Work on one map of the document: layers, selection, drawing, refresh and screen
    /// coordinates.
    /// </summary>
    public class MapContext
    {
        public MapContext(IMap map)
        {
            Map = map;
        }

        public IMap Map { get; private set; }

        public IActiveView ActiveView
        {
            get { return (IActiveView)Map; }
        }

        /// <summary>
        /// The visible extent of the map.
        /// </summary>
        public IEnvelope Extent
        {
            get { return ActiveView.Extent; }
            set { ActiveView.Extent = value; }
        }

        #region Layers

        public IEnumerable<ILayer> GetLayers(ArcMapLayerType layerType)
        {
            return Map.GetLayers(layerType);
        }

        /// <summary>
        /// The first group layer of that name, or null.
        /// </summary>
        public IGroupLayer FindGroupLayer(string name)
        {
            return GetLayers(ArcMapLayerType.GroupLayer).OfType<IGroupLayer>().FirstOrDefault(l => ((ILayer)l).Name == name);
        }

        /// <summary>
        /// The feature layer of that name in the group layer (given, or found by its name); with
        /// <paramref name="searchWholeMap"/> a layer outside the group is found too. Null when
        /// there is none.
        /// </summary>
        public IFeatureLayer FindFeatureLayer(string layerName, IGroupLayer groupLayer, string groupLayerName, bool searchWholeMap)
        {
            var group = groupLayer ?? FindGroupLayer(groupLayerName);
            if (group != null)
            {
                var composite = (ICompositeLayer)group;
                for (int i = 0; i < composite.Count; i++)
                {
                    var featureLayer = composite.get_Layer(i) as IFeatureLayer;
                    if (featureLayer != null && ((ILayer)featureLayer).Name == layerName)
                    {
                        return featureLayer;
                    }
                }
            }
            if (!searchWholeMap)
            {
                return null;
            }
            return GetLayers(ArcMapLayerType.FeatureLayer).OfType<IFeatureLayer>().FirstOrDefault(l => ((ILayer)l).Name == layerName);
        }

        #endregion

        #region Selection

        /// <summary>
        /// Clears the selection of all layers of the map and redraws it.
        /// </summary>
        public void ClearMapSelection()
        {
            Map.ClearSelection();
            ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);
        }

        public void ClearSelection(IFeatureLayer featureLayer)
        {
            ((IFeatureSelection)featureLayer).Clear();
        }

        public void SelectFeatures(IFeatureLayer featureLayer, IQueryFilter queryFilter, esriSelectionResultEnum method)
        {
            ((IFeatureSelection)featureLayer).SelectFeatures(queryFilter, method, false);
        }

        public void SelectFeatures(IFeatureLayer featureLayer, IQueryFilter queryFilter, esriSelectionResultEnum method, bool justOne)
        {
            CartoUtils.SelectFeatures(featureLayer, queryFilter, method, justOne);
        }

        /// <summary>
        /// Selects the features whose id field holds one of the ids.
        /// </summary>
        public void SelectFeatures(IFeatureLayer featureLayer, string idFieldName, IEnumerable<string> ids,
                                   esriSelectionResultEnum method, bool invers)
        {
            CartoUtils.SelectFeatures(featureLayer, idFieldName, ids, method, invers);
        }

        public void SelectFeatures(IFeatureLayer featureLayer, string idFieldName, IEnumerable<string> ids, bool addToSelection)
        {
            SelectFeatures(featureLayer, idFieldName, ids,
                           addToSelection ? esriSelectionResultEnum.esriSelectionResultAdd : esriSelectionResultEnum.esriSelectionResultNew,
                           false);
        }

        public void SelectFeature(IFeatureLayer featureLayer, int oid, bool addToSelection)
        {
            CartoUtils.SelectFeature(featureLayer, oid, addToSelection);
        }

        public void DeselectFeatures(IFeatureLayer featureLayer, IEnumerable<int> oids)
        {
            CartoUtils.DeselectFeatures(featureLayer, oids);
        }

        /// <summary>
        /// Selects the features of the layer that intersect the geometry.
        /// </summary>
        public void SelectFeatures(IFeatureLayer featureLayer, IGeometry geometry, esriSelectionResultEnum method)
        {
            SelectFeatures(featureLayer, GdbUtils.CreateSpatialFilter(geometry, featureLayer.FeatureClass), method);
        }

        /// <summary>
        /// Selects the features with these object ids, added to the selection or replacing it.
        /// </summary>
        public void SelectFeatures(IFeatureLayer featureLayer, IEnumerable<int> oids, bool addToSelection)
        {
            var selectionSet = ((IFeatureSelection)featureLayer).SelectionSet;
            if (!addToSelection)
            {
                ((IFeatureSelection)featureLayer).Clear();
                selectionSet = ((IFeatureSelection)featureLayer).SelectionSet;
            }
            foreach (int oid in oids)
            {
                selectionSet.Add(oid);
            }
        }

        #endregion

        #region Drawing and refresh

        public void Refresh()
        {
            ActiveView.Refresh();
        }

        /// <summary>
        /// Redraws the layer; with <paramref name="withSelection"/> its selection too.
        /// </summary>
        public void Refresh(ILayer layer, bool withSelection = false)
        {
            ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeography, layer, null);
            if (withSelection)
            {
                ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, layer, null);
            }
        }

        public void Refresh(ILayer layer, esriViewDrawPhase phase)
        {
            ActiveView.PartialRefresh(phase, layer, null);
        }

        /// <summary>
        /// Redraws the selection drawn for the layer.
        /// </summary>
        public void RefreshTocSelectionView(ILayer layer)
        {
            ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, layer, null);
        }

        /// <summary>
        /// Paints what is pending at once.
        /// </summary>
        public void UpdateScreen()
        {
            ActiveView.ScreenDisplay.UpdateWindow();
        }

        /// <summary>
        /// Draws the geometry with the symbol on the screen (not stored in the map).
        /// </summary>
        public void DrawGeometry(IGeometry geometry, ISymbol symbol)
        {
            if (geometry == null || geometry.IsEmpty)
            {
                return;
            }
            IScreenDisplay display = ActiveView.ScreenDisplay;
            display.StartDrawing(display.hDC, (short)esriScreenCache.esriNoScreenCache);
            try
            {
                display.SetSymbol(symbol);
                switch (geometry.GeometryType)
                {
                    case esriGeometryType.esriGeometryPoint:
                        display.DrawPoint(geometry);
                        break;
                    case esriGeometryType.esriGeometryMultipoint:
                        display.DrawMultipoint(geometry);
                        break;
                    case esriGeometryType.esriGeometryPolyline:
                        display.DrawPolyline(geometry);
                        break;
                    case esriGeometryType.esriGeometryPolygon:
                        display.DrawPolygon(geometry);
                        break;
                    case esriGeometryType.esriGeometryEnvelope:
                        display.DrawRectangle((IEnvelope)geometry);
                        break;
                }
            }
            finally
            {
                display.FinishDrawing();
            }
        }

        /// <summary>
        /// Shows the geometry's extent, widened by the given percent on each side.
        /// </summary>
        /// <summary>
        /// Sets the map extent to the geometry's envelope; Greatest keeps the current extent in
        /// it as well.
        /// </summary>
        public void SetMapExtent(IGeometry geometry, ExtentSetBehavior behavior)
        {
            if (geometry == null || geometry.IsEmpty)
            {
                return;
            }
            IEnvelope envelope = GeometryUtils.CreateCopy(geometry.Envelope);
            if (behavior == ExtentSetBehavior.Greatest && ActiveView.Extent != null && !ActiveView.Extent.IsEmpty)
            {
                envelope.Union(ActiveView.Extent);
            }
            ActiveView.Extent = envelope;
            ActiveView.Refresh();
        }

        public void SetMapExtent(IGeometry geometry, double percent)
        {
            if (geometry == null || geometry.IsEmpty)
            {
                return;
            }
            IEnvelope envelope = GeometryUtils.CreateCopy(geometry.Envelope);
            if (percent > 0)
            {
                envelope.Expand(1 + percent / 100d, 1 + percent / 100d, true);
            }
            ActiveView.Extent = envelope;
            ActiveView.Refresh();
        }

        #endregion

        #region Screen coordinates

        public IPoint GetMapPointFromMouseCoord(int x, int y)
        {
            return ActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(x, y);
        }

        public System.Drawing.Point GetMouseCoordFromMapPoint(IPoint point)
        {
            int x, y;
            ActiveView.ScreenDisplay.DisplayTransformation.FromMapPoint(point, out x, out y);
            return new System.Drawing.Point(x, y);
        }

        #endregion

        #region Elements, layers and flashing

        private IGraphicsContainer GraphicsContainer
        {
            get { return (IGraphicsContainer)Map; }
        }

        /// <summary>
        /// Adds a graphic element to the map (drawn on top) and redraws the graphics.
        /// </summary>
        public void AddElement(IElement element, int zOrder = 0)
        {
            GraphicsContainer.AddElement(element, zOrder);
            ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, element, null);
        }

        public void AddElements(IEnumerable<IElement> elements)
        {
            foreach (var element in elements)
            {
                GraphicsContainer.AddElement(element, 0);
            }
            ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
        }

        public void DeleteElement(IElement element)
        {
            GraphicsContainer.DeleteElement(element);
            ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
        }

        /// <summary>
        /// Deletes the graphic elements whose type (IElementProperties.Type) is the given one.
        /// </summary>
        public void DeleteAllElements(string elementType)
        {
            var toDelete = new List<IElement>();
            GraphicsContainer.Reset();
            IElement element;
            while ((element = GraphicsContainer.Next()) != null)
            {
                var properties = element as IElementProperties;
                if (properties != null && properties.Type == elementType)
                {
                    toDelete.Add(element);
                }
            }
            foreach (var item in toDelete)
            {
                GraphicsContainer.DeleteElement(item);
            }
            ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
        }

        /// <summary>
        /// Draws the geometries with the symbol on the screen (not stored in the map).
        /// </summary>
        public void DrawGeometries(IEnumerable<IGeometry> geometries, ISymbol symbol)
        {
            foreach (var geometry in geometries)
            {
                DrawGeometry(geometry, symbol);
            }
        }

        /// <summary>
        /// Shows the geometry on the screen for the given milliseconds, then redraws.
        /// </summary>
        public void FlashGeometry(IGeometry geometry, int milliseconds)
        {
            if (geometry == null || geometry.IsEmpty)
            {
                return;
            }
            DrawGeometry(geometry, CreateFlashSymbol(geometry.GeometryType));
            System.Threading.Thread.Sleep(milliseconds);
            ActiveView.PartialRefresh(esriViewDrawPhase.esriViewForeground, null, geometry.Envelope);
        }

        public void FlashFeature(IFeatureLayer featureLayer, IFeature feature)
        {
            if (feature != null)
            {
                FlashGeometry(GeometryUtils.CopyAndProject(feature.ShapeCopy, Map.SpatialReference), 300);
            }
        }

        private static ISymbol CreateFlashSymbol(esriGeometryType geometryType)
        {
            IRgbColor color = new RgbColorClass { Red = 255, Green = 0, Blue = 0 };
            switch (geometryType)
            {
                case esriGeometryType.esriGeometryPoint:
                case esriGeometryType.esriGeometryMultipoint:
                    return (ISymbol)new SimpleMarkerSymbolClass { Color = color, Size = 10 };
                case esriGeometryType.esriGeometryPolyline:
                    return (ISymbol)new SimpleLineSymbolClass { Color = color, Width = 3 };
                default:
                    return (ISymbol)new SimpleFillSymbolClass { Color = color };
            }
        }

        /// <summary>
        /// Deletes the layer from the map.
        /// </summary>
        public void DeleteLayer(ILayer layer)
        {
            Map.DeleteLayer(layer);
        }

        /// <summary>
        /// Deletes the layer of that name from the group layer of that name.
        /// </summary>
        public void DeleteLayer(string groupLayerName, string layerName)
        {
            var groupLayer = FindGroupLayer(groupLayerName);
            if (groupLayer == null)
            {
                return;
            }
            var composite = (ICompositeLayer)groupLayer;
            for (int i = 0; i < composite.Count; i++)
            {
                if (composite.get_Layer(i).Name == layerName)
                {
                    groupLayer.Delete(composite.get_Layer(i));
                    break;
                }
            }
        }

        public void DeleteGroupLayer(string groupLayerName)
        {
            var groupLayer = FindGroupLayer(groupLayerName);
            if (groupLayer != null)
            {
                Map.DeleteLayer((ILayer)groupLayer);
            }
        }

        /// <summary>
        /// Adds the layer to the group layer unless it holds a layer of that name already.
        /// </summary>
        public void AddLayerIfNotPresent(IGroupLayer groupLayer, ILayer layer)
        {
            var composite = (ICompositeLayer)groupLayer;
            for (int i = 0; i < composite.Count; i++)
            {
                if (composite.get_Layer(i).Name == layer.Name)
                {
                    return;
                }
            }
            groupLayer.Add(layer);
        }

        /// <summary>
        /// True when the host's editor edits the workspace of the layer's data.
        /// </summary>
        public bool CanEditLayerViaEditor(IFeatureLayer featureLayer)
        {
            var context = ApplicationContext.Current;
            var editor = context == null ? null : context.Editor;
            return editor != null && featureLayer != null && featureLayer.FeatureClass != null
                   && editor.EditState == ESRI.ArcGIS.Editor.esriEditState.esriStateEditing
                   && editor.EditWorkspace == ((IDataset)featureLayer.FeatureClass).Workspace;
        }

        /// <summary>
        /// Drops the map's feature cache when it keeps one, so the next drawing reads the changed
        /// features.
        /// </summary>
        public void UpdateMapCacheIfRequired()
        {
            var mapCache = Map as IMapCache;
            if (mapCache != null && mapCache.AutoCacheActive)
            {
                mapCache.EmptyCache();
            }
        }

        /// <summary>
        /// Tells the listeners of every feature layer of the map that its selection changed.
        /// </summary>
        public void FireSelectionChangedEvent()
        {
            foreach (var featureSelection in GetLayers(ArcMapLayerType.FeatureLayer).OfType<IFeatureSelection>())
            {
                featureSelection.SelectionChanged();
            }
        }

        #endregion
    }
}
