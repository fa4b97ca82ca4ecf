/*
 * Gathers node and pipe metadata in memory, keyed by name, and writes it to two new tables in a
 * file geodatabase under the project path. Callers first add entries with AddNodeMetadata and
 * AddPipeMetadata, then call CreateMetaData once. That call creates the workspace and both tables,
 * each with its own columns plus a shared set of base columns. It then inserts one row per
 * collected entry and returns both tables. Entries added after CreateMetaData are not written
 * unless it is called again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ExportImport.MapInfoAllazo
{
    /// <summary>
    /// Values shared by nodes and pipes, written to the five base columns that GetBaseFields
    /// defines in both tables.
    /// </summary>
    abstract class BaseMetaData
    {
        public int? GisId { get; set; }
        public string Eigentuemer { get; set; }
        public DateTime? Aenderungsdatum { get; set; }
        public string Quelle { get; set; }
        public string Baujahr { get; set; }
    }

    class PipeMetaData : BaseMetaData
    {
        public string Material { get; set; }
        public double? Radius { get; set; }
    }

    class NodeMetaData : BaseMetaData
    {
        public string AlteNummer { get; set; }
        public string Typnummer { get; set; }
        public string Typbezeichnung { get; set; }
        public double? RechtswertDeckelmitte { get; set; }
        public double? HochwertDeckelmitte { get; set; }
        public string BauwerkName { get; set; }
        public string Hausnummer { get; set; }
    }

    /// <summary>
    /// Column names for both tables are the constants below; the writers look up field indexes with
    /// these same strings, so renaming a constant changes both the column name and the lookup.
    /// </summary>
    class AllazoMetadataWriter
    {
        public const string MetaDataGeodatabaseName = "AllazoMetadata.gdb";

        public const string MetaDataNodeTableName = "SchachtMetadata";
        public const string MetaDataPipeTableName = "HaltungMetadata";

        public const string NodeName = "Name";
        public const string NodeAlteNummer = "Alte_Nummer";
        public const string NodeTypnummer = "Typnummer";
        public const string NodeTypbezeichnung = "Typbezeichnung";
        public const string NodeRechtswertDeckelmitte = "Rechtswert_Deckelmitte";
        public const string NodeHochwertDeckelmitte = "Hochwert_Deckelmitte";
        public const string NodeBauwerkname = "Bauwerkname";
        public const string NodeHausnummer = "Hausnummer";

        public const string PipeName = "Name";
        public const string PipeMaterial = "Material";
        public const string PipeRadius = "Radius";

        public const string BaseGisId = "GIS_ID";
        public const string BaseAenderungsdatum = "Aenderungsdatum";
        public const string BaseEigentuemer = "Eigentuemer";
        public const string BaseQuelle = "Quelle";
        public const string BaseBaujahr = "Baujahr";

        /// <summary>
        /// Keyed by node or pipe name; each key maps to one metadata object and becomes that row's
        /// Name value.
        /// </summary>
        readonly IFogStructure m_structure;
        readonly IDictionary<string, NodeMetaData> m_nodeMetaData;
        readonly IDictionary<string, PipeMetaData> m_pipeMetaData;

        public AllazoMetadataWriter( IFogStructure structure )
        {
            m_nodeMetaData = new Dictionary<string, NodeMetaData>();
            m_pipeMetaData = new Dictionary<string, PipeMetaData>();

            m_structure = structure;
        }

        /// <summary>
        /// Null or empty names are ignored, and for a duplicate name the first metadata object is
        /// kept and later ones are dropped. A null metadata object is accepted here, but writing it
        /// later throws a NullReferenceException when its properties are read.
        /// </summary>
        public void AddNodeMetadata( string nodeName, NodeMetaData nodeMetaData )
        {
            if ( !string.IsNullOrEmpty( nodeName ) && !m_nodeMetaData.ContainsKey( nodeName ) )
                m_nodeMetaData.Add( nodeName, nodeMetaData );
        }

        public void AddPipeMetadata( string pipeName, PipeMetaData pipeMetaData )
        {
            if ( !string.IsNullOrEmpty( pipeName ) && !m_pipeMetaData.ContainsKey( pipeName ) )
                m_pipeMetaData.Add( pipeName, pipeMetaData );
        }

        /// <summary>
        /// The geodatabase path is ProjectPath combined with AllazoMetadata.gdb. Both tables are
        /// created before any row is written, and the tables are returned through the out
        /// parameters after their rows are inserted.
        /// </summary>
        public void CreateMetaData( out ITable nodeTable, out ITable pipeTable )
        {
            IWorkspace workspace = GdbUtils.CreateWorkspace( Path.Combine( m_structure.Project.ProjectPath, MetaDataGeodatabaseName ), WorkspaceType.FileGeodatabase );

            // Node columns: strings with the given widths, such as 8 characters for Name and 60
            // for Typbezeichnung, and doubles for the two cover coordinates. The last CreateField
            // argument is true for every column.
            var nodeFields = new HashSet<IField>
            {
                GdbUtils.CreateField(NodeName, NodeName, esriFieldType.esriFieldTypeString, 8, null, true),
                GdbUtils.CreateField(NodeAlteNummer, "Alte Nummer", esriFieldType.esriFieldTypeString, 8, null, true),
                GdbUtils.CreateField(NodeTypnummer, NodeTypnummer, esriFieldType.esriFieldTypeString, 5, null, true),
                GdbUtils.CreateField(NodeTypbezeichnung, NodeTypbezeichnung, esriFieldType.esriFieldTypeString, 60, null, true),
                GdbUtils.CreateField(NodeHochwertDeckelmitte, "Hochwert Deckelmittelpunkt", esriFieldType.esriFieldTypeDouble, 8, null, true),
                GdbUtils.CreateField(NodeRechtswertDeckelmitte, "Rechtswert Deckelmittelpunkt", esriFieldType.esriFieldTypeDouble, 8, null, true),
                GdbUtils.CreateField(NodeBauwerkname, NodeBauwerkname, esriFieldType.esriFieldTypeString, 25, null, true),
                GdbUtils.CreateField(NodeHausnummer, NodeHausnummer, esriFieldType.esriFieldTypeString, 10, null, true)
            };

            // The same base field set, and so the same IField objects, is merged into both the
            // node and the pipe column sets.
            HashSet<IField> baseFileds = GetBaseFields();
            nodeFields.UnionWith( baseFileds );
            nodeTable = GdbUtils.CreateTable( workspace, MetaDataNodeTableName, nodeFields );

            var pipeFields = new HashSet<IField>
            {
                GdbUtils.CreateField(NodeName, NodeName, esriFieldType.esriFieldTypeString, 12, null, true),
                GdbUtils.CreateField(PipeMaterial, PipeMaterial, esriFieldType.esriFieldTypeString, 32, null, true),
                GdbUtils.CreateField(PipeRadius, PipeRadius, esriFieldType.esriFieldTypeDouble, 8, null, true)
            };

            pipeFields.UnionWith( baseFileds );
            pipeTable = GdbUtils.CreateTable( workspace, MetaDataPipeTableName, pipeFields );

            WriteNodeData( nodeTable );
            WritePipeTable( pipeTable );
        }

        /// <summary>
        /// Five base columns: GIS_ID as an integer, Aenderungsdatum as a date, and Eigentuemer,
        /// Quelle and Baujahr as strings with widths 40, 8 and 4.
        /// </summary>
        HashSet<IField> GetBaseFields()
        {
            return new HashSet<IField>
            {
                GdbUtils.CreateField(BaseGisId, BaseGisId, esriFieldType.esriFieldTypeInteger, 8, null, true),
                GdbUtils.CreateField(BaseAenderungsdatum, "Änderungsdatum", esriFieldType.esriFieldTypeDate, 8, null, true),
                GdbUtils.CreateField(BaseEigentuemer, "Eigentümer", esriFieldType.esriFieldTypeString, 40, null, true),
                GdbUtils.CreateField(BaseQuelle, BaseQuelle, esriFieldType.esriFieldTypeString, 8, null, true),
                GdbUtils.CreateField(BaseBaujahr, BaseBaujahr, esriFieldType.esriFieldTypeString, 4, null, true)
            };
        }

        /// <summary>
        /// Resolves each column index once by name, then reuses a single row buffer for every
        /// insert. Every column is set on each pass, so no value carries over from the previous
        /// entry; nullable properties are passed to SetRowValue as they are.
        /// </summary>
        void WriteNodeData( ITable table )
        {
            int nameIndex = table.FindField( NodeName );
            int alteNummerIndex = table.FindField( NodeAlteNummer );
            int typnummerIndex = table.FindField( NodeTypnummer );
            int typbezeichnungIndex = table.FindField( NodeTypbezeichnung );
            int rechtswertDeckelmitteIndex = table.FindField( NodeRechtswertDeckelmitte );
            int hochwertDeckelmitteIndex = table.FindField( NodeHochwertDeckelmitte );
            int bauwerkNameIndex = table.FindField( NodeBauwerkname );
            int hausnummerIndex = table.FindField( NodeHausnummer );
            int gisIdIndex = table.FindField( BaseGisId );
            int aenderungsdatumIndex = table.FindField( BaseAenderungsdatum );
            int baujahrIndex = table.FindField( BaseBaujahr );
            int quelleIndex = table.FindField( BaseQuelle );
            int eigentuemerIndex = table.FindField( BaseEigentuemer );

            IRowBuffer row = GdbUtils.CreateRowBuffer( table );
            using ( FOGCursor cursor = FOGCursor.MakeInsertCursor( table, true ) )
            {
                foreach ( KeyValuePair<string,NodeMetaData> kvp in m_nodeMetaData )
                {
                    row.SetRowValue( nameIndex, kvp.Key );
                    row.SetRowValue( nameIndex, kvp.Key );
                    row.SetRowValue( alteNummerIndex, kvp.Value.AlteNummer );
                    row.SetRowValue( typnummerIndex, kvp.Value.Typnummer );
                    row.SetRowValue( typbezeichnungIndex, kvp.Value.Typbezeichnung );
                    row.SetRowValue( rechtswertDeckelmitteIndex, kvp.Value.RechtswertDeckelmitte );
                    row.SetRowValue( hochwertDeckelmitteIndex, kvp.Value.HochwertDeckelmitte );
                    row.SetRowValue( bauwerkNameIndex, kvp.Value.BauwerkName );
                    row.SetRowValue( hausnummerIndex, kvp.Value.Hausnummer );
                    row.SetRowValue( gisIdIndex, kvp.Value.GisId );
                    row.SetRowValue( aenderungsdatumIndex, kvp.Value.Aenderungsdatum );
                    row.SetRowValue( baujahrIndex, kvp.Value.Baujahr );
                    row.SetRowValue( quelleIndex, kvp.Value.Quelle );
                    row.SetRowValue( eigentuemerIndex, kvp.Value.Eigentuemer );

                    cursor.InsertRow( row );
                }
            }
        }

        /// <summary>
        /// Same pattern as WriteNodeData for the pipe columns and the base columns, with the name
        /// looked up under NodeName, which is the column that CreateMetaData created.
        /// </summary>
        void WritePipeTable( ITable table )
        {
            int nameIndex = table.FindField( NodeName );
            int materialIndex = table.FindField( PipeMaterial );
            int radiusIndex = table.FindField( PipeRadius );
            int gisIdIndex = table.FindField( BaseGisId );
            int aenderungsdatumIndex = table.FindField( BaseAenderungsdatum );
            int baujahrIndex = table.FindField( BaseBaujahr );
            int quelleIndex = table.FindField( BaseQuelle );
            int eigentuemerIndex = table.FindField( BaseEigentuemer );

            IRowBuffer row = GdbUtils.CreateRowBuffer( table );
            using ( FOGCursor cursor = FOGCursor.MakeInsertCursor( table, true ) )
            {
                foreach ( KeyValuePair<string,PipeMetaData> kvp in m_pipeMetaData )
                {
                    row.SetRowValue( nameIndex, kvp.Key );
                    row.SetRowValue( materialIndex, kvp.Value.Material );
                    row.SetRowValue( radiusIndex, kvp.Value.Radius );
                    row.SetRowValue( gisIdIndex, kvp.Value.GisId );
                    row.SetRowValue( aenderungsdatumIndex, kvp.Value.Aenderungsdatum );
                    row.SetRowValue( baujahrIndex, kvp.Value.Baujahr );
                    row.SetRowValue( quelleIndex, kvp.Value.Quelle );
                    row.SetRowValue( eigentuemerIndex, kvp.Value.Eigentuemer );

                    cursor.InsertRow( row );
                }
            }
        }
    }
}
