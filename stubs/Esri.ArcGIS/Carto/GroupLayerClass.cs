// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (GroupLayerClass).
using System.Collections.Generic;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>A layer holding other layers.</summary>
    public class GroupLayerClass : LayerBase, IGroupLayer, ICompositeLayer
    {
        private readonly List<ILayer> m_layers = new List<ILayer>();

        public override bool Valid => true;
        public bool Expanded { get; set; }
        public int Count => m_layers.Count;

        public ILayer get_Layer(int Index) => m_layers[Index];

        public IndexedProperty<int, ILayer> Layer => new IndexedProperty<int, ILayer>(get_Layer);

        public void Add(ILayer Layer)
        {
            m_layers.Add(Layer);
        }

        public void Delete(ILayer Layer)
        {
            m_layers.Remove(Layer);
        }

        public void Clear()
        {
            m_layers.Clear();
        }

        public override IEnvelope AreaOfInterest
        {
            get
            {
                var extent = new EnvelopeClass();
                foreach (var layer in m_layers) extent.Union(layer.AreaOfInterest);
                return extent;
            }
        }

        public override void Draw(esriDrawPhase DrawPhase, IDisplay Display, ITrackCancel TrackCancel)
        {
            if (!Visible) return;
            for (int i = m_layers.Count - 1; i >= 0; i--) m_layers[i].Draw(DrawPhase, Display, TrackCancel);
        }
    }
}
