using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Fog.Application;
using FOG.Interfaces;

namespace Fog.Extension.Customization.DirectionLine
{
    /// <summary>
    /// Line renderer that draws each line with the symbol of its base renderer and an arrow showing the
    /// direction read from <see cref="DirectionField"/> (a negative value points from the end to the start),
    /// turned round where <see cref="InversionField"/> is set.
    /// </summary>
    public abstract class FogDirectionLineRenderer : IFeatureRenderer, IFOGDirectionLineRenderer, IPersistVariant
    {
        private int m_directionFieldIndex = -1;
        private int m_inversionFieldIndex = -1;

        protected FogDirectionLineRenderer()
        {
            DirectedSymbol = new FogApplicationFactory().CreateApplication().ExtensionEnvironment.CreateDirectedLineSymbol();
            DirectedSymbol.ArrowSymbol = new ArrowMarkerSymbolClass();
        }

        #region IFOGDirectionLineRenderer Members

        public string DirectionField { get; set; }

        public string InversionField { get; set; }

        public IFeatureRenderer BaseRenderer { get; set; }

        public IFogDirectedLineSymbol DirectedSymbol { get; set; }

        #endregion

        #region IFeatureRenderer Members

        /// <summary>
        /// Renders line feature classes only.
        /// </summary>
        public bool CanRender(IFeatureClass featClass, IDisplay Display)
        {
            return featClass != null && featClass.ShapeType == esriGeometryType.esriGeometryPolyline
                   && (BaseRenderer == null || BaseRenderer.CanRender(featClass, Display));
        }

        /// <summary>
        /// Adds the direction and inversion fields to the fields the base renderer needs.
        /// </summary>
        public void PrepareFilter(IFeatureClass fc, IQueryFilter QueryFilter)
        {
            if (BaseRenderer != null)
            {
                BaseRenderer.PrepareFilter(fc, QueryFilter);
            }

            if (!string.IsNullOrEmpty(DirectionField))
            {
                QueryFilter.AddField(DirectionField);
            }

            if (!string.IsNullOrEmpty(InversionField))
            {
                QueryFilter.AddField(InversionField);
            }
        }

        public void Draw(IFeatureCursor Cursor, esriDrawPhase DrawPhase, IDisplay Display, ITrackCancel TrackCancel)
        {
            if (Cursor == null || Display == null)
            {
                return;
            }

            m_directionFieldIndex = string.IsNullOrEmpty(DirectionField) ? -1 : Cursor.FindField(DirectionField);
            m_inversionFieldIndex = string.IsNullOrEmpty(InversionField) ? -1 : Cursor.FindField(InversionField);

            IFeature feature;
            while ((feature = Cursor.NextFeature()) != null)
            {
                if (TrackCancel != null && !TrackCancel.Continue())
                {
                    break;
                }

                var shape = feature.Shape;
                if (shape == null || shape.IsEmpty)
                {
                    continue;
                }

                var symbol = get_SymbolByFeature(feature);
                if (symbol == null)
                {
                    continue;
                }

                Display.SetSymbol(symbol);
                Display.DrawPolyline(shape);
            }
        }

        /// <summary>
        /// Gets the symbol of the base renderer turned into a directed line symbol for the direction of the feature.
        /// </summary>
        public ISymbol get_SymbolByFeature(IFeature Feature)
        {
            var baseSymbol = BaseRenderer == null ? null : BaseRenderer.get_SymbolByFeature(Feature);
            var lineSymbol = baseSymbol as ILineSymbol;
            if (lineSymbol == null || DirectedSymbol == null)
            {
                return baseSymbol;
            }

            DirectedSymbol.BaseSymbol = lineSymbol;
            DirectedSymbol.FromToDirection = IsFromToDirection(Feature);
            return (ISymbol)DirectedSymbol;
        }

        public bool get_RenderPhase(esriDrawPhase DrawPhase)
        {
            return DrawPhase == esriDrawPhase.esriDPGeography;
        }

        #endregion

        /// <summary>
        /// The direction is from the start to the end of the line unless the direction value is negative;
        /// a set inversion value turns it round.
        /// </summary>
        private bool IsFromToDirection(IFeature feature)
        {
            bool fromTo = true;

            int directionIndex = m_directionFieldIndex >= 0 ? m_directionFieldIndex : FindField(feature, DirectionField);
            if (directionIndex >= 0)
            {
                var value = feature.get_Value(directionIndex);
                if (value != null && value != DBNull.Value)
                {
                    fromTo = Convert.ToDouble(value) >= 0;
                }
            }

            int inversionIndex = m_inversionFieldIndex >= 0 ? m_inversionFieldIndex : FindField(feature, InversionField);
            if (inversionIndex >= 0)
            {
                var value = feature.get_Value(inversionIndex);
                if (value != null && value != DBNull.Value && Convert.ToDouble(value) != 0)
                {
                    fromTo = !fromTo;
                }
            }

            return fromTo;
        }

        private static int FindField(IFeature feature, string fieldName)
        {
            return string.IsNullOrEmpty(fieldName) ? -1 : feature.Fields.FindField(fieldName);
        }

        #region IPersistVariant Members

        public abstract UID ID { get; }

        /// <summary>
        /// Reads the direction field, the inversion field and the base renderer, in the order <see cref="Save"/> writes them.
        /// </summary>
        public virtual void Load(IVariantStream stream)
        {
            DirectionField = stream.Read() as string;
            InversionField = stream.Read() as string;
            BaseRenderer = stream.Read() as IFeatureRenderer;
        }

        public virtual void Save(IVariantStream stream)
        {
            stream.Write(DirectionField);
            stream.Write(InversionField);
            stream.Write(BaseRenderer);
        }

        #endregion
    }
}
