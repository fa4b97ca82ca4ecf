/*
 * Writes one longitudinal section definition into a row of the "LongitudinalSections" table.
 * Assign first copies the scalar settings, several of them under column names that differ from the
 * entity property names. It then lets the entity repair its path and logs a message when that
 * repair reports a change. Finally it interleaves the entity's node and edge names into one list,
 * encodes the list with the path CSV parser and stores the result as a blob in the Content column,
 * or null when there is no usable path.
 */
using System;
using System.Windows.Forms;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;

using Evdania.Extran.Data.DataObjects;
using FOG.Common.ArcGisSystem;
using System.Collections.Generic;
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
    /// Import longitudinal section definitions into HE7
    /// </summary>
    internal sealed class He7LongitudinalSectionDefinitionImporter
        :
        He7SingleElementCenteredSectionImporter<EvdaniaLaengsschnittDO>
    {
        /// <summary>
        /// Resolves the "LongitudinalSections" table from the structure and names the importer
        /// after its database name.
        /// </summary>
        public He7LongitudinalSectionDefinitionImporter(IFogStructure structure)
            : base(structure)
        {
            ElementToImportInto = Structure["LongitudinalSections"];
            
            Name = ElementToImportInto.DBName;
        }

        #region Overrides of He7SingleElementCenteredSectionImporter<EvdaniaLaengsschnittDO>
        /// <summary>
        /// Fills the row buffer from one longitudinal section entity. The path repair is called
        /// before the node and edge names are read, so the names used to build Content are read
        /// after any repair.
        /// </summary>
        protected override void Assign
            (
                EvdaniaLaengsschnittDO entity,
                IRowBuffer          row
            )
        {
            ElementToImportInto.SetRowValue(row, "Name",                        entity.Name);
            ElementToImportInto.SetRowValue(row, "Remark",                      entity.Kommentar);
            // Some columns take properties under other names: Start comes from
            // AbweichStationierung, and BackgroundStart and BackgroundEnd come from
            // HgLsOffsetLinks and HgLsOffsetRechts.
            ElementToImportInto.SetRowValue(row, "Start",                       entity.AbweichStationierung);
            ElementToImportInto.SetRowValue(row, "BackgroundSectionName",       entity.HgLsDef);
            ElementToImportInto.SetRowValue(row, "BackgroundStart",             entity.HgLsOffsetLinks);
            ElementToImportInto.SetRowValue(row, "BackgroundEnd",               entity.HgLsOffsetRechts);
            ElementToImportInto.SetRowValue(row, "RefHeight",                   entity.ReferenzHoehe);
            ElementToImportInto.SetRowValue(row, "ShowRefHeight",               entity.UseReferenzHoehe);
            ElementToImportInto.SetRowValue(row, "BackgroundSectionName",       entity.HgLsDef);
            ElementToImportInto.SetRowValue(row, "ShowConnectedPipes",          entity.ShowAnschlHaltungen);
            ElementToImportInto.SetRowValue(row, "ShowCrossingPipes",           entity.ShowKreuzendeHaltungen);
            ElementToImportInto.SetRowValue(row, "ShowProfileLegend",           entity.ShowProfilLegende);
            ElementToImportInto.SetRowValue(row, "ShowSimulationLegend",        entity.ShowRechenlaufLegende);
            ElementToImportInto.SetRowValue(row, "ConnectManholeTopLevels",     entity.VerbindeDeckelhoehen);
            ElementToImportInto.SetRowValue(row, "ConnectManholeSurfaceLevels", entity.VerbindeGelaendehoehen);
            ElementToImportInto.SetRowValue(row, "UseSimulationMaximum",        entity.UseRechenlaufMaximum);
            ElementToImportInto.SetRowValue(row, "HgLsBasis",                   entity.HgLsBasis);
            ElementToImportInto.SetRowValue(row, "HgLsInStranglaenge",          entity.HgLsInStranglaenge);
            ElementToImportInto.SetRowValue(row, "RL1Path",                     entity.RL1Path);
            // Each of the four RL entries supplies a path, a type value cast to short and a flag,
            // and the four blocks are otherwise identical.
            ElementToImportInto.SetRowValue(row, "RL1GLType",                   (short)entity.RL1GLType);
            ElementToImportInto.SetRowValue(row, "RL1ImSchriftband",            entity.RL1ImSchriftband);
            ElementToImportInto.SetRowValue(row, "RL2Path",                     entity.RL2Path);
            ElementToImportInto.SetRowValue(row, "RL2GLType",                   (short)entity.RL2GLType);
            ElementToImportInto.SetRowValue(row, "RL2ImSchriftband",            entity.RL2ImSchriftband);
            ElementToImportInto.SetRowValue(row, "RL3Path",                     entity.RL3Path);
            ElementToImportInto.SetRowValue(row, "RL3GLType",                   (short)entity.RL3GLType);
            ElementToImportInto.SetRowValue(row, "RL3ImSchriftband",            entity.RL3ImSchriftband);
            ElementToImportInto.SetRowValue(row, "RL4Path",                     entity.RL4Path);
            ElementToImportInto.SetRowValue(row, "RL4GLType",                   (short)entity.RL4GLType);
            ElementToImportInto.SetRowValue(row, "RL4ImSchriftband",            entity.RL4ImSchriftband);

            // RepairPathChangedPath returns true when it had to alter the path. The import still
            // goes on, and the only effect here is a log entry naming the section.
            if (entity.RepairPathChangedPath())
            {
                Logger.Add(string.Format(Properties.Resources.INVALID_PATH_IN_LONGITUDINAL_SECTION_HAD_TO_BE_TRIMMED_TEMPLATE, entity.Name));
            }

            //Turn entity into row

            List<string> edgeIDs = new List<string>();

            // The names are copied into plain lists so they can be read by position when the
            // interleaved path is built.
            foreach(string s in entity.KantenNames)
            {
                edgeIDs.Add(s);
            }

            List<string> nodeIDs = new List<string>();

            foreach(string s in entity.KnotenNames)
            {
                nodeIDs.Add(s);
            }

            // A path needs at least one edge joining two nodes. With fewer, Content is set to null
            // instead of an empty encoding.
            if(edgeIDs.Count < 1 || nodeIDs.Count < 2)
            {
                ElementToImportInto.SetRowValue(row, "Content", null);
            }
            else
            {

                // The path list starts with the first node and then alternates an edge with the
                // following node. For example, nodes A, B, C and edges x, y give A, x, B, y, C.
                List<string> rawPathFormat = new List<string>();

                rawPathFormat.Add(nodeIDs[0]);

                // The loop stops as soon as either list runs out, so surplus names are dropped.
                // For example, nodes A, B with edges x, y, z yield only A, x, B.
                for(int i = 0; i < edgeIDs.Count && i+1 < nodeIDs.Count; i++)
                {
                    rawPathFormat.Add(edgeIDs[i]);
                    rawPathFormat.Add(nodeIDs[i+1]);
                }

                // FogBlobConverter turns the encoded path into a blob object before it is written
                // to Content.
                object blob = FogBlobConverter.ConvertToBlob(Evdania.Extran.Data.DataObjects.StringListParser.PfadCsvParser.Encode(rawPathFormat));

                ElementToImportInto.SetRowValue(row, "Content", blob);
            }

        }

        #endregion
    }
}
