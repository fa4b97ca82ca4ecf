/*
 * Turns each row of a MapInfo table, read through a dBase IV reader, into a manhole or an outlet
 * node in the system model, with matching metadata and group entries. The constructor adds this
 * importer's column names to the base set. InitializeIndices stores the position of each column,
 * and ReadRow uses those positions. ReadRow calls CompleteMetadata first, builds the entity, logs
 * missing or duplicate names through the shared UniqueNameLogger, then fills the metadata line and
 * assigns groups. CreateMetaDataFields adds the schema fields for the extra metadata columns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.MapInfoAllazo
{
    internal class AllazoSonderbauwerkImporter : MapInfoAllazoImporter
    {
        #region Fields

        /// <summary>
        /// Column positions in the reader's row, set by InitializeIndices; all are zero before that
        /// runs.
        /// </summary>
        private int m_iSohlhoehe;
        private int m_iMaxHoehe;
        private int m_iBauwerknummer;
        private int m_iAlteBauwerknummer;
        private int m_iTypnummer;
        private int m_iTypbezeichnung;
        private int m_iBauwerkname;
        private int m_iHausnummer;
        private int m_iRechtswert;
        private int m_iHochwert;

        /// <summary>
        /// Column names needed on top of the base class columns; the constructor merges them into
        /// ColumnNames.
        /// </summary>
        private readonly string[] m_bezeichnungenSonderbauwerke =
        {
            SonderbauwerkConstants.BauwerkNummer,
            SonderbauwerkConstants.AlteBauwerkNummner,
            SonderbauwerkConstants.Bauwerkname,
            SonderbauwerkConstants.Typnummer,
            SonderbauwerkConstants.Typbezeichnung,
            SonderbauwerkConstants.MaxHoehe,
            SonderbauwerkConstants.Sohlhoehe,
            SonderbauwerkConstants.Hausnummer,
            SonderbauwerkConstants.Rechtswert,
            SonderbauwerkConstants.Hochwert
        };

        #endregion

        #region Constructors

        public AllazoSonderbauwerkImporter(string filename, string tabFile)
            : base(filename, tabFile)
        {
            // UnionWith skips names already in the set, so a name shared with the base columns is
            // not added twice.
            ColumnNames.UnionWith(m_bezeichnungenSonderbauwerke);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each special structure is stored as a single point feature.
        /// </summary>
        protected override esriGeometryType EsriGeometryType => esriGeometryType.esriGeometryPoint;

        protected override string MetaDataFeatureClassName => "sonderbauwerk";

        #endregion

        #region BaseClass Overrides

        /// <summary>
        /// The base call comes first so the shared indices read in ReadRow (GIS id, street, status,
        /// drainage system) are set as well; the dictionary indexer throws KeyNotFoundException if
        /// one of these columns is missing.
        /// </summary>
        protected override void InitializeIndices(IDictionary<string, int> indices)
        {
            base.InitializeIndices(indices);

            m_iSohlhoehe = indices[SonderbauwerkConstants.Sohlhoehe];
            m_iMaxHoehe = indices[SonderbauwerkConstants.MaxHoehe];
            m_iBauwerknummer = indices[SonderbauwerkConstants.BauwerkNummer];
            m_iAlteBauwerknummer = indices[SonderbauwerkConstants.AlteBauwerkNummner];
            m_iTypnummer = indices[SonderbauwerkConstants.Typnummer];
            m_iTypbezeichnung = indices[SonderbauwerkConstants.Typbezeichnung];
            m_iBauwerkname = indices[SonderbauwerkConstants.Bauwerkname];
            m_iHausnummer = indices[SonderbauwerkConstants.Hausnummer];
            m_iRechtswert = indices[SonderbauwerkConstants.Rechtswert];
            m_iHochwert = indices[SonderbauwerkConstants.Hochwert];
        }

        protected override void ReadRow(MapInfoDBaseIVReader dataReader)
        {
            var gisId = (int)dataReader[m_iGisId];
            var bauwerkNummer = (string)dataReader[m_iBauwerknummer];
            var metaData = new MetaDataLine(bauwerkNummer);
            // This call has to come before the type number is read below, because CompleteMetadata
            // copies Typnummer from the row into metaData.
            CompleteMetadata(dataReader, metaData, "Schacht " + bauwerkNummer + " (Sonderbauwerk)");

            var typnummer = (string)metaData[SonderbauwerkConstants.Typnummer];
            // Any type number not in OutletTypeNumbers makes the row a manhole; only listed
            // numbers make it an outlet.
            bool isManhole = !OutletTypeNumbers.Contains(typnummer);

            // The cast to KnotenDO gives both branches of the conditional one common type.
            KnotenDO sonderbauwerk = isManhole ? (KnotenDO)m_system.CreateEntity<SchachtDO>()
                                               : m_system.CreateEntity<AuslassDO>();
            sonderbauwerk.Name = bauwerkNummer;

            string strassenschluessel = Convert.ToString(dataReader[m_iStrassenschluessel]);
            var strassenName = (string)dataReader[m_iStrasse];
            // A street is registered only when it has a name, but the entity's Strasse is set
            // either way, so it may end up null or empty.
            if (!string.IsNullOrEmpty(strassenName))
            {
                AddStreetIfNotExists(strassenName, strassenschluessel);
            }

            sonderbauwerk.Strasse = strassenName;

            // An unnamed node is logged and never registered with the name logger; a duplicate
            // name is logged, but the row is still imported.
            if (string.IsNullOrEmpty(sonderbauwerk.Name))
            {
                Logger.Add($@"Schacht mit GIS_ID ""{gisId}"" in Tabelle {m_tabFileName} hat keinen Namen.");
            }
            else if (!m_uniqueNameLogger.AddManhole(sonderbauwerk.Name))
            {
                Logger.Add(
                    $@"Schacht mit GIS_ID ""{gisId}""  in Tabelle {m_tabFileName} hat keinen eindeutigen Namen. Name {sonderbauwerk.Name} ist bereits in Verwendung.");
            }

            // Rechtswert is stored as the X coordinate and Hochwert as the Y coordinate.
            sonderbauwerk.XKoordinate = (double)dataReader[m_iRechtswert];
            sonderbauwerk.YKoordinate = (double)dataReader[m_iHochwert];

            string entwaesserung = (string)dataReader[m_iEntwaesserungssystem];
            // Only manholes get Kanalart; for outlets the drainage string goes only to the
            // metadata and the system group.
            if (isManhole)
            {
                ((SchachtDO)sonderbauwerk).Kanalart = AllazoEnumerationConverter.GetEntwaesserungssystemFromMapInfoString(entwaesserung);
            }

            sonderbauwerk.Sohlhoehe = (double)dataReader[m_iSohlhoehe];

            var planungsstatus = (string)dataReader[m_iStatus];
            sonderbauwerk.Planungsstatus = AllazoEnumerationConverter.GetPlanungsstatusFromMapInfoString(planungsstatus);
            double maxhoehe = (double)dataReader[m_iMaxHoehe];
            // The maximum height is used as the ground level and, for manholes, also as the cover
            // height.
            sonderbauwerk.Gelaendehoehe = maxhoehe;
            if (isManhole)
            {
                ((SchachtDO)sonderbauwerk).Deckelhoehe = maxhoehe;
                ((SchachtDO)sonderbauwerk).DruckdichterDeckel = PressureTightNumbers.Contains(typnummer);
            }

            var commentBuilder = new StringBuilder();
            // Each line of the comment reads a value that CompleteMetadata placed in metaData.
            commentBuilder.AppendLine("Baujahr " + StringForComment((string)metaData["Baujahr"]));
            commentBuilder.AppendLine("Änderungsdatum " + DateForComment((DateTime?)metaData["Änderungsdatum"]));
            commentBuilder.AppendLine("GIS_ID " + NullableIntForComment((int)metaData["GIS_ID"]));
            commentBuilder.AppendLine("Alte_Bauwerk_Nr. " + StringForComment((string)metaData[SonderbauwerkConstants.AlteBauwerkNummner]));
            commentBuilder.AppendLine("Schachttyp Sonderbauwerk");
            sonderbauwerk.Kommentar = commentBuilder.ToString();

            // The point is built from the coordinates set above, so .Value does not meet an unset
            // coordinate here.
            metaData.Geometry = GeometryUtils.CreatePoint(sonderbauwerk.XKoordinate.Value, sonderbauwerk.YKoordinate.Value);
            // Writes back the values read or set in this method, so the metadata line matches the
            // entity.
            metaData["Straße"] = strassenName;
            metaData["Straßenschlüssel"] = strassenschluessel;
            metaData["Status"] = planungsstatus;
            metaData["Entwässerungssystem"] = entwaesserung;
            metaData[SonderbauwerkConstants.Sohlhoehe] = sonderbauwerk.Sohlhoehe;
            metaData[SonderbauwerkConstants.MaxHoehe] = sonderbauwerk.Gelaendehoehe;
            metaData[SonderbauwerkConstants.Rechtswert] = sonderbauwerk.XKoordinate;
            metaData[SonderbauwerkConstants.Hochwert] = sonderbauwerk.YKoordinate;
            metaData[SonderbauwerkConstants.BauwerkNummer] = sonderbauwerk.Name;

            AddEntityToStatusGroup(sonderbauwerk, planungsstatus);
            AddEntiyToSystemGroup(sonderbauwerk, entwaesserung);
            AddEntiyToOwnerGroup(sonderbauwerk, (string)metaData["Eigentümer"]);
            AddEntityToGroupStructure(sonderbauwerk, "Schachttyp", "Sonderbauwerk", null);

            // The placeholder is used only for the group name, and metaData keeps the original
            // value; type "12" gives group "SBW_12", and an empty type gives "SBW_ohne_Typangabe".
            if (string.IsNullOrEmpty(typnummer))
            {
                typnummer = "ohne_Typangabe";
            }

            // The type label from the row is passed as the fourth argument of the group entry.
            AddEntityToGroupStructure(sonderbauwerk, "Typ Sonderbauwerk", "SBW_" + typnummer,
                                      (string)metaData[SonderbauwerkConstants.Typbezeichnung]);
        }

        /// <summary>
        /// Adds the five text columns specific to special structures; heights and coordinates are
        /// written by ReadRow after the entity is built.
        /// </summary>
        protected override void CompleteMetadata(MapInfoDBaseIVReader dataReader, MetaDataLine metaData, string identifierForErrorMessage)
        {
            base.CompleteMetadata(dataReader, metaData, identifierForErrorMessage);
            metaData[SonderbauwerkConstants.AlteBauwerkNummner] = (string)dataReader[m_iAlteBauwerknummer];
            metaData[SonderbauwerkConstants.Typnummer] = (string)dataReader[m_iTypnummer];
            metaData[SonderbauwerkConstants.Typbezeichnung] = (string)dataReader[m_iTypbezeichnung];
            metaData[SonderbauwerkConstants.Bauwerkname] = (string)dataReader[m_iBauwerkname];
            metaData[SonderbauwerkConstants.Hausnummer] = (string)dataReader[m_iHausnummer];
        }

        /// <summary>
        /// Adds ten fields to the base schema: string fields sized to their column width and double
        /// fields for heights and coordinates.
        /// </summary>
        protected override HashSet<IField> CreateMetaDataFields()
        {
            var allFields = base.CreateMetaDataFields();

            var materialfields = new HashSet<IField>
            {
                GdbUtils.CreateField(SonderbauwerkConstants.Bauwerkname, SonderbauwerkConstants.Bauwerkname,
                    esriFieldType.esriFieldTypeString, 25, null, true),
                GdbUtils.CreateField(SonderbauwerkConstants.Hausnummer, SonderbauwerkConstants.Hausnummer,
                    esriFieldType.esriFieldTypeString, 10, null, true),
                GdbUtils.CreateField(SonderbauwerkConstants.BauwerkNummer, SonderbauwerkConstants.BauwerkNummer,
                    esriFieldType.esriFieldTypeString, 8, null, true),
                GdbUtils.CreateField(SonderbauwerkConstants.AlteBauwerkNummner, SonderbauwerkConstants.AlteBauwerkNummner,
                    esriFieldType.esriFieldTypeString, 8, null, true),
                GdbUtils.CreateField(SonderbauwerkConstants.Typnummer, SonderbauwerkConstants.Typnummer,
                    esriFieldType.esriFieldTypeString, 5, null, true),
                GdbUtils.CreateField(SonderbauwerkConstants.Typbezeichnung, SonderbauwerkConstants.Typbezeichnung,
                    esriFieldType.esriFieldTypeString, 60, null, true),
                GdbUtils.CreateField(SonderbauwerkConstants.Sohlhoehe, SonderbauwerkConstants.Sohlhoehe,
                    esriFieldType.esriFieldTypeDouble, 8, null, true),
                GdbUtils.CreateField(SonderbauwerkConstants.MaxHoehe, SonderbauwerkConstants.MaxHoehe,
                    esriFieldType.esriFieldTypeDouble, 8, null, true),
                GdbUtils.CreateField(SonderbauwerkConstants.Rechtswert, SonderbauwerkConstants.Rechtswert,
                    esriFieldType.esriFieldTypeDouble, 8, null, true),
                GdbUtils.CreateField(SonderbauwerkConstants.Hochwert, SonderbauwerkConstants.Hochwert,
                    esriFieldType.esriFieldTypeDouble, 8, null, true)
            };

            // Fields are merged into the base set and not replaced.
            allFields.UnionWith(materialfields);

            return allFields;
        }

        #endregion

        #region Constants

        /// <summary>
        /// Column names of the MapInfo table, also used as the metadata field names.
        /// </summary>
        private class SonderbauwerkConstants : BaseConstants
        {
            #region Constants

            public const string BauwerkNummer = "Bauwerk_Nr";
            public const string AlteBauwerkNummner = "Alte_Bauwerk_Nr";
            public const string Bauwerkname = "Bauwerkname";
            public const string Typnummer = "Typnummer";
            public const string Typbezeichnung = "Typbezeichnung";
            public const string MaxHoehe = "Max_Höhe";
            public const string Sohlhoehe = "Sohlhöhe";
            public const string Hausnummer = "Hausnummer";
            public const string Rechtswert = "R_Wert";
            public const string Hochwert = "H_Wert";

            #endregion
        }

        #endregion
    }

    /// <summary>
    /// Tracks names already seen, with separate sets for manholes and pipes, so a manhole and a
    /// pipe with the same name are not reported as a conflict.
    /// </summary>
    internal class UniqueNameLogger
    {
        #region Fields

        private readonly HashSet<string> m_manholes;
        private readonly HashSet<string> m_pipes;

        #endregion

        #region Constructors

        public UniqueNameLogger()
        {
            m_manholes = new HashSet<string>();
            m_pipes = new HashSet<string>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns false when the name was added before, which ReadRow logs as a non-unique name;
        /// HashSet also accepts null as a value.
        /// </summary>
        public bool AddManhole(string manholeName)
        {
            return m_manholes.Add(manholeName);
        }

        public bool AddPipe(string pipeName)
        {
            return m_pipes.Add(pipeName);
        }

        /// <summary>
        /// Checks for the name without adding it, unlike AddManhole.
        /// </summary>
        public bool ContainsManhole(string manhole)
        {
            return m_manholes.Contains(manhole);
        }

        public bool ContainsPipe(string pipeName)
        {
            return m_pipes.Contains(pipeName);
        }

        #endregion
    }
}
