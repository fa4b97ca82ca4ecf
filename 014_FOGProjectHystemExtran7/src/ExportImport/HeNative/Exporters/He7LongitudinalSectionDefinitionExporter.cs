/*
 * Fills a longitudinal section definition data object from one geodatabase row. Most columns are
 * named by constants in He7StructureConstants.LongitudinalSections, plus three literal names.
 * Besides the scalar settings and the four RL path, type and flag groups, Assign decodes the
 * CONTENT blob into pipe names. The blob is turned into a string and split by PfadCsvParser, and
 * every second entry, starting at index 1, becomes KantenNames.
 */
using FOG.Interfaces;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.DataObjects.StringListParser;
using Evdania.Extran.Database;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Represents the exporter class for longitudinal section definitions.
    /// </summary>
    internal sealed class He7LongitudinalSectionDefinitionExporter :
        He7IndependentElementExporter<EvdaniaLaengsschnittDO>
    {
        /// <inheritdoc />
        public He7LongitudinalSectionDefinitionExporter(IFogProject project) : base(project)
        {
            // Column names below come from He7StructureConstants.LongitudinalSections, except a few
            // literal names that must match the table exactly.
            ExportedElement = Structure[He7StructureConstants.LongitudinalSections.ELEMENT_NAME];
        }

        /// <inheritdoc />
        protected override void Assign(EvdaniaLaengsschnittDO entity, ESRI.ArcGIS.Geodatabase.IRowBuffer row)
        {
            // AbweichStationierung stays nullable, so an empty START cell reaches the entity as
            // null rather than zero.
            entity.AbweichStationierung =
                ExportedElement.GetNullableRowValue<double>(row, He7StructureConstants.LongitudinalSections.START);
            entity.HgLsDef =
                ExportedElement.GetRowValue<string>(row, He7StructureConstants.LongitudinalSections.BACKGROUND_NAME);
            entity.HgLsOffsetLinks =
                ExportedElement.GetRowValueOrDefault<double>(row, He7StructureConstants.LongitudinalSections.BACKGROUND_START);
            entity.HgLsOffsetRechts =
                ExportedElement.GetRowValueOrDefault<double>(row, He7StructureConstants.LongitudinalSections.BACKGROUND_END);
            // RefHeight, and further down ConnectManholeTopLevels and ConnectManholeSurfaceLevels,
            // are literal column names rather than constants, so they must be kept in step with
            // the table by hand.
            entity.ReferenzHoehe =
                ExportedElement.GetRowValueOrDefault<double>(row, "RefHeight");
            entity.UseReferenzHoehe =
                ExportedElement.GetRowValueOrDefault<bool>(row, He7StructureConstants.LongitudinalSections.SHOW_REFERENCE_HEIGHT);
            entity.Kommentar = ExportedElement.GetRowValue<string>(row, He7StructureConstants.LongitudinalSections.REMARK);
            entity.ShowAnschlHaltungen =
                ExportedElement.GetRowValueOrDefault<bool>(row, He7StructureConstants.LongitudinalSections.SHOW_CONNECTED_PIPES);
            entity.ShowKreuzendeHaltungen =
                ExportedElement.GetRowValueOrDefault<bool>(row, He7StructureConstants.LongitudinalSections.SHOW_CROSSING_PIPES);
            entity.ShowProfilLegende =
                ExportedElement.GetRowValueOrDefault<bool>(row, He7StructureConstants.LongitudinalSections.SHOW_PROFILE_LEGEND);
            entity.ShowRechenlaufLegende =
                ExportedElement.GetRowValueOrDefault<bool>(row, He7StructureConstants.LongitudinalSections.SHOW_SIMULATION_LEGEND);
            entity.VerbindeDeckelhoehen =
                ExportedElement.GetRowValueOrDefault<bool>(row,
                    "ConnectManholeTopLevels");
            entity.VerbindeGelaendehoehen =
                ExportedElement.GetRowValueOrDefault<bool>(row,
                    "ConnectManholeSurfaceLevels");
            entity.UseRechenlaufMaximum =
                ExportedElement.GetRowValueOrDefault<bool>(row, He7StructureConstants.LongitudinalSections.USE_SIMULATION_MAXIMUM);
            entity.HgLsBasis =
                ExportedElement.GetRowValueOrDefault<double>(row, He7StructureConstants.LongitudinalSections.HgLsBasis);
            entity.HgLsInStranglaenge =
                ExportedElement.GetRowValueOrDefault<bool>(row, He7StructureConstants.LongitudinalSections.HgLsInStranglaenge);
            // The four RL groups repeat one pattern: the path as a string, the GL type as a short
            // cast unchecked into EEvdaniaLaengsschnittGanglinienType, and a bool flag for
            // ImSchriftband.
            entity.RL1Path = ExportedElement.GetRowValue<string>(row, He7StructureConstants.LongitudinalSections.RL1Path);
            entity.RL1GLType =
                (EEvdaniaLaengsschnittGanglinienType)ExportedElement.GetRowValueOrDefault<short>(row, He7StructureConstants.LongitudinalSections.RL1GLType);
            entity.RL1ImSchriftband =
                ExportedElement.GetRowValueOrDefault<bool>(row, He7StructureConstants.LongitudinalSections.RL1ImSchriftband);
            entity.RL2Path = ExportedElement.GetRowValue<string>(row, He7StructureConstants.LongitudinalSections.RL2Path);
            entity.RL2GLType =
                (EEvdaniaLaengsschnittGanglinienType)ExportedElement.GetRowValueOrDefault<short>(row, He7StructureConstants.LongitudinalSections.RL2GLType);
            entity.RL2ImSchriftband =
                ExportedElement.GetRowValueOrDefault<bool>(row, He7StructureConstants.LongitudinalSections.RL2ImSchriftband);
            entity.RL3Path = ExportedElement.GetRowValue<string>(row, He7StructureConstants.LongitudinalSections.RL3Path);
            entity.RL3GLType =
                (EEvdaniaLaengsschnittGanglinienType)ExportedElement.GetRowValueOrDefault<short>(row, He7StructureConstants.LongitudinalSections.RL3GLType);
            entity.RL3ImSchriftband =
                ExportedElement.GetRowValueOrDefault<bool>(row, He7StructureConstants.LongitudinalSections.RL3ImSchriftband);
            entity.RL4Path = ExportedElement.GetRowValue<string>(row, He7StructureConstants.LongitudinalSections.RL4Path);
            entity.RL4GLType =
                (EEvdaniaLaengsschnittGanglinienType)ExportedElement.GetRowValueOrDefault<short>(row, He7StructureConstants.LongitudinalSections.RL4GLType);
            entity.RL4ImSchriftband =
                ExportedElement.GetRowValueOrDefault<bool>(row, He7StructureConstants.LongitudinalSections.RL4ImSchriftband);

            /*
             * Only the names of the pipes are exported here.
             */
            string pipeNamesListString = FogBlobConverter.ConvertToString(ExportedElement.GetRowValue(row, He7StructureConstants.LongitudinalSections.CONTENT));
            // Decode yields the entries of the path string in order. The loop below treats them as
            // pairs and keeps only the second entry of each pair.
            string[] pipeNames = PfadCsvParser.Decode(pipeNamesListString).ToArray();
            List<string> entityPipeNames = new List<string>();
            // Starting at 1 and stepping by 2 keeps indices 1, 3, 5 and so on. For decoded entries
            // [a, P1, b, P2] this yields P1 and P2. With an odd count, the last unpaired entry is
            // dropped, and zero or one entry gives an empty list.
            for (int i = 1; i < pipeNames.Length; i += 2)
            {
                string pipeName = pipeNames[i];
                entityPipeNames.Add(pipeName);
            }
            // The list is wrapped read-only, so the entity holds a fixed list of names in path
            // order.
            entity.KantenNames = entityPipeNames.AsReadOnly();
        }
    }
}
