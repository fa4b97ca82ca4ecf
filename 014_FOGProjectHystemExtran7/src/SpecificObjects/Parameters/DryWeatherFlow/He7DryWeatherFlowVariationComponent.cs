/*
 * Keeps a table of step/factor pairs for a dry weather flow variation and mirrors it in the row's
 * multipoint shape, with X as the step and Y as the factor. On construction the table is read from
 * the shape, or, when the shape is empty, filled by subclass defaults and written back as a new
 * shape. Factor edits through SetDoubleValue revalidate the factor sum against the reference
 * checksum, regenerate the shape and raise Changed. BeginInit and EndInit suspend validation and
 * shape regeneration, and EndInit then runs both once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.DryWeatherFlow
{
    internal abstract class He7DryWeatherFlowVariationComponent : He7DryWeatherFlowVariation, IHe7DryWeatherFlowVariationComponent
    {
        protected readonly List<He7DryWeatherFlowStepFactor> m_tableValues;

        protected He7DryWeatherFlowVariationComponent(IFogRow row, He7DryWeatherFlowFactorType factorType, double referenceChecksum)
            : base(row, factorType)
        {
            ReferenceChecksum = referenceChecksum;

            // The reference checksum, converted to an int, only sets the list's initial capacity;
            // the list itself starts empty.
            m_tableValues = new List<He7DryWeatherFlowStepFactor>(
                Convert.ToInt32(referenceChecksum));

            // With no stored geometry the subclass defaults fill the table and a shape is
            // generated from them; otherwise the table is rebuilt from the existing points.
            if (GeometryUtils.IsNullOrEmpty(row.Shape))
            {
                InitializeByDefaults();
                GenerateNewShape();
            }
            else
            {
                InitializeByShape();
            }
        }

        public double ReferenceChecksum { get; private set; }
        public bool IsValid { get; private set; }
        public double CalculateChecksum()
        {
            // For example, 24 hourly factors of 1.0 give 24, which is compared with
            // ReferenceChecksum in Validate.
            return m_tableValues.Sum(factor => factor.Factor);
        }

        void ISupportInitialize.BeginInit()
        {
            IsBeingInitialized = true;
        }
        void ISupportInitialize.EndInit()
        {
            // The flag is cleared first because Validate skips its check while initializing;
            // validation then runs before the shape is rebuilt.
            IsBeingInitialized = false;
            Validate();
            GenerateNewShape();
        }

        #region IHe7DryWeatherFlowVariationValues

        public bool IsBeingInitialized { get; private set; }
        /// <summary>
        /// Returns a new pair built from the stored entry, so callers cannot change the table
        /// through it.
        /// </summary>
        public KeyValuePair<double, double> this[int index]
        {
            get
            {
                return new KeyValuePair<double, double>(
                    m_tableValues[index].Step,
                    m_tableValues[index].Factor);
            }
        }
        public object GetFormattedValue(int index, IHe7DryWeatherFlowVariationColumn column)
        {
            var value = m_tableValues[index];

            switch (column.DataSourceType)
            {
                case He7DryWeatherFlowVariationDataSourceType.Step:
                    return GetFormattedStepValue(value.Step);
                case He7DryWeatherFlowVariationDataSourceType.Factor:
                    return value.Factor;
            }

            // Reached only for an unhandled data source type; the return below only satisfies the
            // compiler.
            ThrowExceptionIfUnknownDataSource();
            return null;
        }
        public double GetDoubleValue(int index, IFogSpecialObjectTableColumn column)
        {
            var value = m_tableValues[index];

            switch (((IHe7DryWeatherFlowVariationColumn)column).DataSourceType)
            {
                case He7DryWeatherFlowVariationDataSourceType.Step:
                    return value.Step;
                case He7DryWeatherFlowVariationDataSourceType.Factor:
                    return value.Factor;
            }

            ThrowExceptionIfUnknownDataSource();
            return default(double);
        }
        public void SetDoubleValue(int index, IFogSpecialObjectTableColumn column, double value)
        {
            // The entry is fetched before the read-only check, so a bad index fails first.
            var tableValue = m_tableValues[index];

            if (column.IsReadOnly)
                throw new InvalidOperationException("The column is readonly");

            var heColumn = (IHe7DryWeatherFlowVariationColumn)column;

            switch (heColumn.DataSourceType)
            {
                // Only the Factor column is written; any other data source type leaves the table
                // unchanged and raises no event.
                case He7DryWeatherFlowVariationDataSourceType.Factor:
                    var oldFactor = tableValue.Factor;
                    tableValue.Factor = value;
                    Validate();
                    OnChanged(new He7DryWeatherFlowVariationFactorChangedEventArgs(index, tableValue, oldFactor, heColumn));
                    break;
            }
        }

        protected void ThrowExceptionIfUnknownDataSource()
        {
            throw new InvalidOperationException("Unexpected data source type");
        }

        #endregion

        protected abstract object GetFormattedStepValue(double step);

        #region IAbstractTableValues

        public int PointCount { get { return m_tableValues.Count; } }
        /// <summary>
        /// The number of rows is fixed by construction, so clearing is refused.
        /// </summary>
        void IAbstractTableValues.Clear() { throw new NotSupportedException(); }

        #endregion

        #region Event Handling

        /// <summary>
        /// Subscribers are excluded from serialization of this object.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<He7DryWeatherFlowVariationFactorChangedEventArgs> Changed;
        public virtual void OnModified()
        {
            if (IsBeingInitialized)
                return;

            GenerateNewShape();
        }
        /// <summary>
        /// During initialization neither the shape is rebuilt nor Changed raised; EndInit rebuilds
        /// the shape once afterwards.
        /// </summary>
        protected virtual void OnChanged(He7DryWeatherFlowVariationFactorChangedEventArgs e)
        {
            if (IsBeingInitialized)
                return;

            GenerateNewShape();

            if (Changed != null)
                Changed(this, e);
        }

        #endregion

        protected virtual void GenerateNewShape()
        {
            var spatialReference = Row.Element.ESRISpatialReference;
            // Points are created in table order, so the shape's point order matches the indexer.
            var shape = GeometryUtils.CreateMultipoint(
                m_tableValues.Select(
                    stepFactor =>
                        GeometryUtils.CreatePoint(
                            stepFactor.Step, stepFactor.Factor,
                            spatialReference)));
            Row.Shape = shape;
        }
        protected void Validate()
        {
            if (!IsBeingInitialized)
            {
                var sum = CalculateChecksum();
                // Tolerance of 0.0001: with reference 24, a sum of 23.99995 is valid while 23.999
                // is not.
                IsValid = Math.Abs(sum - ReferenceChecksum) <= 0.0001;
            }
        }
        protected virtual void InitializeByDefaults()
        {
            Validate();
        }
        protected virtual void InitializeByShape()
        {
            var multipoint = (IPointCollection)Row.Shape;
            for (var i = 0; i < multipoint.PointCount; i++)
            {
                var point = multipoint.Point[i];
                // The step is rounded to a whole number and the factor to two decimals, so a point
                // (3.4, 1.237) becomes step 3 with factor 1.24.
                m_tableValues.Add(new He7DryWeatherFlowStepFactor(Math.Round(point.X))
                {
                    Factor = Math.Round(point.Y, 2)
                });
            }
            Validate();
        }

        #region IEnumerable<KeyValuePair<double,double>> Members

        /// <summary>
        /// Yields a fresh step/factor pair for each entry, in table order.
        /// </summary>
        public IEnumerator<KeyValuePair<double, double>> GetEnumerator()
        {
            foreach (var stepFactor in m_tableValues)
                yield return new KeyValuePair<double, double>(stepFactor.Step, stepFactor.Factor);
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }

    /// <summary>
    /// Hourly variant; its second constructor takes the row from an existing variation through
    /// IFogRowProvider.
    /// </summary>
    internal sealed class He7DryWeatherFlowHourlyVariationComponent : He7DryWeatherFlowHourlyVariationComponentBase
    {
        public He7DryWeatherFlowHourlyVariationComponent(IFogRow row) : base(row, He7DryWeatherFlowFactorType.Hourly) { }
        public He7DryWeatherFlowHourlyVariationComponent(IHe7DryWeatherFlowVariation variation) : this(((IFogRowProvider)variation).Row) { }
    }
}
