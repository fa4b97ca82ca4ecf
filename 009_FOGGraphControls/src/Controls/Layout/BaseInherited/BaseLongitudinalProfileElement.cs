/*
 * Implements the ArcObjects element interfaces for a layout element whose whole extent is the
 * envelope of its geometry. Hit testing, bounds, outline, equality and the device rectangle all
 * read the private Envelope property, which is null for a missing or empty geometry. Derived
 * classes override Draw and use GetTargetRectangle to map that envelope to pixels. Clone builds a
 * new instance of the runtime type through Activator.CreateInstance, which needs a public
 * parameterless constructor. It then copies the state with the virtual Assign, so derived types
 * can copy their own fields there.
 */
namespace FOG.GraphControls.Controls.Layout.BaseInherited
{
    using System;
    using System.Drawing;

    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.Display;
    using ESRI.ArcGIS.esriSystem;
    using ESRI.ArcGIS.Geometry;

    /// <summary>
    /// Base of the longitudinal profile graphic elements of a page layout: the element covers the
    /// envelope of its geometry; derived elements draw the profile into it.
    /// </summary>
    public abstract class BaseLongitudinalProfileElement : IElement, IClone, IElementProperties
    {
        private IGeometry m_geometry;

        protected BaseLongitudinalProfileElement()
        {
            Name = string.Empty;
            // Type defaults to the runtime class name, so each derived class reports its own name.
            Type = GetType().Name;
        }

        #region IElement

        public IGeometry Geometry
        {
            get { return m_geometry; }
            set { m_geometry = value; }
        }

        public bool Locked { get; set; }

        public virtual void Activate(IDisplay Display)
        {
        }

        public virtual void Deactivate()
        {
        }

        /// <summary>
        /// Derived elements draw the picture; the base has nothing of its own to draw.
        /// </summary>
        public virtual void Draw(IDisplay display, ITrackCancel trackCancel)
        {
        }

        /// <summary>
        /// The tolerance widens the envelope on every side. For an envelope 0..10 in X with
        /// tolerance 1, X = 10.5 hits and X = 11.5 misses; without an envelope nothing hits.
        /// </summary>
        public bool HitTest(double X, double Y, double Tolerance)
        {
            IEnvelope envelope = Envelope;
            return envelope != null &&
                   X >= envelope.XMin - Tolerance && X <= envelope.XMax + Tolerance &&
                   Y >= envelope.YMin - Tolerance && Y <= envelope.YMax + Tolerance;
        }

        public void QueryBounds(IDisplay Display, IEnvelope Bounds)
        {
            IEnvelope envelope = Envelope;
            // Without a usable geometry the caller's envelope is emptied, so none of its earlier
            // coordinates remain.
            if (envelope == null)
            {
                Bounds.SetEmpty();
                return;
            }
            Bounds.PutCoords(envelope.XMin, envelope.YMin, envelope.XMax, envelope.YMax);
        }

        public void QueryOutline(IDisplay Display, IPolygon Outline)
        {
            IEnvelope envelope = Envelope;
            IPointCollection points = Outline as IPointCollection;
            // If there is no envelope, or the polygon cannot take points, the outline is left as
            // the caller passed it.
            if (envelope == null || points == null)
                return;
            // The polygon is cleared first so that earlier points do not remain. Type.Missing
            // fills the optional before/after arguments, so each corner is appended at the end,
            // and Close adds the closing segment.
            Outline.SetEmpty();
            object missing = System.Type.Missing;
            points.AddPoint(envelope.LowerLeft, ref missing, ref missing);
            points.AddPoint(envelope.UpperLeft, ref missing, ref missing);
            points.AddPoint(envelope.UpperRight, ref missing, ref missing);
            points.AddPoint(envelope.LowerRight, ref missing, ref missing);
            Outline.Close();
        }

        #endregion

        #region IElementProperties

        public string Name { get; set; }

        public string Type { get; set; }

        public object CustomProperty { get; set; }

        public bool AutoTransform { get; set; }

        #endregion

        #region IClone

        /// <summary>
        /// A new element of the same type with the values of this one.
        /// </summary>
        public virtual IClone Clone()
        {
            BaseLongitudinalProfileElement clone = (BaseLongitudinalProfileElement)Activator.CreateInstance(GetType());
            clone.Assign(this);
            return clone;
        }

        public virtual void Assign(IClone src)
        {
            BaseLongitudinalProfileElement source = src as BaseLongitudinalProfileElement;
            if (source == null)
                return;
            IClone geometry = source.m_geometry as IClone;
            // A cloneable geometry is deep-copied so the clone does not share it; any other
            // geometry is shared by reference.
            m_geometry = geometry != null ? (IGeometry)geometry.Clone() : source.m_geometry;
            Locked = source.Locked;
            Name = source.Name;
            Type = source.Type;
            CustomProperty = source.CustomProperty;
            AutoTransform = source.AutoTransform;
        }

        public bool IsEqual(IClone other)
        {
            BaseLongitudinalProfileElement element = other as BaseLongitudinalProfileElement;
            // Equality needs the same runtime type and Name, plus envelopes with exactly equal
            // doubles; Locked, CustomProperty and AutoTransform are not compared.
            if (element == null || element.GetType() != GetType() || element.Name != Name)
                return false;
            IEnvelope own = Envelope;
            IEnvelope others = element.Envelope;
            // If either envelope is null this compares references: two elements without geometry
            // are equal, and one with and one without are not.
            if (own == null || others == null)
                return own == others;
            return own.XMin == others.XMin && own.YMin == others.YMin && own.XMax == others.XMax && own.YMax == others.YMax;
        }

        public bool IsIdentical(IClone other)
        {
            return ReferenceEquals(this, other);
        }

        #endregion

        private IEnvelope Envelope
        {
            // A null geometry and an empty geometry both give null, which every caller treats as
            // having no extent.
            get { return m_geometry == null || m_geometry.IsEmpty ? null : m_geometry.Envelope; }
        }

        /// <summary>
        /// The envelope of the element in device units of the display.
        /// </summary>
        protected Rectangle GetTargetRectangle(IDisplay display)
        {
            IEnvelope envelope = Envelope;
            // Returns Rectangle.Empty when there is no envelope or no display transformation to
            // map it through.
            if (envelope == null || display == null || display.DisplayTransformation == null)
                return Rectangle.Empty;
            int left, top, right, bottom;
            display.DisplayTransformation.FromMapPoint(envelope.UpperLeft, out left, out top);
            display.DisplayTransformation.FromMapPoint(envelope.LowerRight, out right, out bottom);
            // Min/Max order the corners so width and height are never negative, whichever way the
            // transformation maps the axes. For example, left 120 and right 40 give X from 40 to
            // 120.
            return Rectangle.FromLTRB(Math.Min(left, right), Math.Min(top, bottom), Math.Max(left, right), Math.Max(top, bottom));
        }
    }
}
