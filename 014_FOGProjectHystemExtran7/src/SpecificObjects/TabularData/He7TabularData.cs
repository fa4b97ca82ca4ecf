/*
 * Defines the HystemExtran7 tabular data. A workspace registers four datasets. For the pump on/off
 * table and the pump reference-line table, this code adds the dataset, item, point and
 * table-values classes. Each dataset builds its type descriptor and layout, then initializes its
 * items; each item creates a table-values object, passes itself in as the number formatter, and
 * listens to its Modified event. Points write their columns into a WKSPointZ and read them back.
 * Each point setter raises OnChanged only when the stored value actually changes.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using FOG.Interfaces;
using FOG.Project.SpecificObjects.TabularData;
using System.Collections;
using ESRI.ArcGIS.Geodatabase;
using FOG.Project.Settings;
using Evdania.ProgramManagement;
using FOG.Project.HystemExtran7.SpecificObjects.TabularData.PumpOnOff;
using FOG.Project.HystemExtran7.SpecificObjects.TabularData.PumpRefLine;

namespace FOG.Project.HystemExtran7.SpecificObjects.TabularData
{
    /// <summary>
    /// Type descriptor keyed by a TabularDataTypes value; the workspace uses this code to look up
    /// datasets.
    /// </summary>
    class He7TabularDataItemType : FogTabularDatasetType, IHe7TabularDataItemType
    {
        public He7TabularDataItemType(TabularDataTypes typeCode)
        {
            Code = typeCode;
        }

        /// <summary>
        /// The `new` modifier hides the base Code so callers of this class get the enum rather than
        /// the base member's type.
        /// </summary>
        public new TabularDataTypes Code { get; private set; }

        #region IHe7TabularDataItemType Members


        /// <summary>
        /// The enum is cast to short, and that short becomes the int result, so an enum value of 3
        /// gives NummericCode 3.
        /// </summary>
        public override int NummericCode => (short)Code;

        /// <summary>
        /// Explicit interface members pass straight through to the base properties, so the
        /// interface and the base class always share one value.
        /// </summary>
        bool IFogTabularDataDatasetType.IsEditable
        {
            get { return base.IsEditable; }
            set
            {
                base.IsEditable = value;
            }
        }

        IFogTabularDataTableLayout IFogTabularDataDatasetType.TableLayout
        {
            get { return base.TableLayout; }
            set
            {
                base.TableLayout = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Base layout for the HystemExtran7 tables; it keeps the structure given at construction for
    /// subclasses to use.
    /// </summary>
    abstract class He7TabularDataItemFormat : FogTableBasedSpecialItemFormat, IFogTabularDataTableLayout
    {
        public He7TabularDataItemFormat(IFogStructure structure)
        {
            m_structure = structure;
        }

        protected IFogStructure m_structure;

        /// <summary>
        /// Always true for these layouts: the values in a row are reported as interconnected.
        /// </summary>
        public override bool ContainsInterconnectedValues
        {
            get { return true; }
        }
    }

    internal sealed class He7TabularDataWorkspace : FOG.Project.SpecificObjects.FogTableBasedSpecialWorkspace<TabularDataTypes, IHe7TabularDataDataset>, IHe7TabularDataWorkspace
    {
        /// <summary>
        /// The four datasets are added in this order, each given the current structure and this
        /// workspace.
        /// </summary>
        protected override void AddDatasets()
        {
            AddDataset(new He7BasinSurfaceDataset(base.CurrentStructure, this));
            AddDataset(new He7PumpOutputOnOffDataset(base.CurrentStructure, this));
            AddDataset(new He7PumpOutputRefLineDataset(base.CurrentStructure, this));
            AddDataset(new He7ThrottleFlowDataset(base.CurrentStructure, this));
        }

        /// <summary>
        /// The key for each dataset is the enum code on its type descriptor, so every dataset must
        /// set DatasetType before it is added.
        /// </summary>
        protected override TabularDataTypes GetDatasetTypeCode(IHe7TabularDataDataset dataset)
        {
            return dataset.DatasetType.Code;
        }

        /// <summary>
        /// Typed indexer for the interface; it returns whatever the base lookup gives for the code.
        /// </summary>
        IHe7TabularDataDataset IHe7TabularDataWorkspace.this[TabularDataTypes typeCode]
        {
            get { return base[typeCode]; }
        }
    }

    //Here datasets
    class He7PumpOutputOnOffDataset : He7TabularDataDataset
    {
        public He7PumpOutputOnOffDataset(IFogStructure structure, He7TabularDataWorkspace workspace)
            : base(structure, workspace)
        {
            // The type and its layout are assigned before IntializeItemsForSubtype is called, so
            // items are initialized on a dataset that is fully configured.
            DatasetType = new He7TabularDataItemType(TabularDataTypes.PumpingCurveOnOff);
            DatasetType.TableLayout = new He7PumpOutputOnOffFormat(structure);
            IntializeItemsForSubtype();
        }

        /// <summary>
        /// Rows read for this dataset become on/off items.
        /// </summary>
        protected override IFogDatabaseTableBasedSpecialItem CreateNewItem(IFogRow newItemFogRow)
        {
            return new He7PumpOutputOnOffItem(newItemFogRow);
        }
    }

    //Here item types
    sealed class He7PumpOutputOnOffItem : He7TableBasedSpecialItem
    {
        public He7PumpOutputOnOffItem(IFogRow row)
            : base(row)
        {
            // Rows are sorted by the first coordinate, which ToEsriPoint fills with MaxLevel.
            SortItemsByFirstCoordinate = true;
        }

        public He7PumpOutputOnOffItem(IRowBuffer esriRow, IFogElement element)
            : base(esriRow, element)
        {
            SortItemsByFirstCoordinate = true;
        }

        public override IEnumerable<IVisualizablePoints> VisualRepresentation
        {
            get
            {
                // Two step-shaped series share the Output axis: one is plotted against MaxLevel
                // and the other against MinLevel.
                var vizPoints = CreateStepLikeRepresentation<IHe7PumpOutputOnOffTabularPoint>(point => point.MaxLevel, point => point.Output);
                var vizPoints2 = CreateStepLikeRepresentation<IHe7PumpOutputOnOffTabularPoint>(point => point.MinLevel, point => point.Output);
                return new IVisualizablePoints[] { vizPoints, vizPoints2 };
            }
        }

        protected override ITableValues InstantiateAndConnectTableValues(IFogDoubleFormater formater)
        {
            // The item passes itself as the formatter, so values stored in the table go through
            // ConvertToValidValue below; the formater parameter is not passed on.
            var tableValues = new He7PumpOutputOnOffTabularValues(this);
            // Table edits are reported back to the item through OnTableModified.
            tableValues.Modified += OnTableModified;      
            return tableValues;
        }

        protected override void UpdateTableAssociatedParameters()
        {
            //nothing so far
        }

        public override double ConvertToValidValue(double value)
        {
            // Rounds to three decimals, e.g. 2.71828 becomes 2.718.
            return Math.Round(value, 3);
        }
    }

    sealed class He7PumpOutputOnOffTabularPoint : FogSpecialTablePoint, IHe7PumpOutputOnOffTabularPoint{
        /// <summary>
        /// Backing fields for the three columns; they are read and written only through the
        /// properties below.
        /// </summary>
        private double m_output;
        private double m_minLevel;
        private double m_maxLevel;

        public double Output
        {
            get { return m_output; }
            set
            {
                // Setting a value equal to the stored one returns early, so OnChanged is not
                // raised.
                if (m_output == value)
                    return;
                m_output = value;
                OnChanged();
            }
        }

        public double MinLevel
        {
            get { return m_minLevel; }
            set
            {
                if (m_minLevel == value)
                    return;
                m_minLevel = value;
                OnChanged();
            }
        }

        public double MaxLevel
        {
            get { return m_maxLevel; }
            set
            {
                if (m_maxLevel == value)
                    return;
                m_maxLevel = value;
                OnChanged();
            }
        }

        public override IFogSpecialTablePoint Clone()
        {
            // Copies the three values as they are; CloneAndFormat is the variant that also rounds
            // them.
            return new He7PumpOutputOnOffTabularPoint { Output = Output, MinLevel = MinLevel, MaxLevel = MaxLevel };
        }

        public override IFogSpecialTablePoint CloneAndFormat(IFogDoubleFormater formatter)
        {
            return new He7PumpOutputOnOffTabularPoint
            {
                Output = formatter.ConvertToValidValue(Output),
                MinLevel = formatter.ConvertToValidValue(MinLevel),
                MaxLevel = formatter.ConvertToValidValue(MaxLevel)
            };
        }

        public override WKSPointZ ToEsriPoint()
        {
            // Column mapping for storage: X holds MaxLevel, Y holds MinLevel and Z holds Output.
            // FromEsriPoint reads them back in the same order.
            return new WKSPointZ { X = MaxLevel, Y = MinLevel, Z = Output };
        }

        public override void FromEsriPoint(WKSPointZ point, IFogDoubleFormater formatter)
        {
            // Each coordinate goes through the formatter before it is assigned, so a stored
            // 1.23456 is read back as 1.235 when the item does the formatting.
            MaxLevel = formatter.ConvertToValidValue(point.X);
            MinLevel = formatter.ConvertToValidValue(point.Y);
            Output = formatter.ConvertToValidValue(point.Z);
        }

        public override bool Equals(object obj)
        {
            // Equality is checked against the interface, so any implementation with the same three
            // values counts as equal.
            if (!(obj is IHe7PumpOutputOnOffTabularPoint) || obj == null)
                return false;
            var testpoint = (IHe7PumpOutputOnOffTabularPoint)obj;
            return testpoint.MaxLevel == MaxLevel
                && testpoint.MinLevel == MinLevel
                && testpoint.Output == Output;
        }

        public override int GetHashCode()
        {
            // Each hash is built from the same three values that Equals compares, so equal points
            // give equal hashes.
            return MaxLevel.GetHashCode()
                ^ MinLevel.GetHashCode()
                ^ Output.GetHashCode();
        }
    }

    class He7PumpOutputOnOffTabularValues : FogSpecialTableValues<IHe7PumpOutputOnOffTabularPoint>
    {
        public He7PumpOutputOnOffTabularValues(IFogDoubleFormater formater) : base(formater)
        {
            // The prototype fixes which point class this table uses.
            TablePointPrototype = new He7PumpOutputOnOffTabularPoint();
        }
    }


    class He7PumpOutputRefLineDataset : He7TabularDataDataset
    {
        public He7PumpOutputRefLineDataset(IFogStructure structure, He7TabularDataWorkspace workspace)
            : base(structure, workspace)
        {
            // Same setup order as the on/off dataset, but with the reference-line type code and
            // layout.
            DatasetType = new He7TabularDataItemType(TabularDataTypes.PumpingCurveRefLine);
            DatasetType.TableLayout = new He7PumpOutputRefLineFormat(structure);
            IntializeItemsForSubtype();
        }

        protected override IFogDatabaseTableBasedSpecialItem CreateNewItem(IFogRow newItemFogRow)
        {
            return new He7PumpOutputRefLineItem(newItemFogRow);
        }
    }

    //Here item types
    sealed class He7PumpOutputRefLineItem : He7TableBasedSpecialItem
    {
        public He7PumpOutputRefLineItem(IFogRow row)
            : base(row)
        {
            // Sorting is by the first coordinate, which for this table is Level.
            SortItemsByFirstCoordinate = true;
        }

        public He7PumpOutputRefLineItem(IRowBuffer esriRow, IFogElement element)
            : base(esriRow, element)
        {
            SortItemsByFirstCoordinate = true;
        }

        public override IEnumerable<IVisualizablePoints> VisualRepresentation
        {
            get
            {
                // A single ordinary series of Output plotted against Level.
                var vizPoints = CreateOrdinaryRepresentation<IHe7PumpOutputRefLineTabularPoint>(point => point.Level, point => point.Output);
                return new IVisualizablePoints[] { vizPoints };
            }
        }

        protected override ITableValues InstantiateAndConnectTableValues(IFogDoubleFormater formater)
        {
            // As in the on/off item, the item formats its own table values and is notified when
            // they change.
            var tableValues = new He7PumpOutputRefLineTabularValues(this);
            tableValues.Modified += OnTableModified;
            return tableValues;
        }

        protected override void UpdateTableAssociatedParameters()
        {
            //nothing so far
        }

        public override double ConvertToValidValue(double value)
        {
            // Values are rounded to three decimals, the same as the on/off item.
            return Math.Round(value, 3);
        }
    }

    sealed class He7PumpOutputRefLineTabularPoint : FogSpecialTablePoint, IHe7PumpOutputRefLineTabularPoint
    {
        private double m_output;
        private double m_level;

        public double Output
        {
            get { return m_output; }
            set
            {
                if (m_output == value)
                    return;
                m_output = value;
                OnChanged();
            }
        }

        public double Level
        {
            get { return m_level; }
            set
            {
                 // As with the other setters, an unchanged value raises no OnChanged.
                 if (m_level == value)
                    return;
                m_level = value;
                OnChanged();
            }
        }

        public override IFogSpecialTablePoint Clone()
        {
            // A plain copy of both values, with no formatting.
            return new He7PumpOutputRefLineTabularPoint { Output = Output, Level = Level };
        }

        public override IFogSpecialTablePoint CloneAndFormat(IFogDoubleFormater formatter)
        {
            return new He7PumpOutputRefLineTabularPoint
            {
                Output = formatter.ConvertToValidValue(Output),
                Level = formatter.ConvertToValidValue(Level)
            };
        }

        public override WKSPointZ ToEsriPoint()
        {
            // Only X and Y carry data here; Z is always written as 0.0, and FromEsriPoint ignores
            // it.
            return new WKSPointZ { X = Level, Y = Output, Z = 0.0 };
        }

        public override void FromEsriPoint(WKSPointZ point, IFogDoubleFormater formatter)
        {
            Level = formatter.ConvertToValidValue(point.X);
            Output = formatter.ConvertToValidValue(point.Y);
        }

        public override bool Equals(object obj)
        {
            // As with the on/off point, equality is by value across any implementation of the
            // interface.
            if (obj == null || !(obj is IHe7PumpOutputRefLineTabularPoint))
                return false;
            var testpoint = (IHe7PumpOutputRefLineTabularPoint)obj;
            return testpoint.Level == Level
                && testpoint.Output == Output;
        }

        public override int GetHashCode()
        {
            // The hash is the XOR of the Level and Output hashes, the same two values that Equals
            // compares.
            return Level.GetHashCode()
                ^ Output.GetHashCode();
        }
    }

    class He7PumpOutputRefLineTabularValues : FogSpecialTableValues<IHe7PumpOutputRefLineTabularPoint>
    {
        public He7PumpOutputRefLineTabularValues(IFogDoubleFormater formater) : base(formater)
        {
            // The prototype sets the reference-line point as this table's point class.
            TablePointPrototype = new He7PumpOutputRefLineTabularPoint();
        }
    }
}
