/*
 * Copies each row of the geodatabase element "Kostra" into a native KostraDO, field by field, with
 * no child records, during the per-row calls of the base exporter.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Project.Objects.Row;
using Evdania.Extran.Data.DataObjects;
using FOG.Interfaces;
using System;
using Evdania.Extran.Data.Net;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Export the KostraData.
    /// </summary>
    internal sealed class He7KostraDataExporter :
            He7IndependentElementExporter<KostraDO>
    {
        #region Construction

        /// <summary>
        /// Initializes an instance of <see cref="He7KostraDataExporter"/>.
        /// </summary>
        /// <param name="project">The <see cref="IFogProject"/>.</param>
        public He7KostraDataExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure["Kostra"];
        }

        #endregion

        #region Implementation

        protected override void Assign(
            KostraDO entity,
            IRowBuffer row)
        {
            // Remark is read as a plain string, while Line and Column stay null when the row has
            // no value.
            entity.Kommentar = ExportedElement.GetRowValue<string>(row, "Remark");

            entity.Zeile = ExportedElement.GetNullableRowValue<int>(row, "Line");
            entity.Spalte = ExportedElement.GetNullableRowValue<int>(row, "Column");
            // Type and TimeOfYear fall back to their enum default when the row has no value, and
            // are then translated to the native enums.
            entity.Typ = He7NativeDomainsConverter.GetNativeHe7KostraType(ExportedElement.GetRowValueOrDefault<EHe7KostraType>(row, "Type"));
            entity.Jahresabschnitt = He7NativeDomainsConverter.GetNativeHe7PeriodOfYear(ExportedElement.GetRowValueOrDefault<He7PeroidOfYear>(row, "TimeOfYear"));
            // The twelve rainfall values, six with the prefix T1 and six with T100, are copied as
            // nullable doubles, so an empty cell stays null in the model instead of being replaced
            // by a default.
            entity.T1D12std = ExportedElement.GetNullableRowValue<double>(row, "T1D12std");
            entity.T1D15min = ExportedElement.GetNullableRowValue<double>(row, "T1D15min");
            entity.T1D24std = ExportedElement.GetNullableRowValue<double>(row, "T1D24std");
            entity.T1D48std = ExportedElement.GetNullableRowValue<double>(row, "T1D48std");
            entity.T1D60min = ExportedElement.GetNullableRowValue<double>(row, "T1D60min");
            entity.T1D72std = ExportedElement.GetNullableRowValue<double>(row, "T1D72std");
            entity.T100D12std = ExportedElement.GetNullableRowValue<double>(row, "T100D12std");
            entity.T100D15min = ExportedElement.GetNullableRowValue<double>(row, "T100D15min");
            entity.T100D24std = ExportedElement.GetNullableRowValue<double>(row, "T100D24std");
            entity.T100D48std = ExportedElement.GetNullableRowValue<double>(row, "T100D48std");
            entity.T100D60min = ExportedElement.GetNullableRowValue<double>(row, "T100D60min");
            entity.T100D72std = ExportedElement.GetNullableRowValue<double>(row, "T100D72std");
        }

        #endregion Implementation
    }
}
