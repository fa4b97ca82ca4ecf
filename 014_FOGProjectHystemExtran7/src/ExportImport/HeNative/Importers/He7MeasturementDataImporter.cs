/*
 * Writes one measurement data object into a row of the "MeasurementData" table. Assign copies the
 * descriptive values, the timing values and the element references, and casts the type to short.
 * When a data series is present, it serialises the series to bytes and stores them in the Data
 * column through an ArcObjects memory blob stream.
 */
using System;
using System.Windows.Forms;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;

using Evdania.Extran.Data.DataObjects;
using FOG.Common.ArcGisSystem;
using FOG.Common;
using Evdania.Extran.Data.ExtranIO;
using ESRI.ArcGIS.ConversionTools;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geoprocessing;
using log4net;
using Evdania.Extran.Data.Net;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    /// <summary>
    /// Import time series into HD7 
    /// </summary>
    internal class He7MeasturementDataImporter
        :
        He7SingleElementCenteredSectionImporter<MessdatenDO>
    {
        /// <summary>
        /// Resolves the "MeasurementData" table as the element whose rows Assign fills.
        /// </summary>
        public He7MeasturementDataImporter(IFogStructure structure)
        : base (structure)
        {
            ElementToImportInto = Structure["MeasurementData"];
        }

        #region Overrides of He7SingleElementCenteredSectionImporter<MessdatenDO>

        protected override void Assign
            (
                MessdatenDO entity,
                IRowBuffer  row
            )
        {
            ElementToImportInto.SetRowValue
                (
                    row,
                    "Name",
                    entity.Name
                );
            ElementToImportInto.SetRowValue
                (
                    row,
                    "Comments",
                    entity.Kommentar
                );
            // Start, End and IntervalWidth take Regenbeginn, Regenende and Intervallbreite
            // unchanged.
            ElementToImportInto.SetRowValue
                (
                    row,
                    "Start",
                    entity.Regenbeginn
                );
            ElementToImportInto.SetRowValue
                (
                    row,
                    "End",
                    entity.Regenende
                );
            ElementToImportInto.SetRowValue
                (
                    row,
                    "IntervalWidth",
                    entity.Intervallbreite
                );
            ElementToImportInto.SetRowValue
                (
                    row,
                    "Type",
                    (short)entity.Typ
                );

            ElementToImportInto.SetRowValue
                (
                    row,
                    "Element",
                    entity.Element
                );

            ElementToImportInto.SetRowValue
                (
                    row,
                    "MeasurementDataControlElement",
                    entity.MessdatenSteuernElement
                );

            // When there is no data series, the Data column is not written at all, and it keeps
            // whatever the row buffer already holds.
            if (entity.Datenreihe!=null)
            {
                byte[] bytes = MessdatenDO.ConvertDataSeriesToByteArray(entity.Datenreihe);
                // The bytes are written into an in-memory blob stream from the first array element
                // onward and then committed. The stream object, not the byte array, is what gets
                // assigned to the field.
                ESRI.ArcGIS.esriSystem.IMemoryBlobStream stream = new MemoryBlobStreamClass();
                uint writtenbytes;

                stream.RemoteWrite(ref bytes[0], (uint)bytes.Length, out writtenbytes);
                stream.Commit(0);

                // The Data column is addressed by its ESRI field index and written through
                // GdbUtils, instead of the by-name SetRowValue used above.
                int dataFieldId = ElementToImportInto.Fields.FindESRIIndex("Data");

                GdbUtils.SetRowValue(row, dataFieldId, stream);
            }
        }

        #endregion
    }
}
