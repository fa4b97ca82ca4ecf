/*
 * Exposes one parameter set as typed properties over a single underlying row inherited from
 * He7Parameter. Every getter reads a named column from Row, using GetRowValue<string> for text and
 * GetNullableRowValue<T> for enums, numbers, flags and dates. Every setter writes back through the
 * inherited SetRowValue, passing the column name, the new value and a lambda that re-reads the
 * same property. The class declares no fields of its own, so all state sits in the row. The
 * identifier is not a separate column: ID and AssignId both go through Name.
 */
using FOG.Interfaces;
using FOG.Project.Objects.RowDataset;
using ESRI.ArcGIS.Geodatabase;
using System.Diagnostics;
using System;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Langzeit
{
    /// <summary>
    /// Adds no fields; all data lives in the row held by He7Parameter, and this type only maps
    /// property names onto column name strings.
    /// </summary>
    internal sealed class He7Langzeit : He7Parameter, IHe7Langzeit
    {
        #region Construtors

        /// <summary>
        /// Wraps an existing IFogRow; He7LangzeitDataset.CreateNewItem uses this overload for every
        /// new item it creates.
        /// </summary>
        public He7Langzeit(IFogRow row) : base(row)
        {

        }

        /// <summary>
        /// Builds the object from an ESRI IRowBuffer plus an IFogElement; the body is empty, so any
        /// setup happens in the He7Parameter base constructor.
        /// </summary>
        public He7Langzeit(IRowBuffer esriRow,
                           IFogElement element) : base(esriRow, element)
        {

        }

        #endregion

        #region Members

        /// <summary>
        /// The identifier is the Name column itself, so ID is whatever Name currently holds,
        /// including null or duplicate text; no uniqueness is checked here.
        /// </summary>
        public override string ID
        {
            get
            {
                return Name;
            }
        }

        /// <summary>
        /// Renaming and re-identifying are one operation: assigning an ID writes the Name column
        /// through the Name setter, so AssignId("A1") makes both ID and Name return "A1".
        /// </summary>
        public override void AssignId(string newId)
        {
            Name = newId;
        }

        /// <summary>
        /// Text columns use GetRowValue&lt;string&gt;; every value-type column in this class uses
        /// GetNullableRowValue&lt;T&gt; and a nullable property type instead.
        /// </summary>
        public string Name
        {
            // DebuggerStepThrough on each accessor makes the debugger step over these one-line
            // reads and writes instead of stopping inside them.
            [DebuggerStepThrough]
            get
            {
                return Row.GetRowValue<string>("Name");
            }
            [DebuggerStepThrough]
            set
            {
                // The lambda gives SetRowValue a way to re-read this same property; the trailing
                // null is passed explicitly here, unlike the bool setters further down, which omit
                // it.
                SetRowValue("Name", value, () => Name, null);
            }
        }

        /// <summary>
        /// Enum-typed columns are read as nullable enums, so a caller switching on Type must handle
        /// null as a separate case besides every enum member.
        /// </summary>
        public He7LangzeitType? Type
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetNullableRowValue<He7LangzeitType>("Type");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("Type", value, () => Type, null);
            }
        }

        public He7LangzeitEvaluationType? EvaluationType
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetNullableRowValue<He7LangzeitEvaluationType>("EvaluationType");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("EvaluationType", value, () => EvaluationType, null);
            }
        }

        /// <summary>
        /// The property is named EventSelectionType while its enum type is
        /// He7LangzeitEventSectionType; the column string follows the property name, not the type
        /// name.
        /// </summary>
        public He7LangzeitEventSectionType? EventSelectionType
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetNullableRowValue<He7LangzeitEventSectionType>("EventSelectionType");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("EventSelectionType", value, () => EventSelectionType, null);
            }
        }

        public He7LangzeitManholeOverflowVolumeType? ManholeOverflowVolumeType
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetNullableRowValue<He7LangzeitManholeOverflowVolumeType>("ManholeOverflowVolumeType");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("ManholeOverflowVolumeType", value, () => ManholeOverflowVolumeType, null);
            }
        }

        /// <summary>
        /// The two Evidence properties use separate columns and separate enum types, so setting one
        /// leaves the other's column untouched.
        /// </summary>
        public He7LangzeitEvidenceIsybau2001? EvidenceIsybau2001
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetNullableRowValue<He7LangzeitEvidenceIsybau2001>("EvidenceIsybau2001");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("EvidenceIsybau2001", value, () => EvidenceIsybau2001, null);
            }
        }

        public He7LangzeitEvidenceIsybau2006? EvidenceIsybau2006
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetNullableRowValue<He7LangzeitEvidenceIsybau2006>("EvidenceIsybau2006");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("EvidenceIsybau2006", value, () => EvidenceIsybau2006, null);
            }
        }
        /// <summary>
        /// RainSeries, Zebev, Extran and Hystem are plain text columns; this class does not check
        /// their content, so any string, empty or null, is passed to SetRowValue as given.
        /// </summary>
        public string RainSeries
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetRowValue<string>("RainSeries");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("RainSeries", value, () => RainSeries, null);
            }
        }

        public string Zebev
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetRowValue<string>("Zebev");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("Zebev", value, () => Zebev, null);
            }
        }
        public string Extran
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetRowValue<string>("Extran");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("Extran", value, () => Extran, null);
            }
        }
        public string Hystem
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetRowValue<string>("Hystem");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("Hystem", value, () => Hystem, null);
            }
        }

        /// <summary>
        /// Held as int?, so only whole values fit; the class applies no unit or range check, and
        /// any int is passed on unchanged.
        /// </summary>
        public int? KostraRainDuration
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetNullableRowValue<int>("KostraRainDuration");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("KostraRainDuration", value, () => KostraRainDuration, null);
            }
        }

        /// <summary>
        /// MinimumRainAmount and MinimumRecurrenceInterval are both double? and read independently;
        /// nothing here relates one to the other or rejects negative values.
        /// </summary>
        public double? MinimumRainAmount
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetNullableRowValue<double>("MinimumRainAmount");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("MinimumRainAmount", value, () => MinimumRainAmount, null);
            }
        }

        public double? MinimumRecurrenceInterval
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetNullableRowValue<double>("MinimumRecurrenceInterval");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("MinimumRecurrenceInterval", value, () => MinimumRecurrenceInterval, null);
            }
        }
        public double? DryEquivalent
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetNullableRowValue<double>("DryEquivalent");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("DryEquivalent", value, () => DryEquivalent, null);
            }
        }

        public double? DryPeriod
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetNullableRowValue<double>("DryPeriod");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("DryPeriod", value, () => DryPeriod, null);
            }
        }

        /// <summary>
        /// short? limits the value to -32768..32767; a caller holding an int must cast, and an
        /// unchecked cast of 40000 would wrap to -25536 before reaching the row.
        /// </summary>
        public short? DryWeatherCount
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetNullableRowValue<short>("DryWeatherCount");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("DryWeatherCount", value, () => DryWeatherCount, null);
            }
        }

        public short? DryWeatherInterval
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetNullableRowValue<short>("DryWeatherInterval");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("DryWeatherInterval", value, () => DryWeatherInterval, null);
            }
        }

        /// <summary>
        /// Bool columns come back as bool?, so three states exist: true, false and null; a test
        /// such as DryWeatherNormSeries == true treats null the same as false.
        /// </summary>
        public bool? DryWeatherNormSeries
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetNullableRowValue<bool>("DryWeatherNormSeries");
            }
            [DebuggerStepThrough]
            set
            {
                // This setter, like the other bool setters, calls SetRowValue without the trailing
                // null argument that the remaining setters pass.
                SetRowValue("DryWeatherNormSeries", value, () => DryWeatherNormSeries);
            }
        }

        public bool? DryWeatherDrySeries
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetNullableRowValue<bool>("DryWeatherDrySeries");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("DryWeatherDrySeries", value, () => DryWeatherDrySeries);
            }
        }

        public double? OverflowFrequency
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetNullableRowValue<double>("OverflowFrequency");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("OverflowFrequency", value, () => OverflowFrequency, null);
            }
        }

        public double? AllowedManholeOverflowVolume
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetNullableRowValue<double>("AllowedManholeOverflowVolume");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("AllowedManholeOverflowVolume", value, () => AllowedManholeOverflowVolume, null);
            }
        }

        public int? IdleTime
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetNullableRowValue<int>("IdleTime");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("IdleTime", value, () => IdleTime, null);
            }
        }

        /// <summary>
        /// BatchFile, ResultFile, KostraDataSet and ModelDataFile are stored as plain strings; no
        /// path check or file access happens in this class.
        /// </summary>
        public string BatchFile
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetRowValue<string>("BatchFile");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("BatchFile", value, () => BatchFile, null);
            }
        }

        public string ResultFile
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetRowValue<string>("ResultFile");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("ResultFile", value, () => ResultFile, null);
            }
        }

        public string KostraDataSet
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetRowValue<string>("KostraDataSet");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("KostraDataSet", value, () => KostraDataSet, null);
            }
        }

        /// <summary>
        /// RainBegin and RainEnd are separate nullable columns; nothing in this class orders them,
        /// so an end before the begin is stored as given.
        /// </summary>
        public DateTime? RainBegin
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetNullableRowValue<DateTime>("RainBegin");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("RainBegin", value, () => RainBegin, null);
            }
        }
        public DateTime? RainEnd
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetNullableRowValue<DateTime>("RainEnd");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("RainEnd", value, () => RainEnd, null);
            }
        }
        public double? EffectiveRain
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetNullableRowValue<double>("EffectiveRain");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("EffectiveRain", value, () => EffectiveRain, null);
            }
        }
        /// <summary>
        /// The column name differs from the property name: YearRainSeries reads and writes the
        /// "YearsRainSeries" column, so renaming the property must not change the string.
        /// </summary>
        public double? YearRainSeries
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetNullableRowValue<double>("YearsRainSeries");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("YearsRainSeries", value, () => YearRainSeries, null);
            }
        }
        public EHe7LangzeitRelevantValue? RelevantValue
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetNullableRowValue<EHe7LangzeitRelevantValue>("RelevantValue");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("RelevantValue", value, () => RelevantValue, null);
            }
        }
        public EHe7LangzeitModelRainType? ModelRainType
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetNullableRowValue<EHe7LangzeitModelRainType>("ModelRainType");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("ModelRainType", value, () => ModelRainType, null);
            }
        }
        /// <summary>
        /// Another name mismatch: TypeThresholdIgnoreOverflow maps to the column
        /// "TypeIgnoreOverflowThreshold"; getter and setter must keep using the same string or
        /// reads and writes would hit different columns.
        /// </summary>
        public short? TypeThresholdIgnoreOverflow
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetNullableRowValue<short>("TypeIgnoreOverflowThreshold");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("TypeIgnoreOverflowThreshold", value, () => TypeThresholdIgnoreOverflow, null);
            }
        }
        /// <summary>
        /// Maps to the "IgnoreOverflowThreshold" column, again with the words in a different order
        /// from the property name.
        /// </summary>
        public double? ThresholdIgnoreOverflow
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetNullableRowValue<double>("IgnoreOverflowThreshold");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("IgnoreOverflowThreshold", value, () => ThresholdIgnoreOverflow, null);
            }
        }
        /// <summary>
        /// NumberOfBatchFiles is a stored count only; this class does not compare it with BatchFile
        /// or create any files.
        /// </summary>
        public int? NumberOfBatchFiles
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetNullableRowValue<int>("NumberOfBatchFiles");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("NumberOfBatchFiles", value, () => NumberOfBatchFiles, null);
            }
        }
        public string ModelDataFile
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetRowValue<string>("ModelDataFile");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("ModelDataFile", value, () => ModelDataFile, null);
            }
        }
        /// <summary>
        /// ScreenOutput is a bool? column like the dry-weather flags, and its setter likewise omits
        /// the trailing null argument.
        /// </summary>
        public bool? ScreenOutput
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetNullableRowValue<bool>("ScreenOutput");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("ScreenOutput", value, () => ScreenOutput);
            }
        }
        public string Remark
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetRowValue<string>("Remark");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("Remark", value, () => Remark, null);
            }
        }

        /// <summary>
        /// UseOwnTimePeriod is a stored flag only; this class does not link it to RainBegin or
        /// RainEnd, so reading those does not depend on the flag.
        /// </summary>
        public bool? UseOwnTimePeriod
        {
            [DebuggerStepThrough]
            get
            {
                return Row.GetNullableRowValue<bool>("UseOwnTimePeriod");
            }
            [DebuggerStepThrough]
            set
            {
                SetRowValue("UseOwnTimePeriod", value, () => UseOwnTimePeriod);
            }
        }
        #endregion
    }
}
