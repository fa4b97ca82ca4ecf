/*
 * Turns each row of a MapInfo pipe table into a pipe entity of the simulation system, plus a
 * metadata line for a polyline feature class named "haltung". The constructor adds this table's
 * column names to the inherited ColumnNames set. InitializeIndices turns those names into column
 * positions, and InitializeFromEvdaniaSystem builds the special-profile lookup; ReadRow depends on
 * both. For each row, ReadRow works out the profile dimensions, checks the pipe and manhole names
 * against m_uniqueNameLogger, builds a comment text and a straight-line geometry between the two
 * manholes, fills the metadata and puts the pipe into groups. CreateMetaDataFields declares the
 * extra metadata columns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;

namespace FOG.Project.HystemExtran7.ExportImport.MapInfoAllazo
{
    internal class AllazoPipeImporter : MapInfoAllazoImporter
    {
        /// <summary>
        /// Column names of the pipe table. The same strings are also used as metadata keys and as
        /// geodatabase field names, so renaming one changes all three.
        /// </summary>
        private class HaltungConstants : BaseConstants
        {
            public const string SchachtOben = "Schacht_Oben";
            public const string SchachtUnten = "Schacht_Unten";
            public const string LaengeGemessen = "Länge_gemessen";
            public const string LaengeGerechnet = "Länge_gerechnet";
            public const string SohlhoeheOben = "Sohlhöhe_Oben";
            public const string SohlhoeheUnten = "Sohlhöhe_Unten";
            public const string Profilzeichen = "Profilzeichen";
            public const string Materialkennzeichen = "Materialkennzeichen";
            public const string Funktion = "Funktion";
            public const string Profilbreite = "Profilbreite";
            public const string Profilhoehe = "Profilhöhe";
            public const string Haltungsnummer = "Haltungsnummer";
            public const string Material = "Material";
            public const string Radius = "Radius";
            public const string Profilart = "Profilart";
        }

        /// <summary>
        /// Maps each special profile's Kurzbezeichnung to the profile. It is null until
        /// InitializeFromEvdaniaSystem has run, so ReadRow fails on a Sonderprofil row before that.
        /// </summary>
        private IDictionary<string, SonderprofilDO> m_specialProfileMapping;

        // ReSharper disable InconsistentNaming
        private int m_iSchachtOben;
        /// <summary>
        /// This field and the other m_i fields hold column positions in the reader.
        /// InitializeIndices sets them, and ReadRow and CompleteMetadata index the row with them.
        /// </summary>
        private int m_iSchachtUnten;
        private int m_iLaengeGemessen;
        private int m_iLaengeGerechnet;
        private int m_iSohlhoeheOben;
        private int m_iSohlhoeheUnten;
        private int m_iProfilzeichen;
        private int m_iMaterialkennzeichen;
        private int m_iFunktion;
        private int m_iProfilhoehe;
        private int m_iProfilbreite;
        private int m_iHaltungsnummer;
        private int m_iMaterial;
        private int m_iRadius;
        private int m_iProfilart;
        // ReSharper restore InconsistentNaming

        private readonly IDictionary<string, int> m_specialCircles = new Dictionary<string, int>
        {
            { "S06", 400 },
            { "S07", 500 },
            { "S08", 600 },
            { "S14", 700 },
            { "S91", 300 },
            { "S93", 250 },
            { "S94", 300 }
        };

        /// <summary>
        /// Every name InitializeIndices looks up must be in this array, because the constructor
        /// adds these names to the set of columns to be resolved.
        /// </summary>
        private readonly string[] m_bezeichnungenHaltungen =
        {
            HaltungConstants.SchachtOben, HaltungConstants.SchachtUnten, HaltungConstants.LaengeGemessen, HaltungConstants.LaengeGerechnet,
            HaltungConstants.SohlhoeheOben, HaltungConstants.SohlhoeheUnten, HaltungConstants.Profilzeichen, HaltungConstants.Materialkennzeichen,
            HaltungConstants.Funktion, HaltungConstants.Profilbreite, HaltungConstants.Profilhoehe, HaltungConstants.Haltungsnummer,
            HaltungConstants.Material, HaltungConstants.Radius, HaltungConstants.Profilart
        };

        public AllazoPipeImporter(string filename, string tabFile) : base(filename, tabFile)
        {
            // UnionWith ignores names the base class already registered.
            ColumnNames.UnionWith(m_bezeichnungenHaltungen);
        }

        /// <summary>
        /// The indexer throws KeyNotFoundException if the table lacks any of these columns. The
        /// base call comes first so the shared positions (GIS id, street, status and others) are
        /// set too.
        /// </summary>
        protected override void InitializeIndices(IDictionary<string, int> indices)
        {
            base.InitializeIndices(indices);
            m_iSchachtOben = indices[HaltungConstants.SchachtOben];
            m_iSchachtUnten = indices[HaltungConstants.SchachtUnten];
            m_iLaengeGemessen = indices[HaltungConstants.LaengeGemessen];
            m_iLaengeGerechnet = indices[HaltungConstants.LaengeGerechnet];
            m_iSohlhoeheOben = indices[HaltungConstants.SohlhoeheOben];
            m_iSohlhoeheUnten = indices[HaltungConstants.SohlhoeheUnten];
            m_iProfilzeichen = indices[HaltungConstants.Profilzeichen];
            m_iMaterialkennzeichen = indices[HaltungConstants.Materialkennzeichen];
            m_iFunktion = indices[HaltungConstants.Funktion];
            m_iProfilhoehe = indices[HaltungConstants.Profilhoehe];
            m_iProfilbreite = indices[HaltungConstants.Profilbreite];
            m_iHaltungsnummer = indices[HaltungConstants.Haltungsnummer];
            m_iMaterial = indices[HaltungConstants.Material];
            m_iRadius = indices[HaltungConstants.Radius];
            m_iProfilart = indices[HaltungConstants.Profilart];
        }

        protected override void ReadRow(MapInfoDBaseIVReader dataReader)
        {
            var gisId = (int)dataReader[m_iGisId];
            // A new pipe entity is created for every row, even if the row later fails the name or
            // manhole checks, because those checks only write to the log.
            var pipe = m_system.CreateEntity<RohrDO>();
            var haltungsnummer = (string)dataReader[m_iHaltungsnummer];
            // The pipe name comes from Haltungsnummer, which also goes into the comment and the
            // metadata.
            pipe.Name = haltungsnummer;

            // Convert.ToString is used instead of a cast, so a street key column of a non-string
            // type is still turned into text.
            var streetKey = Convert.ToString(dataReader[m_iStrassenschluessel]);
            var street = (string)dataReader[m_iStrasse];
            // Only non-empty street names are registered as streets, but pipe.Strasse takes the
            // value in every case.
            if (!string.IsNullOrEmpty(street))
            {
                AddStreetIfNotExists(street, streetKey);
            }
            pipe.Strasse = street;

            var profilzeichen = (string)dataReader[m_iProfilzeichen];
            pipe.Profiltyp = AllazoEnumerationConverter.GetEProfiltypFromProfilzeichen(profilzeichen);
            // Table height and width are shorts and are scaled by 1/1000 further down. They go
            // into the metadata unscaled.
            int profilhoehe = (short)dataReader[m_iProfilhoehe];
            int profilbreite = (short)dataReader[m_iProfilbreite];
            // Table dimensions are used unless the code is one of the fixed-diameter codes in
            // m_specialCircles. profilzeichen must not be null here, because
            // Dictionary.ContainsKey throws on a null key.
            var useTableDimensions = !m_specialCircles.ContainsKey(profilzeichen);
            string profileRemark = null;

            // A known special profile keeps its name. A non-normed special profile also takes its
            // dimensions from the profile itself, so the table values are ignored. A normed
            // special profile keeps the table dimensions.
            if (pipe.Profiltyp == EProfiltyp.Sonderprofil)
            {
                if (m_specialProfileMapping.ContainsKey(profilzeichen))
                {
                    var specialProfile = m_specialProfileMapping[profilzeichen];
                    pipe.Sonderprofilbezeichnung = specialProfile.Name;
                    if (!specialProfile.Normiert)
                    {
                        useTableDimensions = false;
                        pipe.Geometrie1 = specialProfile.Profilhoehe;
                        pipe.Geometrie2 = specialProfile.Profilbreite;
                    }
                }
                else
                {
                    // An unknown special-profile code is not rejected. The pipe becomes a circle
                    // that uses the table dimensions, and the change is both logged and written
                    // into the comment.
                    Logger.Add("Es gibt kein Sonderprofil mit dem Kürzel \"" + profilzeichen + "\". Angegeben in Haltung " + pipe.Name + ". Es wird ein Kreisprofil angenommen.");
                    // The DN shown in the remark is the unscaled table height. For example, a
                    // height of 300 gives "Kreis DN 300".
                    profileRemark = string.Format("Profil {0} zu Kreis DN {1} gesetzt, da kein Sonderprofil mit dem Kürzel existiert.", profilzeichen, profilhoehe);
                    pipe.Profiltyp = EProfiltyp.Kreis;
                }
            }
            else if (m_specialCircles.ContainsKey(profilzeichen))
            {
                // A fixed-diameter code sets both geometries to the same value. For example, S07
                // maps to 500, which gives 500/1000 = 0.5 for Geometrie1 and Geometrie2.
                // useTableDimensions is already false for these codes, so the step below does not
                // overwrite them.
                var diameter = m_specialCircles[profilzeichen];
                pipe.Geometrie1 = Math.Round(diameter / 1000d, 3);
                pipe.Geometrie2 = pipe.Geometrie1;
                profileRemark = string.Format("Profil {0} zu Kreis DN {1} gesetzt", profilzeichen, diameter);
            }

            if (useTableDimensions)
            {
                // For example, a height of 1200 and a width of 800 give Geometrie1 = 1.2 and
                // Geometrie2 = 0.8.
                pipe.Geometrie1 = Math.Round(profilhoehe / 1000d, 3);
                pipe.Geometrie2 = Math.Round(profilbreite / 1000d, 3);
            }

            // A missing or duplicate pipe name is only logged. AddPipe returns false when the name
            // has already been registered.
            if (string.IsNullOrEmpty(pipe.Name))
            {
                Logger.Add("Tabelle " + m_tabFileName + " enthält Zeile ohne Haltungsnummer, entsprechende Haltung erhält keinen Namen.");
            }
            else if (!m_uniqueNameLogger.AddPipe(pipe.Name))
            {
                Logger.Add("Haltung " + pipe.Name + " hat keinen eindeutigen Namen. Name " + pipe.Name + " ist bereits in Verwendung.");
            }

            pipe.SchachtOben = (string)dataReader[m_iSchachtOben];
            pipe.SchachtUnten = (string)dataReader[m_iSchachtUnten];

            // Missing manhole names, or names m_uniqueNameLogger does not know, are only logged.
            // The pipe still keeps the name it was given.
            if (string.IsNullOrEmpty(pipe.SchachtOben))
            {
                Logger.Add("Haltung " + pipe.Name + " enthält keinen Schacht oben.");
            }
            else if (!m_uniqueNameLogger.ContainsManhole(pipe.SchachtOben))
            {
                Logger.Add("Der in Haltung " + pipe.Name + " angegebene Schacht oben " + pipe.SchachtOben + " existiert nicht.");
            }

            if (string.IsNullOrEmpty(pipe.SchachtUnten))
            {
                Logger.Add("Haltung " + pipe.Name + " enthält keinen Schacht unten.");
            }
            else if (!m_uniqueNameLogger.ContainsManhole(pipe.SchachtUnten))
            {
                Logger.Add("Der in Haltung " + pipe.Name + " angegebene Schacht unten " + pipe.SchachtUnten + " existiert nicht.");
            }

            // Only the measured length becomes the pipe's Laenge. The computed length goes to the
            // metadata alone, through CompleteMetadata.
            pipe.Laenge = (double)dataReader[m_iLaengeGemessen];
            pipe.SohlhoeheOben = (double)dataReader[m_iSohlhoeheOben];
            pipe.SohlhoeheUnten = (double)dataReader[m_iSohlhoeheUnten];

            var status = (string)dataReader[m_iStatus];
            pipe.Planungsstatus = AllazoEnumerationConverter.GetPlanungsstatusFromMapInfoString(status);
            var materialkennzeichen = (string)dataReader[m_iMaterialkennzeichen];
            pipe.Materialart = AllazoEnumerationConverter.GetMaterialartFromMapInfoString(materialkennzeichen);
            var entwaesserungssystem = (string)dataReader[m_iEntwaesserungssystem];
            pipe.Kanalart = AllazoEnumerationConverter.GetEntwaesserungssystemFromMapInfoString(entwaesserungssystem);
            var funktion = (string)dataReader[m_iFunktion];
            pipe.Abflussart = AllazoEnumerationConverter.GetAbflussartFromMapInfoString(funktion);

            var metaData = new MetaDataLine(pipe.Name);
            // The Baujahr, Änderungsdatum and Eigentümer values read below come from metaData, so
            // this call must come before the comment is built and before the owner group is set.
            CompleteMetadata(dataReader, metaData, "Haltung " + pipe.Name);

            // The comment always has three lines: construction year, change date and pipe number.
            // A fourth line, the profile remark, is added only when the profile was replaced.
            var comment = new StringBuilder();
            comment.AppendLine("Baujahr " + StringForComment((string)metaData["Baujahr"]));
            comment.AppendLine("Änderungsdatum " + DateForComment((DateTime?)metaData["Änderungsdatum"]));
            comment.AppendLine("Haltungsnummer " + StringForComment(haltungsnummer));
            if (!string.IsNullOrEmpty(profileRemark))
            {
                comment.AppendLine(profileRemark);
            }
            pipe.Kommentar = comment.ToString();

            // Geometry is a straight line from the upper to the lower manhole, looked up by name
            // in the system. If either manhole is missing or lacks an X or Y coordinate,
            // metaData.Geometry stays unset.
            var upperNode = m_system.GetByName<KnotenDO>(pipe.SchachtOben);
            var lowerNode = m_system.GetByName<KnotenDO>(pipe.SchachtUnten);
            if (upperNode != null && lowerNode != null
                && upperNode.XKoordinate.HasValue && upperNode.YKoordinate.HasValue
                && lowerNode.XKoordinate.HasValue && lowerNode.YKoordinate.HasValue)
            {
                var startPoint = GeometryUtils.CreatePoint(upperNode.XKoordinate.Value, upperNode.YKoordinate.Value);
                var endPoint = GeometryUtils.CreatePoint(lowerNode.XKoordinate.Value, lowerNode.YKoordinate.Value);
                metaData.Geometry = GeometryUtils.CreatePolyline(new[] { startPoint, endPoint });
            }

            // The raw table values are stored here, not the derived ones, so Profilbreite and
            // Profilhöhe keep their unscaled integer form.
            metaData["Straße"] = street;
            metaData["Straßenschlüssel"] = streetKey;
            metaData["Status"] = status;
            metaData["Entwässerungssystem"] = entwaesserungssystem;
            metaData[HaltungConstants.SchachtOben] = pipe.SchachtOben;
            metaData[HaltungConstants.SchachtUnten] = pipe.SchachtUnten;
            metaData[HaltungConstants.LaengeGemessen] = pipe.Laenge;
            metaData[HaltungConstants.SohlhoeheOben] = pipe.SohlhoeheOben;
            metaData[HaltungConstants.SohlhoeheUnten] = pipe.SohlhoeheUnten;
            metaData[HaltungConstants.Profilzeichen] = profilzeichen;
            metaData[HaltungConstants.Materialkennzeichen] = materialkennzeichen;
            metaData[HaltungConstants.Funktion] = funktion;
            metaData[HaltungConstants.Profilbreite] = profilbreite;
            metaData[HaltungConstants.Profilhoehe] = profilhoehe;
            metaData[HaltungConstants.Haltungsnummer] = haltungsnummer;

            // Status, drainage system and owner groups are assigned from the raw strings read
            // earlier in this method.
            AddEntityToStatusGroup(pipe, status);
            AddEntiyToSystemGroup(pipe, entwaesserungssystem);
            AddEntiyToOwnerGroup(pipe, (string)metaData["Eigentümer"]);

            // An empty function is grouped as "Funktion unbekannt". Freigefällekanal pipes are the
            // only ones left out of the function group structure.
            if (string.IsNullOrEmpty(funktion))
            {
                funktion = "Funktion unbekannt";
            }
            if (funktion != "Freigefällekanal")
            {
                AddEntityToGroupStructure(pipe, HaltungConstants.Funktion, funktion, null);
            }
        }

        /// <summary>
        /// Adds the pipe-only columns (material, radius, computed length, profile type) after the
        /// base metadata. The casts need the column types to match, and a DBNull value would throw
        /// InvalidCastException.
        /// </summary>
        protected override void CompleteMetadata(MapInfoDBaseIVReader dataReader, MetaDataLine metaData, string identifierForErrorMessage)
        {
            base.CompleteMetadata(dataReader, metaData, identifierForErrorMessage);
            metaData[HaltungConstants.Material] = (string)dataReader[m_iMaterial];
            metaData[HaltungConstants.Radius] = (double)dataReader[m_iRadius];
            metaData[HaltungConstants.LaengeGerechnet] = (double)dataReader[m_iLaengeGerechnet];
            metaData[HaltungConstants.Profilart] = (string)dataReader[m_iProfilart];
        }

        /// <summary>
        /// The lookup is rebuilt on every call. Dictionary.Add throws if two special profiles share
        /// a Kurzbezeichnung or one of them has a null Kurzbezeichnung.
        /// </summary>
        protected override void InitializeFromEvdaniaSystem(EvdaniaSystem evdaniaSystem)
        {
            m_specialProfileMapping = new Dictionary<string, SonderprofilDO>();
            foreach (var specialProfile in evdaniaSystem.GetEnum<SonderprofilDO>())
            {
                m_specialProfileMapping.Add(specialProfile.Kurzbezeichnung, specialProfile);
            }
        }

        /// <summary>
        /// Pipes are stored as polylines, which matches the two-point line built in ReadRow.
        /// </summary>
        protected override esriGeometryType EsriGeometryType => esriGeometryType.esriGeometryPolyline;

        protected override string MetaDataFeatureClassName => "haltung";

        /// <summary>
        /// The field types match the values ReadRow and CompleteMetadata store: doubles for
        /// lengths, heights and radius, integers for the unscaled profile sizes, and strings of
        /// fixed length otherwise.
        /// </summary>
        protected override HashSet<IField> CreateMetaDataFields()
        {
            var metaDataFields = base.CreateMetaDataFields();
            var newFields = new HashSet<IField>
            {
                GdbUtils.CreateField(HaltungConstants.Haltungsnummer, HaltungConstants.Haltungsnummer, esriFieldType.esriFieldTypeString, 12, null, true),
                GdbUtils.CreateField(HaltungConstants.Material, HaltungConstants.Material, esriFieldType.esriFieldTypeString, 32, null, true),
                GdbUtils.CreateField(HaltungConstants.Radius, HaltungConstants.Radius, esriFieldType.esriFieldTypeDouble, 8, null, true),
                GdbUtils.CreateField(HaltungConstants.SchachtOben, HaltungConstants.SchachtOben, esriFieldType.esriFieldTypeString, 8, null, true),
                GdbUtils.CreateField(HaltungConstants.SchachtUnten, HaltungConstants.SchachtUnten, esriFieldType.esriFieldTypeString, 8, null, true),
                GdbUtils.CreateField(HaltungConstants.LaengeGemessen, HaltungConstants.LaengeGemessen, esriFieldType.esriFieldTypeDouble, 8, null, true),
                GdbUtils.CreateField(HaltungConstants.LaengeGerechnet, HaltungConstants.LaengeGerechnet, esriFieldType.esriFieldTypeDouble, 8, null, true),
                GdbUtils.CreateField(HaltungConstants.SohlhoeheOben, HaltungConstants.SohlhoeheOben, esriFieldType.esriFieldTypeDouble, 8, null, true),
                GdbUtils.CreateField(HaltungConstants.SohlhoeheUnten, HaltungConstants.SohlhoeheUnten, esriFieldType.esriFieldTypeDouble, 8, null, true),
                GdbUtils.CreateField(HaltungConstants.Profilzeichen, HaltungConstants.Profilzeichen, esriFieldType.esriFieldTypeString, 3, null, true),
                GdbUtils.CreateField(HaltungConstants.Materialkennzeichen, HaltungConstants.Materialkennzeichen, esriFieldType.esriFieldTypeString, 3, null, true),
                GdbUtils.CreateField(HaltungConstants.Funktion, HaltungConstants.Funktion, esriFieldType.esriFieldTypeString, 25, null, true),
                GdbUtils.CreateField(HaltungConstants.Profilbreite, HaltungConstants.Profilbreite, esriFieldType.esriFieldTypeInteger, 8, null, true),
                GdbUtils.CreateField(HaltungConstants.Profilhoehe, HaltungConstants.Profilhoehe, esriFieldType.esriFieldTypeInteger, 8, null, true),
                GdbUtils.CreateField(HaltungConstants.Profilart, HaltungConstants.Profilart, esriFieldType.esriFieldTypeString, 30, null, true)
            };
            // The fields are new IField objects, so UnionWith adds all of them to the base set.
            metaDataFields.UnionWith(newFields);
            return metaDataFields;
        }
    }
}
