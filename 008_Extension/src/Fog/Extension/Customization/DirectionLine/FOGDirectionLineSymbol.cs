/*
 * Line symbol that draws a base line symbol and then a marker arrow at the midpoint of each curve,
 * turned to follow the curve's tangent. The arrow is reversed when FromToDirection is false.
 * SetupDC stores the device context and transformation, Draw passes them to both child symbols,
 * and ResetDC clears them. Color, width, raster op, map level and property support are delegated
 * to the base symbol, and Color is also copied to the arrow. Binary persistence and XML
 * serialization write the arrow, the base symbol and the direction flag in a fixed order.
 */
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using FOG.Common;
using FOG.Common.Properties;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace Fog.Extension.Customization.DirectionLine
{
    /// <summary>
    /// implements arrowed line symbol
    /// </summary>
    public abstract class FogDirectionLineSymbol : IFogDirectedLineSymbol, ISymbol, ILineSymbol, IPersistVariant, IClone, IDisplayName, IMapLevel, IXMLSerialize, IPropertySupport
    {
        #region "Constructors, destructors"

        /// <summary>
        /// Only the arrow is created here, so BaseSymbol must be assigned before drawing or any
        /// member that delegates to it is used.
        /// </summary>
        protected FogDirectionLineSymbol()
        {
            this.FromToDirection = true;
            this.ArrowSymbol = new ArrowMarkerSymbolClass();
        }

        #endregion

        /// <summary>
        /// True points the arrow along the curve's own from-to direction, and false turns it 180
        /// degrees.
        /// </summary>
        public bool FromToDirection { get; set; }

        /// <summary>
        /// Arrow size
        /// </summary>
        public double ArrowSize
        {
            get
            {
                // The size is stored only on the arrow marker, so it does not affect the line
                // width.
                return ArrowSymbol.Size;
            }
            set
            {
                ArrowSymbol.Size = value;
            }
        }

        /// <summary>
        /// the actual arrow
        /// </summary>
        public IMarkerSymbol ArrowSymbol { get; set; }

        protected ILineSymbol m_baseSymbol;

        /// <summary>
        /// Setting the base copies its color onto the arrow, so both parts start in one color;
        /// later color changes should go through Color, which sets both.
        /// </summary>
        public ILineSymbol BaseSymbol
        {
            get
            {
                return m_baseSymbol;
            }
            set
            {
                m_baseSymbol = value;
                ArrowSymbol.Color = m_baseSymbol.Color; // same as base color at new instance
            }
        }

        /// <summary>
        /// Holds the transformation given to SetupDC until ResetDC; Draw passes it to both child
        /// symbols.
        /// </summary>
        protected ITransformation m_transformation;

        /// <summary>
        /// Device context handle from SetupDC, kept here until ResetDC sets it back to zero.
        /// </summary>
        protected int m_hDC;

        /// <summary>
        /// Reused on every Draw to receive the midpoint where the arrow is placed.
        /// </summary>
        protected IPoint m_outPoint = new PointClass();

        #region ISymbol Members
        /// <summary>
        /// Draws the symbol in the display.
        /// </summary>
        /// <param name="Geometry"></param>
        public virtual void Draw(IGeometry Geometry)
        {
            // Any exception raised while drawing is swallowed, so a failed draw leaves whatever
            // was already drawn and reports nothing.
            try
            {
                ((ISymbol)m_baseSymbol).SetupDC(m_hDC, m_transformation);
                ((ISymbol)m_baseSymbol).Draw(Geometry);
                ((ISymbol)m_baseSymbol).ResetDC();

                // Geometries that are not curves, such as points, get only the base line and no
                // arrow.
                var curve = Geometry as ICurve;

                if (curve != null)
                {
                    //get arrow's position as a middle of the geometry
                    curve.QueryPoint(esriSegmentExtension.esriNoExtension, 0.5, true, m_outPoint);
                
                    //get arrow's direction
                    const double deltaKF = 1; // delta in map units (key frame)
                    var line = new LineClass();
                    // The tangent at half the length (ratio 0.5) is only used for its angle, so
                    // the 1 map unit length does not change the rotation.
                    curve.QueryTangent(esriSegmentExtension.esriNoExtension, 0.5, true, deltaKF, line);
                    
                    //arrow rotation angle
                    double rotationAngleDeg = CommonUtils.ConvertRadiansToDegrees(line.Angle); // get angle but in radians
                    if (!this.FromToDirection)              // reversed direction: rotate by 180 degree                         
                        rotationAngleDeg += 180;          
                    // Example: a tangent angle of pi/2 radians gives 90 degrees, and a reversed
                    // direction makes it 270.
                    ArrowSymbol.Angle = rotationAngleDeg;                                                                         
                   
                    ((ISymbol)ArrowSymbol).SetupDC(m_hDC, m_transformation);
                    ((ISymbol)ArrowSymbol).Draw(m_outPoint);
                    ((ISymbol)ArrowSymbol).ResetDC();
                }
            }
            catch
            {
            }

        }

        protected IPolygon m_arrowBoundary = new PolygonClass(); 

        /// <summary>
        /// Query the extents of the symbol.
        /// </summary>
        /// <param name="hDC"></param>
        /// <param name="displayTransform"></param>
        /// <param name="Geometry"></param>
        /// <param name="boundary"></param>
        public void QueryBoundary(int hDC, ITransformation displayTransform, IGeometry Geometry, IPolygon boundary)
        {
            ((ISymbol)m_baseSymbol).QueryBoundary(hDC, displayTransform, Geometry, boundary);
        }

        /// <summary>
        /// raster operation code
        /// </summary>
        public esriRasterOpCode ROP2
        {
            // Raster operation mode is read from and written to the base symbol only.
            get
            {
                return ((ISymbol)this.m_baseSymbol).ROP2;
            }
            set
            {
                ((ISymbol)this.m_baseSymbol).ROP2 = value;
            }
        }

        /// <summary>
        /// Only the stored handle and transformation are cleared; the child symbols are set up and
        /// reset inside Draw for each call.
        /// </summary>
        public void ResetDC()
        {
            m_hDC = 0;
            m_transformation = null;
        }

        /// <summary>
        /// Nothing is drawn here, and the values are used by the next Draw.
        /// </summary>
        public void SetupDC(int hDC, ITransformation transformation)
        {
            m_hDC = hDC;
            m_transformation = transformation;
        }

        #endregion

        #region ILineSymbol Members

        /// <summary>
        /// Reads the base color, but setting it colors both the line and the arrow.
        /// </summary>
        public IColor Color {
            get
            {
                return m_baseSymbol.Color;
            }
            set
            {
                m_baseSymbol.Color = value;
                ArrowSymbol.Color = value;
            }
        }

        /// <summary>
        /// Width applies to the base line only, and the arrow keeps its own size.
        /// </summary>
        public double Width {
            get
            {
                return m_baseSymbol.Width;
            }
            set
            {
                m_baseSymbol.Width = value;
            }
        }

        #endregion

        #region IPersistVariant Members

        /// <summary>
        /// Uses the runtime type's GUID in braced B format, so each concrete subclass persists
        /// under its own class id.
        /// </summary>
        public UID ID
        {
            get
            {
                var uid = new UIDClass(); 
                uid.Value = GetType().GUID.ToString("B");
                return uid;
            }
        }

        /// <summary>
        /// Reads arrow, base symbol and direction in exactly the order Save writes them, so
        /// changing one order without the other breaks loading of stored symbols.
        /// </summary>
        public virtual void Load(IVariantStream Stream)
        {
            this.ArrowSymbol = (IMarkerSymbol)Stream.Read();
            m_baseSymbol = (ILineSymbol)Stream.Read();
            this.FromToDirection = (bool)Stream.Read();
        }

        public virtual void Save(IVariantStream Stream)
        {
            Stream.Write(ArrowSymbol);
            Stream.Write(m_baseSymbol);
            Stream.Write(FromToDirection);
        }

        #endregion

        #region IClone Members

        public abstract IClone Clone();

        /// <summary>
        /// Copies into the existing arrow and base objects through their own Assign. Nothing is
        /// copied when the source is not a directed line symbol or this symbol has no base yet.
        /// </summary>
        public virtual void Assign(IClone src)
        {
            if (src is IFogDirectedLineSymbol && BaseSymbol != null)
            {
                ((IClone)this.ArrowSymbol).Assign((IClone)((IFogDirectedLineSymbol)src).ArrowSymbol);
                ((IClone)this.BaseSymbol).Assign((IClone)((IFogDirectedLineSymbol)src).BaseSymbol);
                this.FromToDirection = ((IFogDirectedLineSymbol)src).FromToDirection;
            }
        }

        /// <summary>
        /// Equal means the base symbols, the arrows and the direction flag all compare equal, and
        /// any other kind of symbol is never equal.
        /// </summary>
        public virtual bool IsEqual(IClone other)
        {
            if (other is IFogDirectedLineSymbol)
            {
                var body = ((IClone) this.BaseSymbol);
                var arrow = ((IClone) this.ArrowSymbol);
                return
                    body.IsEqual((IClone) ((IFogDirectedLineSymbol) other).BaseSymbol) && 
                        arrow.IsEqual((IClone) ((IFogDirectedLineSymbol) other).ArrowSymbol)
                                && ((IFogDirectedLineSymbol) other).FromToDirection == FromToDirection;
            }
            return false;
        }

        public virtual bool IsIdentical(IClone other)
        {
            // Identity is reference equality, unlike IsEqual, which compares content.
            return this == other;
        }

        #endregion

        #region IDisplayName Members

        public string NameString
        {
            get { return "Directed line symbol"; }
        }

        #endregion

        #region IMapLevel Members

        /// <summary>
        /// Map level is read from and written to the base symbol only.
        /// </summary>
        public int MapLevel
        {
            get
            {
                return ((IMapLevel)m_baseSymbol).MapLevel;
            }
            set
            {
                ((IMapLevel)m_baseSymbol).MapLevel = value;
            }
        }

        #endregion

        #region IPropertySupport Members

        public bool Applies(object pUnk)
        {
            // Every IPropertySupport member forwards to the base symbol, which must therefore
            // support that interface.
            return ((IPropertySupport)m_baseSymbol).Applies(pUnk);
        }

        public object Apply(object newObject)
        {
            return ((IPropertySupport)m_baseSymbol).Apply(newObject);
        }

        public bool CanApply(object pUnk)
        {
            return ((IPropertySupport)m_baseSymbol).CanApply(pUnk);
        }

        public object get_Current(object pUnk)
        {
            return ((IPropertySupport)m_baseSymbol).get_Current(pUnk);
        }

        #endregion

        #region IXMLSerialize Members

        /// <summary>
        /// Reads the direction flag at element index 0, then lets the arrow and base symbol read
        /// themselves in the same order Serialize writes them.
        /// </summary>
        public virtual void Deserialize(IXMLSerializeData data)
        {
            this.FromToDirection = data.GetBoolean(0);
            ((IXMLSerialize)this.ArrowSymbol).Deserialize(data);
            ((IXMLSerialize)m_baseSymbol).Deserialize(data);
        }

        /// <summary>
        /// Serialization does not work (ERROR 000419) according to https://desktop.arcgis.com/en/arcmap/10.4/tools/server-tools/validate-renderer.htm
        /// “ServerError100009” and ERROR: Unable to serialize (ERROR 001258)
        /// </summary>
        /// <param name="data"></param>
        public virtual void Serialize(IXMLSerializeData data)
        {
            // The flag is written first, so it is element 0 that Deserialize reads by index.
            data.AddBoolean("DirectionFromTo", this.FromToDirection);
            ((IXMLSerialize)this.ArrowSymbol).Serialize(data);
            ((IXMLSerialize)m_baseSymbol).Serialize(data);
        }


        #endregion
    }

}
