/*
 * Fills a measurement data object from one geodatabase row. Scalar columns are copied directly,
 * while the DATA column, when present, is unpacked from an ArcObjects memory blob into a time
 * series. Start, end and interval width use GetRowValueOrDefault, and TYPE is cast unchecked to
 * EZeitreihe. A null DATA cell leaves Datenreihe null rather than empty.
 */
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using System;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Represents the exporter class for pure measurement data.
    /// </summary>
    internal sealed class He7MeasurementDataExporter :
        He7IndependentElementExporter<MessdatenDO>
    {
        /// <inheritdoc />
        public He7MeasurementDataExporter(IFogProject project) : base(project)
        {
            ExportedElement = Structure[He7StructureConstants.MeasurementData.ELEMENT_NAME];
        }

        /// <inheritdoc />
        protected override void Assign(MessdatenDO entity, IRowBuffer row)
        {
            entity.Kommentar = ExportedElement.GetRowValue<string>(row, "Comments");
            entity.Regenbeginn =
                ExportedElement.GetRowValueOrDefault<DateTime>(row, He7StructureConstants.MeasurementData.START);
            entity.Regenende =
                ExportedElement.GetRowValueOrDefault<DateTime>(row, He7StructureConstants.MeasurementData.END);
            entity.Intervallbreite =
                ExportedElement.GetRowValueOrDefault<int>(row, He7StructureConstants.MeasurementData.INTERVAL_WIDTH);
            entity.Typ =
                (EZeitreihe)ExportedElement.GetRowValueOrDefault<short>(row, He7StructureConstants.MeasurementData.TYPE);
            entity.Element =
                ExportedElement.GetRowValue<string>(row, He7StructureConstants.MeasurementData.ELEMENT);
            // Comments and MeasurementDataControlElement are literal column names rather than
            // constants.
            entity.MessdatenSteuernElement =
                ExportedElement.GetRowValueOrDefault<bool>(row, "MeasurementDataControlElement");
            object measurementData =
                ExportedElement.GetRowValue(row, He7StructureConstants.MeasurementData.DATA);
            // A non-null value is cast to IMemoryBlobStreamVariant and its exported variant to
            // byte[]. Any other runtime type makes one of these casts throw InvalidCastException.
            if (measurementData != null)
            {
                ((IMemoryBlobStreamVariant)measurementData).ExportToVariant(out object valueArray);
                // ExportToVariant yields the raw bytes, which ZeitreiheDO converts into date/value
                // pairs whose values may be null.
                List<EvdaniaKeyValuePair<DateTime, double?>> dataSeries = ZeitreiheDO.ConvertByteArrayToDataSeries((byte[])valueArray);
                entity.Datenreihe = dataSeries;
            }
            else
            {
                entity.Datenreihe = null;
            }
        }
    }
}
