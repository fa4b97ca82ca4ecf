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
    }
}
