/*
 * Computes totals for the catchment of a group or meta group: sealed and unsealed rain area, dry
 * weather catchment area, dry weather flow from settlement types and from point sources, and
 * population. CalcCatchmentProperties empties the caches, resolves the group names, and then
 * ReadModel fills the private dictionaries from the geodatabase tables before the totals are
 * summed from them. The read order matters. Area and point source queries are filtered by the pipe
 * keys already loaded, and areas are kept only if their parameter set and rain gauge are already
 * cached. Duplicate IDs and dangling references raise FogValidationException.
 */
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects.PointFlowSource.Inflow;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Structure;

using System;
using System.Collections.Generic;
using System.Linq;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7.Objects.Structure
{
    internal class HeStructureCatchmentPropertiesCalculator
    {
        #region Nested Types

        /// <summary>
        /// Result object; FlaecheRW, QtGesamt and Einwohnerzahl are not stored but summed from
        /// their two parts on each read.
        /// </summary>
        private class StructureCatchmentProperties : IStructureCatchmentProperties
        {
            public double FlaecheRWBefestigt { get; set; }
            public double FlaecheRWUnbefestigt { get; set; }
            public double FlaecheRW => FlaecheRWBefestigt + FlaecheRWUnbefestigt;
            public double TrockenwetterEinzugsgebiet { get; set; }
            public double QtSiedlungstyp { get; set; }
            public double QtEinzeleinleiter { get; set; }
            public double QtGesamt => QtSiedlungstyp + QtEinzeleinleiter;
            public double EinwohnerzahlEinzeleinleiter { get; set; }
            public double EinwohnerzahlSiedlungstyp { get; set; }
            public double Einwohnerzahl => EinwohnerzahlEinzeleinleiter + EinwohnerzahlSiedlungstyp;
        }

        /// <summary>
        /// Per-pipe data: the dry weather catchment area and the settlement type ID, which may be
        /// null or empty.
        /// </summary>
        private class Rohr
        {
            public double TrockenwetterEinzugsgebiet { get; set; }
            public string Siedlungstyp { get; set; }
        }

        private class Abflussparametersatz
        {
            public bool Befestigt { get; set; }
        }

        /// <summary>
        /// Groesse holds the raw area scaled by 0.0001, so 25000 becomes 2.5; Befestigt comes from
        /// the area's runoff parameter set.
        /// </summary>
        private class Flaeche
        {
            public double Groesse { get; set; }
            public bool Befestigt { get; set; }
        }

        /// <summary>
        /// Inputs to the dry weather flow formula in GetQtSiedlungstypAbflussspende; HasZeitmuster
        /// is true when a flow pattern ID is set.
        /// </summary>
        private class Siedlungstyp
        {
            public double Einwohnerdichte { get; set; }
            public double Wasserverbrauch { get; set; }
            public double Stundenmittel { get; set; }
            public double Fremdwasseranteil { get; set; }
            public bool HasZeitmuster { get; set; }
        }

        /// <summary>
        /// ZuflussModell is computed by an inflow algorithm; Einwohner only counts toward
        /// population when SourceType is Persons.
        /// </summary>
        private class Einzeleinleiter
        {
            public double ZuflussModell { get; set; }
            public He7PointSourceSourceType SourceType { get; set; }
            public double Einwohner { get; set; }
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Caches keyed by element ID, filled by ReadModel and emptied by Clear at the start of
        /// every CalcCatchmentProperties call, so results never mix between calls.
        /// </summary>
        private readonly Dictionary<string, Rohr> m_rohre = new Dictionary<string, Rohr>();
        private readonly Dictionary<string, Flaeche> m_flaechen = new Dictionary<string, Flaeche>();
        private readonly HashSet<string> m_regenschreiber = new HashSet<string>();
        private readonly Dictionary<string, Abflussparametersatz> m_parametersaetze = new Dictionary<string, Abflussparametersatz>();
        private readonly Dictionary<string, Einzeleinleiter> m_einzeleinleiter = new Dictionary<string, Einzeleinleiter>();
        private readonly Dictionary<string, Siedlungstyp> m_siedlungstyp = new Dictionary<string, Siedlungstyp>();

        private readonly IFogStructure m_structure;
        /// <summary>
        /// Factory used to build the per-feature inflow calculation for point sources.
        /// </summary>
        private readonly InflowAlgoritms m_algoritms;

        #endregion

        #region Initialization

        public HeStructureCatchmentPropertiesCalculator(IFogStructure structure)
        {
            m_structure = structure;
            m_algoritms = new InflowAlgoritms(structure);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// A null or empty groupName, or a meta group with no assignments, returns an object with
        /// every value zero. Areas are rounded to 4 decimals and flows to 2, while the population
        /// sums stay unrounded.
        /// </summary>
        public IStructureCatchmentProperties CalcCatchmentProperties(string groupName)
        {
            Clear();
            StructureCatchmentProperties catchmentProperties = new StructureCatchmentProperties();

            var groupNames = GetGroupNames(groupName);
            if (!groupNames.Any())
            {
                return catchmentProperties;
            }

            ReadModel(groupNames);

            catchmentProperties.TrockenwetterEinzugsgebiet = Math.Round(m_rohre.Values.Sum(r => r.TrockenwetterEinzugsgebiet), 4);
            catchmentProperties.FlaecheRWBefestigt = Math.Round(m_flaechen.Values.Where(f => f.Befestigt).Sum(f => f.Groesse), 4);
            catchmentProperties.FlaecheRWUnbefestigt = Math.Round(m_flaechen.Values.Where(f => !f.Befestigt).Sum(f => f.Groesse), 4);
            // Each pipe contributes its dry weather area times the flow per unit area of its
            // settlement type; a pipe with no type, or a type not in the cache, adds 0.
            catchmentProperties.QtSiedlungstyp = Math.Round(m_rohre.Values.Sum(r => r.TrockenwetterEinzugsgebiet * GetQtSiedlungstypAbflussspende(r.Siedlungstyp)), 2);
            catchmentProperties.QtEinzeleinleiter = Math.Round(m_einzeleinleiter.Values.Sum(e => e.ZuflussModell), 2);
            // Point sources of any other source type still add flow on the line above, but they
            // add no inhabitants.
            catchmentProperties.EinwohnerzahlEinzeleinleiter = m_einzeleinleiter.Values.Where(e => e.SourceType == He7PointSourceSourceType.Persons).Sum(e => e.Einwohner);
            // Example: a pipe with area 2.5 and a settlement type of density 40 adds 100
            // inhabitants.
            catchmentProperties.EinwohnerzahlSiedlungstyp = m_rohre.Values.Sum(r => r.TrockenwetterEinzugsgebiet * GetSiedlungstypEinwohnerdichte(r.Siedlungstyp));

            return catchmentProperties;
        }

        #endregion

        #region Private Methods

        private void Clear()
        {
            m_rohre.Clear();
            m_flaechen.Clear();
            m_regenschreiber.Clear();
            m_parametersaetze.Clear();
            m_einzeleinleiter.Clear();
            m_siedlungstyp.Clear();
        }

        /// <summary>
        /// Returns the dry weather flow per unit area. Example: density 40 and consumption 150 give
        /// spende = 6000/86400 ≈ 0.0694. With no pattern and Stundenmittel 12, stundeSpende =
        /// 0.0694 × 2 ≈ 0.1389. Fremdwasseranteil 20 adds 0.0694 × 0.2 ≈ 0.0139, so the total is ≈
        /// 0.1528.
        /// </summary>
        private double GetQtSiedlungstypAbflussspende(string nameSiedlungstyp)
        {
            if (string.IsNullOrEmpty(nameSiedlungstyp) || !m_siedlungstyp.ContainsKey(nameSiedlungstyp))
            {
                return 0;
            }

            Siedlungstyp siedlungstyp = m_siedlungstyp[nameSiedlungstyp];
            // The daily product of density and consumption is divided by the 86400 seconds of a
            // day to get an average per-second rate.
            double spende = siedlungstyp.Einwohnerdichte * siedlungstyp.Wasserverbrauch / 86400d;
            // With a flow pattern the average rate is used unscaled; without one it is multiplied
            // by 24 / Stundenmittel.
            double stundeSpende = siedlungstyp.HasZeitmuster ? spende : spende * (24d / siedlungstyp.Stundenmittel);
            // Fremdwasseranteil is a percentage applied to the average rate, not to the scaled
            // hourly rate, and the result is added on top.
            return spende * siedlungstyp.Fremdwasseranteil * 0.01 + stundeSpende;
        }

        private double GetSiedlungstypEinwohnerdichte(string nameSiedlungstyp)
        {
            if (string.IsNullOrEmpty(nameSiedlungstyp) || !m_siedlungstyp.ContainsKey(nameSiedlungstyp))
            {
                return 0;
            }

            Siedlungstyp siedlungstyp = m_siedlungstyp[nameSiedlungstyp];
            return siedlungstyp.Einwohnerdichte;
        }

        /// <summary>
        /// A name wrapped in angle brackets is treated as a meta group. For example, "&lt;MG1&gt;"
        /// expands to the groups assigned to MG1, and "&lt;&gt;" gives an empty inner name and
        /// therefore an empty set. Any other non-empty name becomes a single-element set.
        /// </summary>
        private HashSet<string> GetGroupNames(string groupName)
        {
            var groupNames = new HashSet<string>();

            if (!string.IsNullOrEmpty(groupName))
            {
                if (groupName.StartsWith("<") && groupName.EndsWith(">"))
                {
                    groupNames.UnionWith(GetGroupNamesFromMetaGroup(groupName.Substring(1, groupName.Length - 2)));
                }
                else
                {
                    groupNames.Add(groupName);
                }
            }

            return groupNames;
        }

        /// <summary>
        /// Collects the GroupId of every MetaGroupAssignments row whose MetaGroupId equals the
        /// given name; the set drops repeated group IDs.
        /// </summary>
        private HashSet<string> GetGroupNamesFromMetaGroup(string metaGroupName)
        {
            var groupNames = new HashSet<string>();

            if (string.IsNullOrEmpty(metaGroupName))
            {
                return groupNames;
            }

            IFogElement metaGroupAssignments = m_structure["MetaGroupAssignments"];
            string metaGroupQuery = FogQueryConstructor.FieldEquals(metaGroupAssignments, "MetaGroupId", metaGroupName);
            IQueryFilter queryFilter = GdbUtils.CreateQueryFilter(string.Empty, metaGroupQuery);

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(metaGroupAssignments, queryFilter, true))
            {
                foreach (IRow row in cursor.Rows)
                {
                    groupNames.Add(metaGroupAssignments.GetRowValue<string>(row, "GroupId"));
                }
            }

            return groupNames;
        }

        /// <summary>
        /// Pipes are read first because ReadFlaechen and ReadEinzeleinleiter query by pipe keys.
        /// Runoff parameters and rain gauges must precede ReadFlaechen, which checks its areas
        /// against those caches.
        /// </summary>
        private void ReadModel(HashSet<string> groupNames)
        {
            HashSet<string> pipeNames = GetPipes(groupNames);
            ReadPipes(pipeNames);
            ReadRunoffParameters();
            ReadRegenschreiber();
            ReadFlaechen();
            ReadEinzeleinleiter();
            ReadSiedlungstyp();
        }

        #endregion

        #region Pipe

        /// <summary>
        /// Selects GroupFeatures rows whose GroupId is one of the groups and whose ElementType is
        /// the pipe, Q controller or H controller table name. It returns their ElementId values.
        /// </summary>
        private HashSet<string> GetPipes(HashSet<string> groupNames)
        {
            IFogElement groupFeatures = m_structure["GroupFeatures"];
            string groupFilter = FogQueryConstructor.IdFieldInList(groupFeatures, "GroupId", groupNames);

            string pipeArrayName = m_structure["Pipe"].DBName;
            string qControllerName = m_structure["QController"].DBName;
            string hControllerName = m_structure["HController"].DBName;
            List<string> structureArrays = new List<string> { pipeArrayName, qControllerName, hControllerName };
            string elementTypeFilter = FogQueryConstructor.IdFieldInList(groupFeatures, "ElementType", structureArrays);

            string queryFilter = FogQueryConstructor.And(groupFilter, elementTypeFilter);
            IQueryFilter queryFilterObj = GdbUtils.CreateQueryFilter(string.Empty, queryFilter);
            return groupFeatures.GetAllValuesInStringField("ElementId", queryFilterObj, null);
        }

        /// <summary>
        /// Only rows of the Pipe table whose ID is in the set are loaded, so IDs that come from the
        /// controller tables find no match here. An empty set returns early and leaves m_rohre
        /// empty, which makes the area and point source reads skip as well.
        /// </summary>
        private void ReadPipes(HashSet<string> pipeNames)
        {
            if (!pipeNames.Any())
            {
                return;
            }

            // The full set of settlement type IDs, used only to validate each pipe's reference.
            HashSet<string> settlementTypes = m_structure["Subcatchments"].GetAllIds(null);

            IFogElement pipe = m_structure["Pipe"];
            string queryFilter = FogQueryConstructor.IdFieldInList(pipe, pipe.Fields.IDFieldName, pipeNames);
            IQueryFilter queryFilterObj = GdbUtils.CreateQueryFilter(string.Empty, queryFilter);

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(pipe, queryFilterObj, true))
            {
                foreach (IRow row in cursor.Rows)
                {
                    string pipeName = pipe.GetRowValue<string>(row, pipe.Fields.IDFieldName);
                    if (string.IsNullOrEmpty(pipeName))
                    {
                        continue;
                    }

                    if (m_rohre.ContainsKey(pipeName))
                    {
                        throw new FogValidationException(string.Format(Resources.DUPLICATE_NAME_FOUND_IN_TABLE, pipeName, pipe.DBName));
                    }

                    // An empty settlement type is allowed; such a pipe still adds to the dry
                    // weather area but adds zero flow and zero population.
                    string subcatchment = pipe.GetRowValue<string>(row, "SettlementTypeId");
                    if (!string.IsNullOrEmpty(subcatchment) && !settlementTypes.Contains(subcatchment))
                    {
                        ThrowReferenceDoesNotExistError("Subcatchments", subcatchment, "Pipe", pipeName);
                    }

                    m_rohre[pipeName] = new Rohr
                    {
                        TrockenwetterEinzugsgebiet = pipe.GetRowValueOrDefault<double>(row, "TotalSanitaryCatchmentArea"),
                        Siedlungstyp = subcatchment
                    };
                }
            }
        }

        #endregion

        #region Abflussparametersatz

        /// <summary>
        /// Loads every runoff parameter set, not just referenced ones. Befestigt is true only when
        /// Type equals Sealed, so a missing or default type counts as unsealed.
        /// </summary>
        private void ReadRunoffParameters()
        {
            IFogElement abflussparametersatz = m_structure["RunoffParameters"];
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(abflussparametersatz, null, true))
            {
                foreach (IRow row in cursor.Rows)
                {
                    string id = abflussparametersatz.GetRowValue<string>(row, abflussparametersatz.Fields.IDFieldName);
                    if (string.IsNullOrEmpty(id))
                    {
                        continue;
                    }

                    if (m_parametersaetze.ContainsKey(id))
                    {
                        throw new FogValidationException(string.Format(Resources.DUPLICATE_NAME_FOUND_IN_TABLE, id, abflussparametersatz.DBName));
                    }

                    bool befestigt = abflussparametersatz.GetRowValueOrDefault<He7AreaType>(row, "Type") == He7AreaType.Sealed;
                    m_parametersaetze[id] = new Abflussparametersatz
                    {
                        Befestigt = befestigt
                    };
                }
            }
        }

        #endregion

        #region Regenschreiber

        /// <summary>
        /// Loads every rain gauge ID; ReadFlaechen uses this set to drop areas whose gauge is not
        /// present here.
        /// </summary>
        private void ReadRegenschreiber()
        {
            IFogElement regenschreiber = m_structure["Raingauge"];

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(regenschreiber, null, true))
            {
                foreach (IRow row in cursor.Rows)
                {
                    string id = regenschreiber.GetRowValue<string>(row, regenschreiber.Fields.IDFieldName);
                    if (string.IsNullOrEmpty(id))
                    {
                        continue;
                    }

                    if (m_regenschreiber.Contains(id))
                    {
                        throw new FogValidationException(string.Format(Resources.DUPLICATE_NAME_FOUND_IN_TABLE, id, regenschreiber.DBName));
                    }

                    m_regenschreiber.Add(id);
                }
            }
        }

        #endregion

        #region Flaeche

        /// <summary>
        /// Without pipes there is no inlet to filter by, so no area is read. Otherwise each of the
        /// five area tables is read in turn, and IDs repeated across tables throw because they
        /// share m_flaechen.
        /// </summary>
        private void ReadFlaechen()
        {
            if (!m_rohre.Any())
            {
                return;
            }

            ReadFlaechen("Building");
            ReadFlaechen("Green");
            ReadFlaechen("Road");
            ReadFlaechen("Water");
            ReadFlaechen("VirtualArea");
        }

        /// <summary>
        /// Reads features of one area table whose StormInletID is one of the loaded pipe IDs.
        /// </summary>
        private void ReadFlaechen(string elementName)
        {
            IFogElement flaeche = m_structure[elementName];
            string queryFilter = FogQueryConstructor.IdFieldInList(flaeche, "StormInletID", m_rohre.Keys);
            IQueryFilter queryFilterObj = GdbUtils.CreateQueryFilter(string.Empty, queryFilter);

            // Full ID sets fetched per table call and used only for reference validation, separate
            // from the caches that decide whether an area is counted.
            var regenschreiber = m_structure["Raingauge"].GetAllIds(null);
            var parametersaetze = m_structure["RunoffParameters"].GetAllIds(null);

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(flaeche, queryFilterObj, true))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    string id = flaeche.GetRowValue<string>(feature, flaeche.Fields.IDFieldName);
                    if (string.IsNullOrEmpty(id))
                    {
                        continue;
                    }

                    if (m_flaechen.ContainsKey(id))
                    {
                        throw new FogValidationException(string.Format(Resources.DUPLICATE_NAME_FOUND_IN_TABLE, id, flaeche.DBName));
                    }

                    string parametersatz = flaeche.GetRowValue<string>(feature, "ParameterSetId");
                    if (!string.IsNullOrEmpty(parametersatz) && !parametersaetze.Contains(parametersatz))
                    {
                        ThrowReferenceDoesNotExistError("RunoffParameters", parametersatz, elementName, id);
                    }

                    string regenschreiberName = flaeche.GetRowValue<string>(feature, "RaingaugeId");
                    if (!string.IsNullOrEmpty(regenschreiberName) && !regenschreiber.Contains(regenschreiberName))
                    {
                        ThrowReferenceDoesNotExistError("Raingauge", regenschreiberName, elementName, id);
                    }

                    // Areas without a parameter set, or whose rain gauge is empty or not cached,
                    // pass validation but are left out of the totals.
                    if (string.IsNullOrEmpty(parametersatz) || !m_parametersaetze.ContainsKey(parametersatz) || !m_regenschreiber.Contains(regenschreiberName))
                    {
                        continue;
                    }

                    bool befestigt = m_parametersaetze[parametersatz].Befestigt;
                    double groesse;
                    // VirtualArea always takes the ModelArea field. Other tables take it only when
                    // ModelAreaEnabled is set, and otherwise use the geometric area of the shape.
                    if (flaeche.InternalName == "VirtualArea" ||
                        flaeche.GetRowValueOrDefault<bool>(feature, "ModelAreaEnabled"))
                    {
                        groesse = flaeche.GetRowValueOrDefault<double>(feature, "ModelArea");
                    }
                    else
                    {
                        groesse = ((IArea)feature.Shape).Area;
                    }

                    // The scaling applies to both sources, so the ModelArea field and the shape
                    // area are treated in the same unit.
                    groesse *= 0.0001;
                    m_flaechen[id] = new Flaeche
                    {
                        Befestigt = befestigt,
                        Groesse = groesse
                    };
                }
            }
        }

        #endregion

        #region Einzeleinleiter

        /// <summary>
        /// Reads point sources whose InletID is one of the loaded pipe IDs; an empty pipe cache
        /// skips the query entirely.
        /// </summary>
        private void ReadEinzeleinleiter()
        {
            if (!m_rohre.Any())
            {
                return;
            }

            IFogElement einzeleinleiter = m_structure["PointSource"];
            string queryFilter = FogQueryConstructor.IdFieldInList(einzeleinleiter, "InletID", m_rohre.Keys);
            IQueryFilter queryFilterObj = GdbUtils.CreateQueryFilter(string.Empty, queryFilter);

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(einzeleinleiter, queryFilterObj, true))
            {
                foreach (IFeature feature in cursor.Features)
                {
                    string id = einzeleinleiter.GetRowValue<string>(feature, einzeleinleiter.Fields.IDFieldName);
                    if (string.IsNullOrEmpty(id))
                    {
                        continue;
                    }

                    if (m_einzeleinleiter.ContainsKey(id))
                    {
                        throw new FogValidationException(string.Format(Resources.DUPLICATE_NAME_FOUND_IN_TABLE, id, einzeleinleiter.DBName));
                    }
                    
                    // Persons is read as an int and widened to double. The inflow algorithm runs
                    // for every point source, whatever its source type.
                    m_einzeleinleiter[id] = new Einzeleinleiter
                    {
                        SourceType = einzeleinleiter.GetRowValueOrDefault<He7PointSourceSourceType>(feature, "Source"),
                        Einwohner = einzeleinleiter.GetRowValueOrDefault<int>(feature, "Persons"),
                        ZuflussModell = GetEinzeleinleiterModelInflow(einzeleinleiter, feature)
                    };
                }
            }
        }

        /// <summary>
        /// Builds the algorithm that InflowAlgoritms picks for this feature and returns the
        /// ModelInflow of its result.
        /// </summary>
        private double GetEinzeleinleiterModelInflow(IFogElement pointSourceElement, IRowBuffer featureBuffer)
        {
            return m_algoritms.CreateAlgorithm(pointSourceElement, featureBuffer).Calculate().ModelInflow;
        }

        #endregion

        #region Siedlungstyp

        /// <summary>
        /// Loads every settlement type so the flow and population lookups can resolve any pipe's
        /// reference. A set flow pattern ID must exist in FlowPatterns; an empty one just clears
        /// HasZeitmuster.
        /// </summary>
        private void ReadSiedlungstyp()
        {
            IFogElement siedlungstyp = m_structure["Subcatchments"];

            HashSet<string> zeitmuster = m_structure["FlowPatterns"].GetAllIds(null);

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(siedlungstyp, null, true))
            {
                foreach (IRow row in cursor.Rows)
                {
                    string id = siedlungstyp.GetRowValue<string>(row, siedlungstyp.Fields.IDFieldName);
                    if (m_siedlungstyp.ContainsKey(id))
                    {
                        throw new FogValidationException(string.Format(Resources.DUPLICATE_NAME_FOUND_IN_TABLE, id, siedlungstyp.DBName));
                    }

                    string zeitmusterName = siedlungstyp.GetRowValue<string>(row, "DryWeatherFlowPatternId");
                    if (!string.IsNullOrEmpty(zeitmusterName) && !zeitmuster.Contains(zeitmusterName))
                    {
                        ThrowReferenceDoesNotExistError("FlowPatterns", zeitmusterName, "Subcatchments", id);
                    }

                    m_siedlungstyp[id] = new Siedlungstyp
                    {
                        Einwohnerdichte = siedlungstyp.GetRowValueOrDefault<double>(row, "PopulationDensity"),
                        Wasserverbrauch = siedlungstyp.GetRowValueOrDefault<double>(row, "WaterConsumption"),
                        Fremdwasseranteil = siedlungstyp.GetRowValueOrDefault<double>(row, "InfiltrationWater"),
                        Stundenmittel = siedlungstyp.GetRowValueOrDefault<double>(row, "AverageHourlyUsage"),
                        HasZeitmuster = !string.IsNullOrEmpty(zeitmusterName)
                    };
                }
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Always throws; the message uses the display names of both tables together with the two
        /// object IDs.
        /// </summary>
        private void ThrowReferenceDoesNotExistError(string referencedElementName, string referencedObjectId, string elementName, string objectId)
        {
            throw new FogValidationException(
                string.Format(
                    Resources.REFERENCE_DOES_NOT_EXIST_ERROR,
                    m_structure[referencedElementName].DisplayName,
                    referencedObjectId,
                    m_structure[elementName].DisplayName,
                    objectId
                )
            );
        }

        #endregion
    }
}
