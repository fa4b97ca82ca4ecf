/*
 * Exports Info rows into the native model as NotizDO notes, copying each note's name, point
 * position, category, completion flag and two dated comment slots. When a note references another
 * element, the element type name and id are turned into a native table name; for manholes and
 * pipes this depends on the id. The constructor therefore takes snapshots of the outlet, basin,
 * soakaway and controller id sets. It also builds a map of pipe ids to non-default structure
 * types, and GetHeNativeType consults these lookups while Assign runs.
 */
using System;
using System.Collections.Generic;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Objects.Row;
using FOG.Project.SpecificObjects.Info;
using FOG.Project.Structure;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Defines an exporter for the era notes.
    /// </summary>
    internal class He7NoteExporter : He7IndependentElementExporter<NotizDO>
    {
        /// <summary>
        /// Holds only pipes whose structure type is not Pipe, so an id missing from this map means
        /// an ordinary pipe.
        /// </summary>
        private readonly Dictionary<string, HePipeStructureType> m_pipeStructureById;
        /// <summary>
        /// These id sets are read once at construction and are only used to decide which native
        /// table a manhole or pipe reference points to.
        /// </summary>
        private readonly HashSet<string> m_outlets;
        private readonly HashSet<string> m_basins;
        private readonly HashSet<string> m_soakaways;
        private readonly HashSet<string> m_qController;
        private readonly HashSet<string> m_hController;

        /// <summary>
        /// Initializes a new instance of the <see cref="He7NoteExporter"/> class.
        /// </summary>
        /// <param name="project">The project.</param>
        public He7NoteExporter(IFogProject project)
            : base(project)
        {
            // The id sets below are snapshots of the structure at construction time, so ids added
            // later are not seen by GetHeNativeType.
            ExportedElement = Structure["Info"];
            m_outlets = Structure["Outlet"].GetAllIds();
            m_basins = Structure["Basin"].GetAllIds();
            m_soakaways = Structure["Soakaway"].GetAllIds();
            m_qController = Structure["QController"].GetAllIds();
            m_hController = Structure["HController"].GetAllIds();

            // The dictionary must exist before GetPipeStructureTypes fills it.
            m_pipeStructureById = new Dictionary<string, HePipeStructureType>();
            GetPipeStructureTypes();
        }

        /// <summary>
        /// Assigns the specified Extran Era Note with the values from the specified Info row.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="row">The row.</param>
        protected override void Assign(NotizDO entity, IRowBuffer row)
        {
            entity.Name = ExportedElement.GetRowValue<string>(row, "Name");

            // If the row is not a feature buffer or its shape is null or empty, the note's
            // coordinates are left as the entity already had them.
            IFeatureBuffer featureBuffer = row as IFeatureBuffer;
            if (featureBuffer != null && !GeometryUtils.IsNullOrEmpty(featureBuffer.Shape))
            {
                // The shape is cast directly to a point, so note features are expected to hold
                // point geometry.
                IPoint point = (IPoint)featureBuffer.Shape;
                entity.XKoordinate = point.X;
                entity.YKoordinate = point.Y;
            }

            InfoItemCategory category = ExportedElement.GetRowValueOrDefault<InfoItemCategory>(row, "Category");
            string structureType = ExportedElement.GetRowValue<string>(row, "ElementType");
            string structureID = ExportedElement.GetRowValue<string>(row, "ElementID");
            // Returns null when either the element type or the element id is empty; in that case
            // the note keeps no element link.
            string structureHeType = GetHeNativeType(structureType, structureID);

            // Unknown element types are not null here, because GetHeNativeType passes them through
            // unchanged.
            if (structureHeType != null)
            {
                entity.Elementtyp = structureHeType;
                entity.Element = structureID;
            }

            entity.Typ = He7NativeDomainsConverter.GetHeNativeNotizTyp(category);
            entity.Erledigt = ExportedElement.GetRowValueOrDefault<bool>(row, "Completed");
            entity.DatumKommentar1 = ExportedElement.GetRowValueOrDefault<DateTime>(row, "Datum1");
            entity.BearbeiterKommentar1 = ExportedElement.GetRowValue<string>(row, "Bearbeiter1");
            entity.TextKommentar1 = ExportedElement.GetRowValue<string>(row, "Text1");
            entity.DatumKommentar2 = ExportedElement.GetRowValueOrDefault<DateTime>(row, "Datum2");
            entity.BearbeiterKommentar2 = ExportedElement.GetRowValue<string>(row, "Bearbeiter2");
            entity.TextKommentar2 = ExportedElement.GetRowValue<string>(row, "Text2");
        }

        /// <summary>
        /// Maps a referenced element type and id to the native table name.
        /// </summary>
        private string GetHeNativeType(string elementName, string id)
        {
            if (string.IsNullOrEmpty(elementName) || string.IsNullOrEmpty(id))
            {
                return null;
            }

            switch (elementName)
            {
                // A manhole id is checked against basins, then soakaways, then outlets, and the
                // first match wins; for example, an id in both the basin and outlet sets gives
                // SpeicherschachtDO. If no set matches, the result is SchachtDO.
                case "Manhole":
                    if (m_basins.Contains(id))
                    {
                        return "SpeicherschachtDO";
                    }

                    if (m_soakaways.Contains(id))
                    {
                        return "VersickerungselementDO";
                    }

                    if (m_outlets.Contains(id))
                    {
                        return "AuslassDO";
                    }

                    return "SchachtDO";

                // A pipe id missing from the structure map is treated as Pipe and falls to the
                // default branch.
                case "Pipe":
                    HePipeStructureType pipeStructure = HePipeStructureType.Pipe;
                    if (m_pipeStructureById.ContainsKey(id))
                    {
                        pipeStructure = m_pipeStructureById[id];
                    }

                    switch (pipeStructure)
                    {
                        case HePipeStructureType.Weir:
                            return "WehrDO";
                        case HePipeStructureType.Orifice:
                            return "GrundSeitenauslassDO";
                        case HePipeStructureType.Pump:
                            return "PumpeDO";
                        case HePipeStructureType.Throttle:
                            return "DrosselDO";
                        case HePipeStructureType.Valve:
                            return "SchieberDO";
                        default:
                            // The H controller set is checked before the Q controller set; for
                            // example, an id with no structure entry that is only in the Q set
                            // gives QReglerDO, and one in neither set gives RohrDO.
                            if (m_hController.Contains(id))
                            {
                                return "HReglerDO";
                            }

                            if (m_qController.Contains(id))
                            {
                                return "QReglerDO";
                            }

                            return "RohrDO";
                    }

                case "PointSource":
                    return "EinzeleinleiterDO";

                case "Road":
                case "VirtualArea":
                case "Building":
                case "Green":
                case "Water":
                    return "FlaecheDO";

                case "Catchment":
                case "SanitaryCatchment":
                    return "GipsEinzugsflaecheDO";

                case "ExternalAreas":
                    return "AussengebietDO";

                case "Raingauge":
                    return "RegenschreiberDO";

                case "StormwaterTreatment":
                    return "RegenwasserbehandlungDO";

                case "Info":
                    return "NotizDO";

                case "Bauwerk":
                    return "BauwerkDO";
                // Any other element type name is returned as it stands.
                default:
                    return elementName;
            }
        }

        /// <summary>
        /// Gets the pipe structure types.
        /// </summary>
        /// <remarks>
        /// ATTENTION: Only those pipe structures will be stored which are not default type PIPE
        /// </remarks>
        private void GetPipeStructureTypes()
        {
            IFogElement pipe = Structure["Pipe"];
            // Only rows whose StructureType differs from Pipe are fetched, which keeps the map
            // small.
            string where = FogQueryConstructor.FieldIsNotEqual(pipe, "StructureType", (int)HePipeStructureType.Pipe);
            IQueryFilter filter = GdbUtils.CreateQueryFilter(string.Empty, where);

            // A recycling cursor reuses the same row object, so each value is read inside the loop
            // before moving on.
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(pipe, filter, recycling: true))
            {
                foreach (IRow row in cursor.Rows)
                {
                    string pipeId = pipe.GetRowValue<string>(row, "PipeID");
                    HePipeStructureType structureType = pipe.GetRowValueOrDefault<HePipeStructureType>(row, "StructureType");

                    // This check keeps Pipe entries out of the map even if the value read from the
                    // row comes back as Pipe.
                    if (structureType != HePipeStructureType.Pipe)
                    {
                        // If a PipeID appears more than once, the indexer overwrites the earlier
                        // entry, so the last row read wins.
                        m_pipeStructureById[pipeId] = structureType;
                    }
                }
            }
        }
    }
}
