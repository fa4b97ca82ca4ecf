// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (BaseCustomLayer).
using System;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>
    /// The base of a layer that draws itself: name, description, visibility, validity, extent and
    /// spatial reference kept in fields a subclass sets; Draw is the subclass's.
    /// </summary>
    public abstract class BaseCustomLayer : ILayer, IGeoDataset, ILayerEffects
    {
        protected string m_layerName = string.Empty;
        protected string m_layerDescription = string.Empty;
        protected bool m_visible = true;
        protected bool m_isLayerValid = true;
        protected bool m_isLayerCached;
        protected bool m_showTips;
        protected double m_minimumScale;
        protected double m_maximumScale;
        protected ISpatialReference m_spatialRef;
        protected IEnvelope m_extent;

        public virtual string Name { get => m_layerName; set => m_layerName = value; }
        public virtual string Description { get => m_layerDescription; set => m_layerDescription = value; }
        public virtual bool Visible { get => m_visible; set => m_visible = value; }
        public virtual bool Valid => m_isLayerValid;
        public virtual bool Cached { get => m_isLayerCached; set => m_isLayerCached = value; }
        public virtual bool ShowTips { get => m_showTips; set => m_showTips = value; }
        public virtual double MinimumScale { get => m_minimumScale; set => m_minimumScale = value; }
        public virtual double MaximumScale { get => m_maximumScale; set => m_maximumScale = value; }
        public virtual int SupportedDrawPhases => (int)esriDrawPhase.esriDPGeography;
        public virtual IEnvelope AreaOfInterest => Extent;
        public virtual IEnvelope Extent => m_extent ?? new EnvelopeClass();
        public short Transparency { get; set; }
        public bool SupportsTransparency => true;

        public virtual ISpatialReference SpatialReference
        {
            get => m_spatialRef;
            set => m_spatialRef = value;
        }

        public abstract void Draw(esriDrawPhase DrawPhase, IDisplay Display, ITrackCancel TrackCancel);

        public virtual string get_TipText(double X, double Y, double Tolerance) => null;

        public override string ToString() => Name;
    }
}
