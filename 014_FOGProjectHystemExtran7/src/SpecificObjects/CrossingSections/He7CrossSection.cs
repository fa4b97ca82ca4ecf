/*
 * Base for cross-sections backed by a geodatabase row. Scalar properties read and write named row
 * fields, and the table of points is stored in the row's shape as a 3D multipoint. TableValues
 * builds the table from the shape when it is first read, then listens to its Modified event. A
 * change calls SetTableModified, which marks the row as modified, sets the change flag and calls
 * the subclass hook UpdateTableAssociatedParameters. ApplyTableChanges writes the points back to
 * the shape only once such a change has been flagged. Subclasses supply closing, scaling and total
 * size, and VisualRepresentation scales the points by the factors that scaling sets.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Objects.Row;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{
    internal abstract class He7CrossSection : 
        FogObservableRowProvider,
        IHe7CrossSection
    {
        #region Constants
        /// <summary>
        /// Decimal places kept by ConvertToValidValue; for example, 3.14159265 becomes 3.141593.
        /// </summary>
        protected const int VALUE_PRECISION = 6;
        #endregion

        #region Fields
        /// <summary>
        /// Stays null until TableValues is first read or assigned.
        /// </summary>
        protected IHe7CrossSectionValues m_tableValues;
        /// <summary>
        /// Set by SetTableModified; once set, every later ApplyTableChanges call rewrites the row's
        /// shape.
        /// </summary>
        private bool m_isTableChanged;
        #endregion

        #region ÁbstractMembers
        public abstract bool Closed { get; set; }
        protected abstract void UpdateTableAssociatedParameters();
        public abstract void ScaleToFitVisualSize(double width, double height);
        public abstract double? GetTotalHeight();
        public abstract double? GetTotalWidth();

        #endregion

        #region ObserverImplementation
        /// <summary>
        /// Visualizing factors start at 1, so points are drawn unscaled until ScaleToFitVisualSize
        /// changes them.
        /// </summary>
        protected He7CrossSection(IFogRow row) : base(row)
        {
            VisualizingFactorX = 1;
            VisualizingFactorY = 1;
            // Special sections read their points as height/width (HW), all others as coordinates
            // (XY).
            Format = this is IHe7SpecialCrossSection ? CrossSectionFormat.HW : CrossSectionFormat.XY;
        }

        protected He7CrossSection(ESRI.ArcGIS.Geodatabase.IRowBuffer esriRow, IFogElement element) :
            base(esriRow, element)
        {
            // Only sections built from a row buffer forward property changes to
            // NonTabularPropertiesChanged.
            PropertyChanged += OnPropertyChanged;
            Format = this is IHe7SpecialCrossSection ? CrossSectionFormat.HW : CrossSectionFormat.XY;
        }

        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (NonTabularPropertiesChanged != null)
                NonTabularPropertiesChanged(this, EventArgs.Empty);
        }

        public event EventHandler NonTabularPropertiesChanged;
        #endregion

        /// <summary>
        /// True only for rows whose status is Created or Modified.
        /// </summary>
        public bool NeedIdReferenceUpdate
        {
            get
            {
                return Row.RowStatus == FogRowStatuses.Modified ||
                       Row.RowStatus == FogRowStatuses.Created;
            }
        }

        public int OID
        {
            [DebuggerStepThrough]
            get { return Row.OID; }
        }

        /// <summary>
        /// Same value as Name, which is read from the CrossSectionId field.
        /// </summary>
        public string ID
        {
            get { return Name; }
        }

        public string Name
        {
            [DebuggerStepThrough]
            get { return Row.GetRowValue<string>("CrossSectionId"); }
            [DebuggerStepThrough]
            set { SetRowValue("CrossSectionId", value, () => Name); }
        }

        /// <summary>
        /// The layout the table points are read in: height/width for special sections, coordinates
        /// for the others until a conversion or the editor sets another.
        /// </summary>
        public CrossSectionFormat Format { get; set; }

        public void AssignId(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Both coordinates are rounded to six decimals, so 2.0000004 is stored as 2.0.
        /// </summary>
        public IFogCrossSectionTablePoint CreateNewTabularPoint(double x, double y)
        {
            return new FOG.Project.SpecificObjects.CrossingSection.FogCrossSectionTablePoint(ConvertToValidValue(x), ConvertToValidValue(y));
        }

        protected IPoint2D CreateNewDrawingPoint(double x, double y)
        {
            return new Point2D(x, y);
        }

        /// <summary>
        /// A missing or null Standardized value reads as false.
        /// </summary>
        public bool IsStandardazied
        {
            [DebuggerStepThrough]
            get { return Row.GetNullableRowValue<bool>("Standardized") ?? false; }
            [DebuggerStepThrough]
            set { SetRowValue("Standardized", value, () => IsStandardazied); }
        }

        /// <summary>
        /// Does nothing in this class; subclasses that support standardizing override it.
        /// </summary>
        public virtual void Standardize()
        {
        }

        public double? Height
        {
            [DebuggerStepThrough]
            get { return Row.GetNullableRowValue<double>("Height"); }
            [DebuggerStepThrough]
            set { SetRowValue("Height", value, () => Height);}
        }

        public string ShortDescription
        {
            [DebuggerStepThrough]
            get { return Row.GetRowValue<string>("ShortDescription"); }
            [DebuggerStepThrough]
            set { SetRowValue("ShortDescription", value, () => ShortDescription);}
        }

        public string LongDescription
        {
            [DebuggerStepThrough]
            get { return Row.GetRowValue<string>("LongDescription"); }
            [DebuggerStepThrough]
            set { SetRowValue("LongDescription", value, () => LongDescription);}
        }

        public string Remark
        {
            [DebuggerStepThrough]
            get { return Row.GetRowValue<string>("Remark"); }
            [DebuggerStepThrough]
            set { SetRowValue("Remark", value, () => Remark);}
        }

        /// <summary>
        /// The table's points in their order, scaled by the visualizing factors that
        /// ScaleToFitVisualSize sets.
        /// </summary>
        public IEnumerable<IVisualizablePoints> VisualRepresentation
        {
            // Builds a single point collection in table order, each coordinate multiplied by its
            // factor.
            get
            {
                var points = new FOG.Project.SpecificObjects.TabularData.FogVisualizablePoints();
                foreach (IFogCrossSectionTablePoint point in TableValues)
                    points.Add(CreateNewDrawingPoint(point.X * VisualizingFactorX, point.Y * VisualizingFactorY));
                return new IVisualizablePoints[] { points };
            }
        }

        #region Table

        ITableValues IFogTableBasedSpecialItem.TableValues
        {
            get { return TableValues; }
        }

        IAbstractTableValues IFogTableBasedSpecialObject.TableValues => TableValues;

        ICrossSectionValues IFogCrossSection.TableValues
        {
            get { return TableValues; }
        }

        public IHe7CrossSectionValues TableValues
        {
            get
            {
                if (m_tableValues != null)
                    return m_tableValues;

                // The field is assigned before the row is read, so the TableValues call inside
                // ReadPointsFromRow returns this same table instead of building another.
                m_tableValues = new FogCrossSectionTableValues(this);
                // Points are loaded before the Modified handler is attached, so loading from the
                // row does not mark the row as modified.
                foreach (var value in ReadPointsFromRow())
                    m_tableValues.AddValue(value);
                
                ((FogCrossSectionTableValues) m_tableValues).Modified += OnTableModified;
                return m_tableValues;
            }
            // The old table's handler is detached first, so a replaced table no longer marks this
            // row.
            set
            {
                var oldTable = m_tableValues as FogCrossSectionTableValues;
                if (oldTable != null)
                    oldTable.Modified -= OnTableModified;
                m_tableValues = value;
                var newTable = m_tableValues as FogCrossSectionTableValues;
                if (newTable != null)
                    newTable.Modified += OnTableModified;
                // Assigning a table flags a table change, so the new points are written to the row.
                if (m_tableValues != null)
                    SetTableModified();
                // After a non-null assignment, the new points are written to the shape at once.
                ApplyTableChanges();
            }
        }

        private void OnTableModified(object sender, EventArgs e)
        {
            SetTableModified();
        }

        /// <summary>
        /// Writes the current table to the row's shape only after a table change has been flagged.
        /// </summary>
        public void ApplyTableChanges()
        {
            if (m_isTableChanged)
                WritePointsToRow(m_tableValues.Cast<IFogCrossSectionTablePoint>());
        }

        /// <summary>
        /// A lazy iterator that yields nothing for a null or empty shape.
        /// </summary>
        protected IEnumerable<IFogCrossSectionTablePoint> ReadPointsFromRow()
        {
            if (Row.Shape == null || Row.Shape.IsEmpty)
                yield break;

            // The shape must be a point collection; each of its points becomes one table point.
            var points = GeometryUtils.QueryAllWksPoints((ESRI.ArcGIS.Geometry.IPointCollection4) Row.Shape);
            for (int i = 0; i < points.Length; i++)
            {
                var esriPoint = points[i];
                IFogCrossSectionTablePoint native = ((ITableValues<IFogCrossSectionTablePoint>) TableValues).CreateNewValue();
                // Each row point is converted to a table point, with this section passed to the
                // conversion.
                native.FromEsriPoint(esriPoint, this);

                yield return native;
            }
        }

        /// <summary>
        /// Replaces the row's shape with a 3D multipoint in the element's spatial reference, one
        /// vertex per table point, in table order.
        /// </summary>
        protected void WritePointsToRow(IEnumerable<IFogCrossSectionTablePoint> points)
        {
            var esriPoints =
                points.Cast<IFogCrossSectionTablePoint>().Select(point => point.ToEsriPoint())
                    .ToList();
            var sr = Row.Element.ESRISpatialReference;
            var multiPoint = GeometryUtils.Create3DMultipoint(esriPoints, sr);
            Row.Shape = multiPoint;
        }
        #endregion

        public double ConvertToValidValue(double value)
        {
            return Math.Round(value, VALUE_PRECISION);
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// An Unchanged row becomes Modified, and a Created row keeps its status. The subclass hook
        /// then runs after each table change.
        /// </summary>
        public void SetTableModified()
        {
            if (Row.RowStatus == FogRowStatuses.Unchanged)
                Row.RowStatus = FogRowStatuses.Modified;
            m_isTableChanged = true;
            UpdateTableAssociatedParameters();
        }

        /// <summary>
        /// Returns 0 in this class; subclasses that compute an area override it.
        /// </summary>
        public virtual double CalculateArea()
        {
            return 0;
        }

        /// <summary>
        /// Multipliers applied by VisualRepresentation; ScaleToFitVisualSize in subclasses sets
        /// them.
        /// </summary>
        protected double VisualizingFactorX { get; set; }

        protected double VisualizingFactorY { get; set; }

        #region IParameter Members

        /// <summary>
        /// Changes only the row status; unlike SetTableModified, it leaves the table change flag
        /// alone.
        /// </summary>
        void IFogParameterBuffer.SetModified()
        {
            if (Row.RowStatus == FogRowStatuses.Unchanged)
                Row.RowStatus = FogRowStatuses.Modified;
        }

        #endregion
    }
}
