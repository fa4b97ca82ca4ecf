/*
 * Exposes a ground class row from the parameter tables as a typed item. Scalar values go through a
 * private metadata object that reads and writes the row's "ID", "Description",
 * "ManningStricklerCoefficient" and "IsKstWaterlevelDependent" columns. The tabular water-level
 * and Manning value pairs come from He7GroundClass2DManningValues, whose Modified event is wired
 * to OnTableModified. The base class obtains the metadata through CreateMetadata and the table
 * through InstantiateAndConnectTableValues.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq.Expressions;
using FOG.Interfaces;
using FOG.Project.SpecificObjects;
using FOG.Project.HystemExtran7.SpecificObjects.TabularData;

#endregion

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Groundclass2D
{
    internal class He7Groundclass2D : He7TableBasedSpecialItem, IHe7Groundclass2D, IFogEssentialParameter
    {
        #region Constructor
        public He7Groundclass2D(IFogRow row) : base(row)
        {
        }
        #endregion

        #region Implement ITableBasedSpecialItem <IGroundClass2DTabularPoint>
        #region Implements IFogDatabaseTableBasedSpecialItem <IKstTabularPoint>

        public override string ID
        {
            // ID is the text form of ClassID, so class 7 has ID "7" and a null ClassID gives an
            // empty string.
            get { return Convert.ToString(ClassID); }
        }

        public int? ClassID
        {
            get { return Metadata.ClassID; }
            set { Metadata.ClassID = value; }
        }
        #endregion

        #region From IFogParameter
        public string Description
        {
            get { return Metadata.Description; }
            set { Metadata.Description = value; }
        }
        #endregion

        #region IFogEssentialParameter Members
        public bool IsEssential
        {
            get
            {
                // Only class 0 is essential; a null ClassID compares unequal to 0 and yields
                // false.
                return ClassID == 0;
            }
        }
        #endregion

        #endregion

        #region IGroundClass2D
        public double? ManningStricklerValue
        {
            get { return Metadata.ManningStricklerValue; }
            set { Metadata.ManningStricklerValue = value; }
        }

        public bool? IsManningStricklerWaterlevelDependent
        {
            get { return Metadata.IsManningStricklerWaterlevelDependent; }
            set { Metadata.IsManningStricklerWaterlevelDependent = value; }
        }
        #endregion

        #region Metadata

        /// <summary>
        /// The property names differ from the column names: ClassID maps to "ID" and the
        /// water-level flag maps to "IsKstWaterlevelDependent".
        /// </summary>
        private class He7GroundClass2DMetadata : NonTabularMetadata
        {
            public He7GroundClass2DMetadata(IFogRow row) : base(row)
            {
            }

            public int? ClassID
            {
                [DebuggerStepThrough] get { return Row.GetNullableRowValue <int> ("ID"); }
                [DebuggerStepThrough] set { SetRowValue("ID", value, () => ClassID); }
            }

            public string Description
            {
                [DebuggerStepThrough] get { return Row.GetRowValue <string> ("Description"); }
                [DebuggerStepThrough] set { SetRowValue("Description", value, () => Description); }
            }

            public double? ManningStricklerValue
            {
                [DebuggerStepThrough] get { return Row.GetNullableRowValue <double> ("ManningStricklerCoefficient"); }
                [DebuggerStepThrough] set { SetRowValue("ManningStricklerCoefficient", value, () => ManningStricklerValue); }
            }

            public bool? IsManningStricklerWaterlevelDependent
            {
                [DebuggerStepThrough] get { return Row.GetNullableRowValue <bool> ("IsKstWaterlevelDependent"); }
                [DebuggerStepThrough] set { SetRowValue("IsKstWaterlevelDependent", value, () => IsManningStricklerWaterlevelDependent); }
            }
        }

        /// <summary>
        /// The cast holds because CreateMetadata always builds a He7GroundClass2DMetadata.
        /// </summary>
        private He7GroundClass2DMetadata Metadata
        {
            get { return (He7GroundClass2DMetadata) base.Metadata; }
        }
        #endregion

        protected override NonTabularMetadata CreateMetadata(IFogRow row)
        {
            return new He7GroundClass2DMetadata(row);
        }

        protected override void UpdateTableAssociatedParameters()
        {
        }

        public override IEnumerable <IVisualizablePoints> VisualRepresentation
        {
            get
            {
                // The single curve is built from each tabular point's Waterlevel and
                // ManningStricklerValue.
                var representation = CreateOrdinaryRepresentation <IHe7Groundclass2DTabularPoint>(point => point.Waterlevel, point => point.ManningStricklerValue);
                return new [] {representation};
            }
        }

        protected override ITableValues InstantiateAndConnectTableValues(IFogDoubleFormater formater)
        {
            var tableValues = new He7GroundClass2DManningValues(this);
            // Subscribing here means edits to the table reach this item through OnTableModified.
            tableValues.Modified += OnTableModified;
            return tableValues;
        }

        public override double ConvertToValidValue(double value)
        {
            // Values keep four decimals, for example 35.123456 becomes 35.1235.
            return Math.Round(value, 4);
        }
    }
}
