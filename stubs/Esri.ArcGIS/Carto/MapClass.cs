// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (MapClass).
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>
    /// A map: its layers (first drawn last), standalone tables, graphics and the view on it. Drawing
    /// goes to its screen display, which records what each layer drew.
    /// </summary>
    public class MapClass : IMapLayers, IActiveView, IGraphicsContainer, IStandaloneTableCollection, IMapCache, IActiveViewEvents, IActiveViewEvents_Event
    {
        private readonly List<ILayer> m_layers = new List<ILayer>();
        private readonly List<IStandaloneTable> m_tables = new List<IStandaloneTable>();
        private readonly List<IElement> m_elements = new List<IElement>();
        private int m_nextElement;
        private IEnvelope m_extent = new EnvelopeClass();
        private readonly DisplayClass m_display = new DisplayClass();

        public string Name { get; set; } = "Layers";

    public IAnnotateMap AnnotationEngine { get; set; } = new AnnotateMapClass();

        /// <summary>Raised when the view wants to be drawn again.</summary>
        public event EventHandler Refreshed;

        #region Layers

        public int LayerCount => m_layers.Count;
        public ILayer get_Layer(int Index) => m_layers[Index];
        public IndexedProperty<int, ILayer> Layer => new IndexedProperty<int, ILayer>(get_Layer);
    public IndexedProperty<UID, bool, IEnumLayer> Layers => new IndexedProperty<UID, bool, IEnumLayer>(get_Layers);

        public IEnumLayer get_Layers(UID uid, bool recursive)
        {
            var all = new List<ILayer>();
            foreach (var layer in m_layers) Collect(layer, recursive, all);
            string wanted = uid == null ? null : Convert.ToString(uid.Value);
            return new EnumLayerClass(all.Where(l => Matches(l, wanted)).ToList());
        }

        private static void Collect(ILayer layer, bool recursive, List<ILayer> all)
        {
            all.Add(layer);
            if (recursive && layer is ICompositeLayer composite)
                for (int i = 0; i < composite.Count; i++) Collect(composite.get_Layer(i), true, all);
        }

        /// <summary>The host's interface ids of the layer kinds the program asks for.</summary>
        private static bool Matches(ILayer layer, string interfaceId)
        {
            if (string.IsNullOrEmpty(interfaceId)) return true;
            switch (interfaceId.ToUpperInvariant())
            {
                case "{40A9E885-5533-11D0-98BE-00805F7CED21}": return layer is IFeatureLayer;
                case "{E156D7E5-22AF-11D3-9F99-00C04F6BC78E}": return layer is IGeoFeatureLayer;
                case "{EDAD6644-1810-11D1-86AE-0000F8751720}": return layer is IGroupLayer;
                case "{D02371C7-35F7-11D2-B1F2-00C04F8EDEFF}": return layer is IRasterLayer;
                case "{6CA416B1-E160-11D2-9F4E-00C04F6BC78E}": return layer is IDataLayer;
                // An interface id not listed here matches every layer in this stub, whereas
                // ArcObjects gives only the layers that implement that interface.
                default: return true;
            }
        }

        public void AddLayer(ILayer Layer)
        {
            m_layers.Insert(0, Layer);
            if (m_extent.IsEmpty) m_extent = (IEnvelope)((IClone)Layer.AreaOfInterest).Clone();
            if (SpatialReference == null && Layer is IFeatureLayer fl && fl.FeatureClass is IGeoDataset geo) SpatialReference = geo.SpatialReference;
            m_itemAdded?.Invoke(Layer);
        }

        /// <summary>
        /// autoArrange is ignored here, while ArcObjects uses it to arrange the new layers among
        /// the others; here each layer simply goes on top, so the enumerator's last layer ends up
        /// first.
        /// </summary>
        public void AddLayers(IEnumLayer Layers, bool autoArrange)
        {
            Layers.Reset();
            for (ILayer layer = Layers.Next(); layer != null; layer = Layers.Next()) AddLayer(layer);
        }

        public void InsertLayer(ILayer Layer, bool autoArrange, int pos)
        {
            m_layers.Insert(Math.Min(pos, m_layers.Count), Layer);
        }

        /// <summary>
        /// Appends the layer to the group and ignores Index and unsorted, whereas ArcObjects places
        /// the layer at the given position within the group.
        /// </summary>
        public void InsertLayerInGroup(IGroupLayer pGroupLayer, ILayer pLayer, bool unsorted, int Index)
        {
            pGroupLayer.Add(pLayer);
        }

        public void DeleteLayer(ILayer Layer)
        {
            if (!m_layers.Remove(Layer))
                foreach (var group in m_layers.OfType<IGroupLayer>()) group.Delete(Layer);
            m_itemDeleted?.Invoke(Layer);
        }

        public void ClearLayers()
        {
            m_layers.Clear();
        }

        public void MoveLayer(ILayer Layer, int toIndex)
        {
            if (!m_layers.Remove(Layer)) return;
            m_layers.Insert(Math.Min(toIndex, m_layers.Count), Layer);
        }

        /// <summary>The map's coordinate system, in which its display shows and gives map points.</summary>
        public ISpatialReference SpatialReference
        {
            get => m_display.DisplayTransformation.SpatialReference;
            set => m_display.DisplayTransformation.SpatialReference = value;
        }

        public bool SpatialReferenceLocked { get; set; }
        public esriUnits MapUnits { get; set; } = esriUnits.esriMeters;
        public esriUnits DistanceUnits { get; set; } = esriUnits.esriMeters;
        public double MapScale { get; set; }
        public double ReferenceScale { get; set; }

        public int SelectionCount
        {
            get
            {
                var layers = get_Layers(null, true);
                int count = 0;
                for (ILayer layer = layers.Next(); layer != null; layer = layers.Next())
                    if (layer is IFeatureSelection selection && selection.SelectionSet != null) count += selection.SelectionSet.Count;
                return count;
            }
        }

        public ISelection FeatureSelection { get; set; }

        public void ClearSelection()
        {
            var layers = get_Layers(null, true);
            for (ILayer layer = layers.Next(); layer != null; layer = layers.Next())
                (layer as IFeatureSelection)?.Clear();
            m_selectionChanged?.Invoke();
        }

        public void SelectFeature(ILayer Layer, IFeature Feature)
        {
            (Layer as IFeatureSelection)?.Add(Feature);
        }

        public void SelectByShape(IGeometry Shape, ISelectionEnvironment env, bool justOne)
        {
            // Of the selection environment only the combination method is used; ArcObjects also
            // applies the environment's other settings, such as its search tolerance.
            var method = env?.CombinationMethod ?? esriSelectionResultEnum.esriSelectionResultNew;
            var layers = get_Layers(null, true);
            for (ILayer layer = layers.Next(); layer != null; layer = layers.Next())
            {
                if (!(layer is IFeatureLayer featureLayer) || !featureLayer.Selectable || !featureLayer.Visible || featureLayer.FeatureClass == null) continue;
                var filter = new SpatialFilterClass { Geometry = Shape, GeometryField = featureLayer.FeatureClass.ShapeFieldName, SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects };
                ((IFeatureSelection)featureLayer).SelectFeatures(filter, method, justOne);
            }
            m_selectionChanged?.Invoke();
        }

        public IEnvelope AreaOfInterest => Extent;
        /// <summary>
        /// Gives null in this stub, unlike ArcObjects, where a map always has a basic graphics
        /// layer.
        /// </summary>
        public IGraphicsLayer BasicGraphicsLayer => null;
        public IGraphicsLayer ActiveGraphicsLayer { get; set; }

        #endregion

        #region IActiveView

        public IEnvelope Extent
        {
            get => (IEnvelope)((IClone)m_extent).Clone();
            set
            {
                m_extent = (IEnvelope)((IClone)value).Clone();
                m_display.DisplayTransformation.VisibleBounds = m_extent;
            }
        }

        public IEnvelope FullExtent
        {
            get
            {
                var extent = new EnvelopeClass { SpatialReference = SpatialReference };
                foreach (var layer in m_layers) extent.Union(layer.AreaOfInterest);
                return extent;
            }
            // Setting the full extent is ignored here, unlike ArcObjects, where the value set is
            // kept; the getter always unions the layers' areas of interest.
            set { }
        }

        public IMap FocusMap { get => this; set { } }
        public IScreenDisplay ScreenDisplay => m_display;
        public IGraphicsContainer GraphicsContainer => this;
        public bool IsActive() => true;
        public tagRECT ExportFrame => new tagRECT { right = ((DisplayTransformationClass)m_display.DisplayTransformation).DeviceWidth, bottom = ((DisplayTransformationClass)m_display.DisplayTransformation).DeviceHeight };

        public void Activate(int hWnd)
        {
            m_display.hWnd = hWnd;
        }

        public void Deactivate()
        {
        }

        /// <summary>Draws every visible layer and the graphics onto the screen display, into its window.</summary>
        public void Refresh()
        {
            m_display.DisplayTransformation.VisibleBounds = m_extent;
            Draw(m_display.hDC);
            m_display.UpdateWindow();
            Refreshed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Never raises AfterDraw, which ArcObjects raises after each drawing phase; here that
        /// event only comes from calling IActiveViewEvents.AfterDraw.
        /// </summary>
        private void Draw(long hDC)
        {
            m_display.StartDrawing(hDC, 0);
            try
            {
                for (int i = m_layers.Count - 1; i >= 0; i--)
                    if (m_layers[i].Visible) m_layers[i].Draw(esriDrawPhase.esriDPGeography, m_display, null);
                foreach (var element in m_elements) element.Draw(m_display, null);
            }
            finally
            {
                // The device context given is the caller's, valid while it draws.
                m_display.FinishDrawing();
            }
        }

        /// <summary>
        /// Redraws the whole view at once, whatever the phase, data and envelope, whereas
        /// ArcObjects only invalidates that phase within the envelope for a later draw.
        /// </summary>
        public void PartialRefresh(esriViewDrawPhase phase, object Data, IEnvelope envelope)
        {
            Refresh();
            m_viewRefreshed?.Invoke(this, phase, Data, envelope);
        }

        public void ContentsChanged()
        {
            m_contentsChanged?.Invoke();
        }

        /// <summary>
        /// Draws the view (or the visible bounds given) into the device context of an output, an export
        /// of the pixel bounds at the resolution; the display shows the window again afterwards.
        /// </summary>
        public void Output(long hDC, int Dpi, ref tagRECT pixelBounds, IEnvelope visibleBounds, ITrackCancel TrackCancel)
        {
            var transformation = (DisplayTransformationClass)m_display.DisplayTransformation;
            int width = transformation.DeviceWidth, height = transformation.DeviceHeight;
            double resolution = transformation.Resolution;
            transformation.DeviceWidth = pixelBounds.right - pixelBounds.left;
            transformation.DeviceHeight = pixelBounds.bottom - pixelBounds.top;
            transformation.Resolution = Dpi;
            transformation.VisibleBounds = visibleBounds ?? m_extent;
            try
            {
                Draw(hDC);
            }
            finally
            {
                transformation.DeviceWidth = width;
                transformation.DeviceHeight = height;
                transformation.Resolution = resolution;
                transformation.VisibleBounds = m_extent;
            }
        }

        #endregion

        #region IGraphicsContainer

        public void AddElement(IElement Element, int zorder)
        {
            m_elements.Add(Element);
        }

        public void DeleteElement(IElement Element)
        {
            m_elements.Remove(Element);
        }

        public void DeleteAllElements()
        {
            m_elements.Clear();
        }

        public void UpdateElement(IElement Element)
        {
        }

        public IElement Next() => m_nextElement < m_elements.Count ? m_elements[m_nextElement++] : null;

        public void Reset()
        {
            m_nextElement = 0;
        }

        #endregion

        #region IStandaloneTableCollection, IMapCache

        public int StandaloneTableCount => m_tables.Count;
        public IStandaloneTable get_StandaloneTable(int Index) => m_tables[Index];
        public IndexedProperty<int, IStandaloneTable> StandaloneTable => new IndexedProperty<int, IStandaloneTable>(get_StandaloneTable);
        public void AddStandaloneTable(IStandaloneTable Table) => m_tables.Add(Table);
        public void RemoveStandaloneTable(IStandaloneTable Table) => m_tables.Remove(Table);
        public bool AutoCacheActive { get; set; }

        /// <summary>
        /// No map cache is kept in this stub: building, refreshing and emptying it do nothing,
        /// unlike ArcObjects, which caches the features within the cache extent.
        /// </summary>
        public void EmptyCache()
        {
        }

        public void RefreshAutoCache()
        {
        }

        public void BuildCache(IEnvelope Extent = null)
        {
        }

        #endregion

        #region IActiveViewEvents: calling one raises the matching event

        private IActiveViewEvents_AfterDrawEventHandler m_afterDraw;
        private IActiveViewEvents_ContentsChangedEventHandler m_contentsChanged;
        private IActiveViewEvents_ContentsClearedEventHandler m_contentsCleared;
        private IActiveViewEvents_FocusMapChangedEventHandler m_focusMapChanged;
        private IActiveViewEvents_ItemAddedEventHandler m_itemAdded;
        private IActiveViewEvents_ItemDeletedEventHandler m_itemDeleted;
        private IActiveViewEvents_SelectionChangedEventHandler m_selectionChanged;
        private IActiveViewEvents_SpatialReferenceChangedEventHandler m_spatialReferenceChanged;
        private IActiveViewEvents_ViewRefreshedEventHandler m_viewRefreshed;

        event IActiveViewEvents_AfterDrawEventHandler IActiveViewEvents_Event.AfterDraw { add => m_afterDraw += value; remove => m_afterDraw -= value; }
        event IActiveViewEvents_ContentsChangedEventHandler IActiveViewEvents_Event.ContentsChanged { add => m_contentsChanged += value; remove => m_contentsChanged -= value; }
        event IActiveViewEvents_ContentsClearedEventHandler IActiveViewEvents_Event.ContentsCleared { add => m_contentsCleared += value; remove => m_contentsCleared -= value; }
        event IActiveViewEvents_FocusMapChangedEventHandler IActiveViewEvents_Event.FocusMapChanged { add => m_focusMapChanged += value; remove => m_focusMapChanged -= value; }
        event IActiveViewEvents_ItemAddedEventHandler IActiveViewEvents_Event.ItemAdded { add => m_itemAdded += value; remove => m_itemAdded -= value; }
        event IActiveViewEvents_ItemDeletedEventHandler IActiveViewEvents_Event.ItemDeleted { add => m_itemDeleted += value; remove => m_itemDeleted -= value; }
        event IActiveViewEvents_SelectionChangedEventHandler IActiveViewEvents_Event.SelectionChanged { add => m_selectionChanged += value; remove => m_selectionChanged -= value; }
        event IActiveViewEvents_SpatialReferenceChangedEventHandler IActiveViewEvents_Event.SpatialReferenceChanged { add => m_spatialReferenceChanged += value; remove => m_spatialReferenceChanged -= value; }
        event IActiveViewEvents_ViewRefreshedEventHandler IActiveViewEvents_Event.ViewRefreshed { add => m_viewRefreshed += value; remove => m_viewRefreshed -= value; }

        void IActiveViewEvents.AfterDraw(IDisplay Display, esriViewDrawPhase phase) => m_afterDraw?.Invoke(Display, phase);
        void IActiveViewEvents.ContentsChanged() => m_contentsChanged?.Invoke();
        void IActiveViewEvents.ContentsCleared() => m_contentsCleared?.Invoke();
        void IActiveViewEvents.FocusMapChanged() => m_focusMapChanged?.Invoke();
        void IActiveViewEvents.ItemAdded(object Item) => m_itemAdded?.Invoke(Item);
        void IActiveViewEvents.ItemDeleted(object Item) => m_itemDeleted?.Invoke(Item);
        void IActiveViewEvents.SelectionChanged() => m_selectionChanged?.Invoke();
        void IActiveViewEvents.SpatialReferenceChanged() => m_spatialReferenceChanged?.Invoke();
        void IActiveViewEvents.ViewRefreshed(IActiveView view, esriViewDrawPhase phase, object Data, IEnvelope envelope) => m_viewRefreshed?.Invoke(view, phase, Data, envelope);

        #endregion
    }
}
