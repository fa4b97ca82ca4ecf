/*
 * Imports real (non-fictitious) manholes by extending AllazoManholeImporter with three more
 * columns: cover height and the two cover-centre coordinates. The Deckelhöhe column fills the
 * inherited m_iDeckelUndGelaendehoehe position. The three values are written into the metadata and
 * declared as double fields of the "v_schacht" feature class.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;

namespace FOG.Project.HystemExtran7.ExportImport.MapInfoAllazo
{
    internal class AllazoRealManholeImporter : AllazoManholeImporter
    {
        private class VManholeConstants : ManholeConstants
        {
            public const string Deckelhoehe = "Deckelhöhe";
            public const string RechtswertDeckelmittelpunkt = "Rechtswert_Deckelmittelpunkt";
            public const string HochwertDeckelmittelpunkt = "Hochwert_Deckelmittelpunkt";
        }

        // ReSharper disable InconsistentNaming
        private int m_iRechtswertDeckelmittelpunkt;
        private int m_iHochwertDeckelmittelpunkt;
        // ReSharper restore InconsistentNaming

        private readonly string[] m_columnNames = { VManholeConstants.Deckelhoehe, VManholeConstants.RechtswertDeckelmittelpunkt, VManholeConstants.HochwertDeckelmittelpunkt };

        public AllazoRealManholeImporter(string filename, string tabFile) : base(filename, tabFile)
        {
            ColumnNames.UnionWith(m_columnNames);
        }

        /// <summary>
        /// Marks the manholes read by this importer as real, not fictitious.
        /// </summary>
        protected override bool IsFiktiv => false;

        protected override void InitializeIndices(IDictionary<string, int> indices)
        {
            base.InitializeIndices(indices);
            // The cover height column is mapped to the inherited index m_iDeckelUndGelaendehoehe,
            // which the base class reads. It overwrites any value base.InitializeIndices set
            // there.
            m_iDeckelUndGelaendehoehe = indices[VManholeConstants.Deckelhoehe];
            m_iRechtswertDeckelmittelpunkt = indices[VManholeConstants.RechtswertDeckelmittelpunkt];
            m_iHochwertDeckelmittelpunkt = indices[VManholeConstants.HochwertDeckelmittelpunkt];
        }

        protected override void CompleteMetadata(MapInfoDBaseIVReader dataReader, MetaDataLine metaData, string identifierForErrorMessage)
        {
            base.CompleteMetadata(dataReader, metaData, identifierForErrorMessage);
            // The casts need double columns. A DBNull value in any of the three would throw
            // InvalidCastException.
            metaData[VManholeConstants.RechtswertDeckelmittelpunkt] = (double)dataReader[m_iRechtswertDeckelmittelpunkt];
            metaData[VManholeConstants.HochwertDeckelmittelpunkt] = (double)dataReader[m_iHochwertDeckelmittelpunkt];
            metaData[VManholeConstants.Deckelhoehe] = (double)dataReader[m_iDeckelUndGelaendehoehe];
        }

        protected override string MetaDataFeatureClassName => "v_schacht";

        /// <summary>
        /// Adds three double fields of width 8, named the same as the metadata keys set in
        /// CompleteMetadata.
        /// </summary>
        protected override HashSet<IField> CreateMetaDataFields()
        {
            var metaDataFields = base.CreateMetaDataFields();
            var deckelhoeheField = GdbUtils.CreateField(VManholeConstants.Deckelhoehe, VManholeConstants.Deckelhoehe, esriFieldType.esriFieldTypeDouble, 8, null, true);
            var rechtswertField = GdbUtils.CreateField(VManholeConstants.RechtswertDeckelmittelpunkt, VManholeConstants.RechtswertDeckelmittelpunkt, esriFieldType.esriFieldTypeDouble, 8, null, true);
            var hochwertField = GdbUtils.CreateField(VManholeConstants.HochwertDeckelmittelpunkt, VManholeConstants.HochwertDeckelmittelpunkt, esriFieldType.esriFieldTypeDouble, 8, null, true);
            metaDataFields.Add(deckelhoeheField);
            metaDataFields.Add(rechtswertField);
            metaDataFields.Add(hochwertField);
            return metaDataFields;
        }
    }
}
