// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (LayerBase).
using System;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>What every layer shares: name, visibility, scale range and spatial reference.</summary>
    public abstract class LayerBase : ILayer, ILayerEffects
    {
        public virtual string Name { get; set; } = string.Empty;
        public virtual bool Visible { get; set; } = true;
        public abstract bool Valid { get; }
        public virtual IEnvelope AreaOfInterest => new EnvelopeClass();
        public double MinimumScale { get; set; }
        public double MaximumScale { get; set; }
        public bool ShowTips { get; set; }
        public bool Cached { get; set; }
        public int SupportedDrawPhases => (int)esriDrawPhase.esriDPGeography;
        public ISpatialReference SpatialReference { get; set; }
        public short Transparency { get; set; }
        public bool SupportsTransparency => true;

        /// <summary>
        /// An empty body: this layer draws nothing unless a derived class overrides Draw, whereas
        /// ArcObjects layers draw their content onto the display given.
        /// </summary>
        public virtual void Draw(esriDrawPhase DrawPhase, IDisplay Display, ITrackCancel TrackCancel)
        {
        }

        public virtual string get_TipText(double X, double Y, double Tolerance) => null;

        public override string ToString() => Name;
    }
}
