/*
 * Keeps one segment class as a row-backed item. A nested metadata type reads and writes four row
 * columns: "ID", "Description", "Value" and "Type". Each column read returns null when the value
 * is absent, and each write goes through SetRowValue with the property it changes. The outer
 * properties only forward to that metadata, which is built by the CreateMetadata override and
 * reached through a cast. The item's string ID and its essential flag both come from ClassID, and
 * its table values report edits back through OnTableModified.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using log4net;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using FOG.Interfaces;
using PelraRo;
using FOG.Project.SpecificObjects.Parameters;
using FOG.Project.HystemExtran7.SpecificObjects.TabularData;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Segmentclass2D
{
    class He7Segmentclass2D : He7TableBasedSpecialItem, IHe7Segmentclass2D, IFogEssentialParameter
    {
        /// <summary>
        /// Creates metadata proxy with fixed implementation
        /// </summary>
        private class He7SegmentClassMetadata : NonTabularMetadata
        {
            #region Constructors

            /// <summary>
            /// Wraps the given row, so every property below reads and writes that same row's
            /// columns.
            /// </summary>
            public He7SegmentClassMetadata(IFogRow row) : base(row) { }

            #endregion

            #region Properties

            public int?  ClassID
            {
                [DebuggerStepThrough]
                get { return Row.GetNullableRowValue<int>("ID"); }
                [DebuggerStepThrough]
                set { SetRowValue("ID", value, () => ClassID, null); }
            }


            public string Description
            {
                [DebuggerStepThrough]
                get { return Row.GetRowValue<string>("Description"); }
                [DebuggerStepThrough]
                set { SetRowValue("Description", value, () => Description, null); }
            }

            public double?  ConstantValue
            {
                [DebuggerStepThrough]
                get {return Row.GetNullableRowValue<double>("Value");}
                [DebuggerStepThrough]
                set { SetRowValue("Value", value, () => ConstantValue, null); }
            }

            public EHe7BoundaryConditionType?  BoundaryConditionType
            {
                [DebuggerStepThrough]
                get {return Row.GetNullableRowValue<EHe7BoundaryConditionType>("Type"); }
                [DebuggerStepThrough]
                set {SetRowValue("Type", value, () => BoundaryConditionType, null); }
            }
            #endregion
        }
    #region Constructors

    public He7Segmentclass2D(IFogRow row) : base(row) { }

    /// <summary>
    /// Returns <see cref="ClassID"/> converted as <see cref="string"/>
    /// </summary>
    public override String ID
    {
        // Converts the nullable class number without a null check, so ClassID 5 gives "5".
        get { return Convert.ToString(ClassID); }
    }

    #endregion

    #region Implementation

    private He7SegmentClassMetadata Metadata
    {
        // The cast holds only because CreateMetadata below returns He7SegmentClassMetadata; a
        // different metadata type would throw InvalidCastException here.
        get {return (He7SegmentClassMetadata) base.Metadata; }
    }

    protected override NonTabularMetadata CreateMetadata(IFogRow row)
    {
        return new He7SegmentClassMetadata(row);
    }

    #endregion


    #region Custom properties
        public int?  ClassID
        {
            get { return Metadata.ClassID; }
            set { Metadata.ClassID = value; }
        }


        public string Description
        {
            get { return Metadata.Description; }
            set { Metadata.Description = value; }
        }

        public double?  ConstantValue
        {
            get {return Metadata.ConstantValue; }
            set {Metadata.ConstantValue = value; }
        }

        public EHe7BoundaryConditionType?  BoundaryConditionType
        {
    
            get { return Metadata.BoundaryConditionType; }
            set { Metadata.BoundaryConditionType = value; }
        }


        #endregion


    protected override void UpdateTableAssociatedParameters()
    {

    }

    public override IEnumerable<IVisualizablePoints> VisualRepresentation
    {
        get
        {
            // Plots each tabular point with elapsed time in seconds as x and its value as y; a
            // point at 1 minute 30 seconds lands at x = 90.
            var ordinary = CreateOrdinaryRepresentation<IHe7SegmentClassTabularPoint>(point => point.Time.TotalSeconds, point => point.Value);
            return new[] { ordinary };
        }
    }

    /// <summary>
    /// <see langword="true"/> - <see cref="ClassID"/> - equeals to <b>0</b> or <b>1</b>;
    /// <see langword="false"/> - vice versa.
    /// </summary>
    public bool IsEssential
    {
        // A null ClassID fails both comparisons, so it is not essential; ClassID 2 also gives
        // false.
        get { return ClassID == 0 || ClassID == 1; }
    }

    protected override ITableValues InstantiateAndConnectTableValues(IFogDoubleFormater formater)
    {
        var result = new He7SegmentClassTableValues(this);
        // Subscribing before returning means edits to the new table values reach OnTableModified
        // from the first change on.
        result.Modified += OnTableModified;
        return result;
    }

    }
}
