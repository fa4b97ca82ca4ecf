// Stands in for the ArcObjects library ESRI.ArcGIS.ArcMapUI (MxDocumentClass).
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.SystemUI;

namespace ESRI.ArcGIS.ArcMapUI
{
    /// <summary>The map document: its maps, the one in focus, the layout and the undo stack.</summary>
    public class MxDocumentClass : IMxDocument, IDocument, IDataGraphCollection
    {
        private readonly List<IDataGraphBase> m_graphs = new List<IDataGraphBase>();
        private readonly MapsClass m_maps = new MapsClass();

        public MxDocumentClass()
        {
            var map = new MapClass();
            m_maps.Add(map);
            FocusMap = map;
            ActiveView = map;
        }

        public IActiveView ActiveView { get; set; }
        public IActiveView ActivatedView => ActiveView;
        public IMap FocusMap { get; set; }
        public IMaps Maps => m_maps;
        public IPageLayout PageLayout { get; set; } = new PageLayoutClass();
        public ISymbol DefaultFillSymbol { get; set; } = new SimpleFillSymbolClass();
        /// <summary>
        /// This stub lists at most the one layer held in SelectedItem; ArcMap lists every layer
        /// selected in the table of contents.
        /// </summary>
        public IEnumLayer SelectedLayers => new EnumLayerClass(SelectedLayer == null ? new List<ILayer>() : new List<ILayer> { SelectedLayer });
        public ILayer SelectedLayer => SelectedItem as ILayer;
        public object SelectedItem { get; set; }
        public IOperationStack OperationStack { get; } = new OperationStackClass();
        public IContentsView CurrentContentsView { get; set; }

        /// <summary>Raised by UpdateContents: the table of contents should be redrawn.</summary>
        public event System.EventHandler ContentsUpdated;

        public void UpdateContents()
        {
            ContentsUpdated?.Invoke(this, System.EventArgs.Empty);
        }

        public void AddLayer(ILayer layer)
        {
            FocusMap.AddLayer(layer);
            UpdateContents();
        }

        public void AddLayers(IEnumLayer layers, bool autoArrange)
        {
            FocusMap.AddLayers(layers, autoArrange);
            UpdateContents();
        }

        public ICommandBars CommandBars { get; set; }
        public UID ID { get; } = new UIDClass { Value = "esriArcMapUI.MxDocument" };
        public string Title { get; set; } = "Untitled";
        public IApplication Parent { get; set; }
        public string Type => "ArcMap Document";
        public bool Accelerator => false;

        public int DataGraphCount => m_graphs.Count;
        public void AddDataGraph(IDataGraphBase DataGraph) => m_graphs.Add(DataGraph);
        public IDataGraphBase get_DataGraph(int Index) => m_graphs[Index];
        public void RemoveDataGraph(IDataGraphBase DataGraph) => m_graphs.Remove(DataGraph);
    }
}
