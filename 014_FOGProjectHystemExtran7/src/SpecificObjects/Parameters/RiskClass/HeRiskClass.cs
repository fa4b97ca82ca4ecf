/*
 * Exposes one risk-class record as typed properties over an underlying row. Each getter reads a
 * fixed column name from Row. Each setter hands that column name, the new value and a lambda
 * reading the same property to the base SetRowValue. The record's identity is its Name column, so
 * ID and AssignId both go through Name, and renaming a risk class changes its ID. Text columns
 * come back as string, while the two frequency columns and the type column come back as nullable
 * values.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;
using JetBrains.Annotations;
using System.Diagnostics;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.RiskClass
{
    internal sealed class HeRiskClass : He7Parameter, IHeRiskClass
    {
        /// <summary>
        /// Wraps an existing row; the second constructor instead takes a geodatabase row buffer
        /// together with an IFogElement.
        /// </summary>
        public HeRiskClass(IFogRow row)
            : base(row)
        {
        }

        public HeRiskClass(IRowBuffer esriRow, IFogElement element)
            : base(esriRow, element)
        {
        }

        /// <summary>
        /// No separate ID column is read: two risk classes with the same Name report the same ID.
        /// </summary>
        public override string ID => Name;

        /// <summary>
        /// Writes the new ID into the Name column through the Name setter, so the same SetRowValue
        /// path runs.
        /// </summary>
        public override void AssignId([NotNull] string newId) => Name = newId;

        #region Name

        /// <summary>
        /// The column names are the German string literals, not the English property names, so the
        /// literal must match the table column.
        /// </summary>
        public string Name
        {
            [DebuggerStepThrough]
            get => Row.GetRowValue<string>("Name");
            [DebuggerStepThrough]
            set => SetRowValue("Name", value, () => Name);
        }

        #endregion Name

        #region Kommentar

        public string Comment
        {
            [DebuggerStepThrough]
            get => Row.GetRowValue<string>("Kommentar");
            [DebuggerStepThrough]
            set => SetRowValue("Kommentar", value, () => Comment);
        }

        #endregion Kommentar

        #region Auswirkung

        public string Impact
        {
            [DebuggerStepThrough]
            get => Row.GetRowValue<string>("Auswirkung");
            [DebuggerStepThrough]
            set => SetRowValue("Auswirkung", value, () => Impact);
        }

        #endregion Auswirkung

        #region Ort

        public string Location
        {
            [DebuggerStepThrough]
            get => Row.GetRowValue<string>("Ort");
            [DebuggerStepThrough]
            set => SetRowValue("Ort", value, () => Location);
        }

        #endregion Ort

        #region Zulässige Überstauhäufigkeit

        /// <summary>
        /// Returned as double?, so callers must handle null; a null set value is passed on to
        /// SetRowValue unchanged.
        /// </summary>
        public double? AllowedOverflowFrequency
        {
            [DebuggerStepThrough]
            get => Row.GetNullableRowValue<double>("Zulaessige_Ueberstauhaeufigkeit");
            [DebuggerStepThrough]
            set => SetRowValue("Zulaessige_Ueberstauhaeufigkeit", value, () => AllowedOverflowFrequency);
        }

        #endregion Zulässige Überstauhäufigkeit

        #region Zulässige Überflutungshäufigkeit

        public double? AllowedFloodingFrequency
        {
            [DebuggerStepThrough]
            get => Row.GetNullableRowValue<double>("Zulaessige_Ueberflutungshaeufigkeit");
            [DebuggerStepThrough]
            set => SetRowValue("Zulaessige_Ueberflutungshaeufigkeit", value, () => AllowedFloodingFrequency);
        }

        #endregion Zulässige Überflutungshäufigkeit

        #region Typ

        /// <summary>
        /// Enum column read as a nullable ERisikoklasse under the column name "Typ".
        /// </summary>
        public ERisikoklasse? Type
        {
            [DebuggerStepThrough]
            get => Row.GetNullableRowValue<ERisikoklasse>("Typ");
            [DebuggerStepThrough]
            set => SetRowValue("Typ", value, () => Type);
        }

        #endregion Typ
    }
}
