/*
 * Defines a COM-creatable line symbol that draws a line with its base symbol and then places one
 * arrow on it to show direction. The arrow sits at the midpoint when ShowArrowAtCenter is set;
 * otherwise it sits at the end or at the start of the line, depending on FromToDirection. The
 * arrow is rotated along the line's tangent at that spot. ShowArrowAtCenter is added on top of the
 * inherited settings, so Load, Save, Assign, IsEqual, Serialize and Deserialize each handle it
 * alongside the base data.
 */
using System;
using System.Runtime.InteropServices;

using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;

using Fog.Extension.Customization.DirectionLine;

using FogHeInterfaces;

namespace Fog.HystemExtran.Extension.Customization.DirectionLine
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("7e9d1817-5322-40ea-b00f-7d93fe9c3eb8"), ProgId("Fog.HystemExtran.Extension.Customization.DirectionLine.HystemExtranDirectionLineSymbol")]
    public sealed class HystemExtranDirectionLineSymbol : FogDirectionLineSymbol, IHystemExtranDirectionLineSymbol
    {
        public override void Draw(IGeometry Geometry)
        {
            // Any exception during drawing is caught and dropped, so a failed draw does not stop
            // the display from rendering.
            try
            {
                ((ISymbol)this.m_baseSymbol).SetupDC(this.m_hDC, this.m_transformation);
                ((ISymbol)this.m_baseSymbol).Draw(Geometry);
                ((ISymbol)this.m_baseSymbol).ResetDC();

                // Only curves get an arrow, and other geometries are drawn with the base symbol
                // alone.
                ICurve curve = Geometry as ICurve;
                if (curve != null)
                {
                    // Offsets are ratios of the curve length: 0.5 is the midpoint, 1 the end point
                    // and 0 the start point. Center placement takes priority, so when
                    // ShowArrowAtCenter is true the offset is 0.5 whatever FromToDirection is.
                    double offset = ShowArrowAtCenter ? 0.5 : FromToDirection ? 1 : 0;
                    curve.QueryPoint(esriSegmentExtension.esriNoExtension, offset, true, this.m_outPoint);

                    //Determine angle
                    double length = 1D;
                    ILine tangent = new LineClass();
                    // The tangent is taken at the same ratio as the arrow point, so it gives the
                    // line's direction at the arrow. Its Angle is in radians.
                    curve.QueryTangent(esriSegmentExtension.esriNoExtension, offset, true, length, tangent);
                    double angle = FOG.Common.CommonUtils.ConvertRadiansToDegrees(tangent.Angle);
                    // Example: a tangent of pi/2 radians converts to 90 degrees, and with
                    // FromToDirection false the arrow is turned to 270 degrees so that it points
                    // back toward the start.
                    if (!FromToDirection)
                    {
                        angle += 180D;
                    }

                    this.ArrowSymbol.Angle = angle;

                    //Draw
                    ((ISymbol)this.ArrowSymbol).SetupDC(this.m_hDC, this.m_transformation);
                    ((ISymbol)this.ArrowSymbol).Draw(this.m_outPoint);
                    ((ISymbol)this.ArrowSymbol).ResetDC();
                }
            }
            catch { }
        }

        public bool ShowArrowAtCenter
        {
            get;
            set;
        }

        public override void Load(IVariantStream Stream)
        {
            base.Load(Stream);
            // The read order must mirror Save: the base data first, then this flag.
            this.ShowArrowAtCenter = (bool)Stream.Read();
        }

        public override void Save(IVariantStream Stream)
        {
            base.Save(Stream);
            Stream.Write(this.ShowArrowAtCenter);
        }

        public override void Assign(IClone src)
        {
            // Copying is skipped entirely, including the base data, when the source is a different
            // symbol type or when this symbol has no BaseSymbol.
            if (src is HystemExtranDirectionLineSymbol &&
                this.BaseSymbol != null)
            {
                base.Assign(src);
                this.ShowArrowAtCenter = ((HystemExtranDirectionLineSymbol)src).ShowArrowAtCenter;
            }
        }

        public override IClone Clone()
        {
            // Values reach the copy only through Assign, so Assign's BaseSymbol condition applies
            // to the new instance as well.
            HystemExtranDirectionLineSymbol result = new HystemExtranDirectionLineSymbol();
            result.Assign(this);
            return result;
        }

        public override bool IsEqual(IClone other)
        {
            // Any other type is unequal, even if the base comparison alone would match.
            if (other is HystemExtranDirectionLineSymbol)
            {
                var he = (HystemExtranDirectionLineSymbol)other;
                return base.IsEqual(other) && he.ShowArrowAtCenter == this.ShowArrowAtCenter;
            }

            return false;
        }

        public override bool IsIdentical(IClone other)
        {
            // Identity means the same object reference, not merely equal settings.
            return this == other;
        }

        public override void Deserialize(IXMLSerializeData data)
        {
            // The flags are read by position, 0 and then 1, matching the order in which Serialize
            // adds them. The arrow symbol and then the base symbol follow in the same order they
            // are written.
            this.FromToDirection = data.GetBoolean(0);
            this.ShowArrowAtCenter = data.GetBoolean(1);
            ((IXMLSerialize)this.ArrowSymbol).Deserialize(data);
            ((IXMLSerialize)m_baseSymbol).Deserialize(data);
        }

        public override void Serialize(IXMLSerializeData data)
        {
            // This write order, both flags first, then the arrow symbol, then the base symbol,
            // must match Deserialize.
            data.AddBoolean("DirectionFromTo", this.FromToDirection);
            data.AddBoolean("ShowArrowAtCenter", this.ShowArrowAtCenter);
            ((IXMLSerialize)this.ArrowSymbol).Serialize(data);
            ((IXMLSerialize)m_baseSymbol).Serialize(data);
        }
    }
}
