/*
 * Collects summary statistics of a sewer network model into one He7NetworkStatistic, either for
 * the whole model, for the current selection or for a group. GetNetzStatistik first counts whole
 * element tables. It then runs five scanning steps under one progress dialog: manholes, pipe-table
 * links, surface areas, external areas and subnetwork detection. Each step opens a cursor on its
 * element, tallies counts, sums and minimum/maximum values row by row, and writes them into the
 * shared statistic object. The element total is derived last from counts that the pipe and manhole
 * steps set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.GroupFiltering;

namespace FOG.Project.HystemExtran7.Network.Statistics
{
    /// <summary>
    /// Every element table is looked up from the structure by a fixed name such as "Pipe",
    /// "Manhole" or "Outlet".
    /// </summary>
    internal class He7NetworkStatisticProvider
    {
        /// <summary>
        /// Shared by every method; it supplies the element tables, the application window handle
        /// for the progress dialog and the spatial reference used for area calculation.
        /// </summary>
        private readonly IFogStructure m_structure;

        public He7NetworkStatisticProvider(IFogStructure structure)
        {
            m_structure = structure;
        }

        /// <summary>
        /// A null group or one of type All counts everything, type Selection counts only selected
        /// features, and SingleGroup or MetaGroup limit each table to the group's members. The
        /// returned object has been filled by all five steps before AnzahlElemente is set.
        /// </summary>
        public He7NetworkStatistic GetNetzStatistik(IHe7GenericGroupFilter group = null)
        {
            // Same five surface layers that MakeAreaStatistics scans; their row counts are summed
            // into one figure.
            var flaechen = new[] { "Building", "Green", "Road", "Water", "VirtualArea" };

            var statistik = new He7NetworkStatistic
            {
                AnzahlAussengebiete = GetNumberOfItemsInElement("ExternalAreas", group),
                AnzahlEinzeleinleiter = GetNumberOfItemsInElement("PointSource", group),
                AnzahlFlaechen = GetNumberOfItemsInElements(flaechen, group),
                AnzahlRegenschreiber = GetNumberOfItemsInElement("Raingauge", group)
            };

            // The dialog is parented to the application's window and disposed, together with its
            // child shares, once the five steps finish.
            using (var progressBar = new ArcMapProgressDialogProgressBar(m_structure.Application.hWnd))
            {
                // Weights are listed in the order the steps run: manholes, pipes, areas and
                // external areas get one part each, and subnetwork detection gets five, so it
                // accounts for 5 of the 9 parts.
                progressBar.PrepareWeightedTaskSharing(1, 1, 1, 1, 5);

                // Each step gets its own share, created and disposed in turn; the blocks run in
                // the same order as the weights listed above.
                using (var childProgressBar = progressBar.CreateShareCoverer())
                {
                    MakeManholeStatistics(statistik, group, childProgressBar);
                }

                using (var childProgressBar = progressBar.CreateShareCoverer())
                {
                    MakePipeStatistics(statistik, group, childProgressBar);
                }

                using (var childProgressBar = progressBar.CreateShareCoverer())
                {
                    MakeAreaStatistics(statistik, group, childProgressBar);
                }

                using (var childProgressBar = progressBar.CreateShareCoverer())
                {
                    MakeExternalAreaStatistic(statistik, group, childProgressBar);
                }

                using (var childProgressBar = progressBar.CreateShareCoverer())
                {
                    CalculateSubnetworks(statistik, group, childProgressBar);
                }
            }

            // Sums only the link-type structures from the pipe table and the two outlet counts
            // from the manhole step; shafts, storage shafts and soakaways are not part of this
            // total. It must stay after the steps above, which set these fields.
            statistik.AnzahlElemente = statistik.AnzahlHaltungen + statistik.AnzahlGS + statistik.AnzahlPumpen +
                                         statistik.AnzahlWehre + statistik.AnzahlTorAuslaesse +
                                         statistik.AnzahlFreieAuslaesse +
                                         statistik.AnzahlSchieber + statistik.AnzahlQRegler + statistik.AnzahlHRegler +
                                         statistik.AnzahlDrosseln;

            return statistik;
        }

        /// <summary>
        /// Gets a row count in one of three ways: the whole table for no group or type All, the
        /// layer's selected feature count for Selection, and a database count under the group query
        /// filter for SingleGroup or MetaGroup.
        /// </summary>
        private int GetNumberOfItemsInElement(string elementName, IHe7GenericGroupFilter group)
        {
            var targetElement = m_structure[elementName];

            if (group == null || group.Type == EGroupFilterType.All)
            {
                return targetElement.RowCount;
            }

            if (group.Type == EGroupFilterType.Selection)
            {
                return targetElement.SelectedFeatureCount;
            }

            // The field list and group filter are built only on this path; the two earlier returns
            // never query the table.
            var fields = FogQueryConstructor.MakeFieldsList(targetElement, true, false);

            var query = He7GroupQueryHelper.MakeGroupQueryFilter(targetElement, group, false, fields);

            return targetElement.ESRITable.RowCount(query);
        }

        /// <summary>
        /// Builds a where clause that matches the selected object IDs of an element's feature
        /// layer. With no selected OIDs, the False clause of FogQueryConstructor is returned
        /// instead of an OID list.
        /// </summary>
        private string MakeSelectionQuery(IFogElement targetElement)
        {
            var oids = CartoUtils.GetSelectedOids(targetElement.ESRIFeatureLayer).ToArray();

            if (!oids.Any())
            {
                return FogQueryConstructor.False(targetElement);
            }

            return FogQueryConstructor.OidInList(targetElement, oids);
        }

        /// <summary>
        /// Adds the per-element counts using the same group rule. For example, 120 buildings, 40
        /// green, 35 roads, 0 water and 5 virtual areas give 200.
        /// </summary>
        private int GetNumberOfItemsInElements(IEnumerable<string> elementNames, IHe7GenericGroupFilter group)
        {
            return elementNames.Sum(elementName => GetNumberOfItemsInElement(elementName, group));
        }

        /// <summary>
        /// Counts rows of the Outlet table whose OutletID is one of the given IDs, split by the
        /// OneWay field. When oneWay is true it counts rows where OneWay is non-zero; when false,
        /// rows where it is zero. MakeManholeStatistics calls it twice with the same IDs to fill
        /// the two outlet figures.
        /// </summary>
        private int GetNumbersOfOutlets(bool oneWay, string[] outletIds)
        {
            // No IDs means no outlet manholes were scanned, so the count is 0 without querying the
            // Outlet table.
            if (outletIds.Length == 0)
            {
                return 0;
            }

            var outletName = "Outlet";
            var targetElement = m_structure[outletName];
            var targetTable = targetElement.ESRITable;

            var oneWayCondition = oneWay
                ? FogQueryConstructor.FieldIsNotEqual(targetElement, "OneWay", 0)
                : FogQueryConstructor.FieldEquals(targetElement, "OneWay", 0);

            var idQuery = FogQueryConstructor.IdFieldInList(targetElement, "OutletID", outletIds);

            var oneWayQuery = FogQueryConstructor.And(oneWayCondition, idQuery);

            var filter = GdbUtils.CreateQueryFilter(string.Empty, oneWayQuery);

            return GdbUtils.GetRowCount(targetTable, filter);
        }

        /// <summary>
        /// Scans the Pipe table, whose rows carry a StructureType and may also be H or Q
        /// controllers. It classifies each row while gathering length, invert level, slope, volume
        /// and sanitary catchment figures. Minimum and maximum accumulators start at the opposite
        /// extreme of double, so a figure that no row supplies is written out as double.MinValue or
        /// double.MaxValue.
        /// </summary>
        private void MakePipeStatistics(He7NetworkStatistic statistic, IHe7GenericGroupFilter group, IFogProgressBar progressBar)
        {
            const string elementName = "Pipe";

            var targetElement = m_structure[elementName];
            // Selection mode is applied through the cursor option below, not through the query,
            // which stays null in that case.
            var isSelectedModelElements = group != null && group.Type == EGroupFilterType.Selection;

            double length = 0;
            double rohrgefaelleMax = double.MinValue;
            double rohrgefaelleMin = double.MaxValue;
            // Slope is averaged weighted by length: the product collects slope times length, and
            // the divisor collects the lengths of the same rows.
            double rohrgefaelleProduct = 0.0;
            double rohrgefaelleDivisor = 0.0;

            double lengthMax = double.MinValue;
            double lengthMin = double.MaxValue;

            double sohlhoeheMax = double.MinValue;
            double sohlhoeheMin = double.MaxValue;

            double sanitaryCatchmentArea = 0;
            double pipeVolume = 0;

            int pipeCount = 0;
            int outletCount = 0;
            int valveCount = 0;
            int orificeCount = 0;
            int pumpCount = 0;
            int throttleCount = 0;
            int hRegler = 0;
            int qRegler = 0;

            #region Initialize Query

            // Here controllerLayer is the HController table and outletLayer is the QController
            // table. Their IDs feed the hRegler and qRegler counts respectively.
            var controllerLayer = m_structure["HController"];
            var outletLayer = m_structure["QController"];

            // These are the IDs of every controller in the model, regardless of group. A pipe row
            // whose PipeID appears here is counted as a controller instead of by its
            // StructureType.
            var heRegelIds = GetAllElementIds(outletLayer);
            var heReglerIds = GetAllElementIds(controllerLayer);

            // Used only for rows whose structure type is Pipe, to turn cross-section area times
            // length into volume.
            IHeCrossSectionAreaCalculator crossSectionCalculator = new He7CrossSectionCalculator(m_structure);

            IQueryFilter query;

            // For a group, the pipe table is filtered by the union of the group members of the
            // pipe table and of every structure and controller layer. These IDs are matched
            // against the pipe table's ID field, so a structure that belongs to the group brings
            // its pipe-table row along.
            if (group != null && (group.Type == EGroupFilterType.MetaGroup || group.Type == EGroupFilterType.SingleGroup))
            {
                var weirLayer = m_structure["Weir"];
                var orificeLayer = m_structure["Orifice"];
                var pumpLayer = m_structure["Pump"];
                var valveLayer = m_structure["Valve"];
                var throttleLayer = m_structure["Throttle"];

                var validPipeIds = He7GroupQueryHelper.GetGroupItems(targetElement, group, false);
                var validWeirIds = He7GroupQueryHelper.GetGroupItems(weirLayer, group, false);
                var validOrificeIds = He7GroupQueryHelper.GetGroupItems(orificeLayer, group, false);
                var validPumpIds = He7GroupQueryHelper.GetGroupItems(pumpLayer, group, false);
                var validValveIds = He7GroupQueryHelper.GetGroupItems(valveLayer, group, false);
                var validThrottleIds = He7GroupQueryHelper.GetGroupItems(throttleLayer, group, false);
                var validHReglerIds = He7GroupQueryHelper.GetGroupItems(controllerLayer, group, false);
                var validQReglerIds = He7GroupQueryHelper.GetGroupItems(outletLayer, group, false);

                validPipeIds.UnionWith(validWeirIds);
                validPipeIds.UnionWith(validOrificeIds);
                validPipeIds.UnionWith(validPumpIds);
                validPipeIds.UnionWith(validValveIds);
                validPipeIds.UnionWith(validThrottleIds);
                validPipeIds.UnionWith(validHReglerIds);
                validPipeIds.UnionWith(validQReglerIds);

                // An empty union produces the False clause, so a group with no members yields no
                // rows.
                var filter = validPipeIds.Count > 0
                    ? FogQueryConstructor.IdFieldInList(targetElement, targetElement.Fields.IDFieldName, validPipeIds)
                    : FogQueryConstructor.False(targetElement);

                query = GdbUtils.CreateQueryFilter(string.Empty, filter);
            }
            else
            {
                // The query is null for no group, for All and for Selection; Selection is narrowed
                // by the cursor option instead.
                query = null;
            }

            #endregion

            // The total for the progress bar is the row count under the same query object that the
            // cursor uses.
            progressBar.Initialize(targetElement.DisplayName, targetElement.ESRITable.RowCount(query));
            // Selection mode reads from the feature layer with CursorOptions.Selected, so only
            // selected features are visited; other modes read from the element with the query.
            using (var cursor = isSelectedModelElements
                ? FOGCursor.MakeSearchCursor(targetElement.ESRIFeatureLayer, query, true,
                    Interfaces.CursorOptions.Selected)
                : FOGCursor.MakeSearchCursor(targetElement, query, true))
                foreach (var row in cursor.Rows)
                {
                    var rowId = targetElement.GetRowValue<string>(row, "PipeID");

                    // A missing StructureType is treated as an ordinary pipe, both for counting
                    // and for the volume rule below.
                    var structureType = targetElement.GetNullableRowValue<HePipeStructureType> (row, "StructureType").GetValueOrDefault(HePipeStructureType.Pipe);

                    // HController membership is tested first, so an ID present in both controller
                    // tables is counted as an H controller only.
                    if (heReglerIds.Contains(rowId))
                    {
                        hRegler++;
                    }
                    else if (heRegelIds.Contains(rowId))
                    {
                        qRegler++;
                    }
                    else
                    {
                        // Weir rows go to outletCount, which is written to AnzahlWehre. Any type
                        // not listed, including Pipe, counts as a pipe.
                        switch (structureType)
                        {
                            case HePipeStructureType.Orifice:
                                orificeCount++;
                                break;
                            case HePipeStructureType.Pump:
                                pumpCount++;
                                break;
                            case HePipeStructureType.Throttle:
                                throttleCount++;
                                break;
                            case HePipeStructureType.Valve:
                                valveCount++;
                                break;
                            case HePipeStructureType.Weir:
                                outletCount++;
                                break;
                            default:
                                pipeCount++;
                                break;
                        }
                    }

                    // Length statistics cover every row that has a length, structures and
                    // controllers included, not only pipes.
                    var length1 = targetElement.GetNullableRowValue<double>(row, "Length");

                    if (length1.HasValue)
                    {
                        length += length1.Value;
                        lengthMax = Math.Max(lengthMax, length1.Value);
                        lengthMin = Math.Min(lengthMin, length1.Value);

                        // Volume example: a pipe with cross-section area 0.785 and length 40 adds
                        // 31.4. Rows for which the calculator returns no area add nothing.
                        if (structureType == HePipeStructureType.Pipe)
                        {
                            var crossSection = crossSectionCalculator.GetArea(row);
                            if (crossSection.HasValue)
                            {
                                pipeVolume += crossSection.Value * length1.Value;
                            }
                        }
                    }

                    // The invert range takes both ends of each row, so the minimum and maximum
                    // span start and end levels together.
                    var sohlhoeheAnfang = targetElement.GetNullableRowValue<double>(row, "FromLevel");
                    if (sohlhoeheAnfang.HasValue)
                    {
                        sohlhoeheMax = Math.Max(sohlhoeheMax, sohlhoeheAnfang.Value);
                        sohlhoeheMin = Math.Min(sohlhoeheMin, sohlhoeheAnfang.Value);
                    }

                    var sohlhoeheEnde = targetElement.GetNullableRowValue<double>(row, "ToLevel");
                    if (sohlhoeheEnde.HasValue)
                    {
                        sohlhoeheMax = Math.Max(sohlhoeheMax, sohlhoeheEnde.Value);
                        sohlhoeheMin = Math.Min(sohlhoeheMin, sohlhoeheEnde.Value);
                    }

                    // Slope needs both levels and a positive length; the length test prevents
                    // division by zero.
                    if (length1.HasValue && length1.Value > 0.0 && sohlhoeheAnfang.HasValue && sohlhoeheEnde.HasValue)
                    {
                        // Slope is in percent and positive when the start level is above the end.
                        // For example, FromLevel 10.5, ToLevel 10.0 and Length 50 give 100 * 0.5 /
                        // 50 = 1.0.
                        var rohrgefaellle = 100.0 * (sohlhoeheAnfang.Value - sohlhoeheEnde.Value) / length1.Value;
                        rohrgefaelleMax = Math.Max(rohrgefaelleMax, rohrgefaellle);
                        rohrgefaelleMin = Math.Min(rohrgefaelleMin, rohrgefaellle);
                        // Weighted mean example: 1.0 over length 50 and 3.0 over length 150 give
                        // (50 + 450) / 200 = 2.5.
                        rohrgefaelleProduct += rohrgefaellle * length1.Value;
                        rohrgefaelleDivisor += length1.Value;
                    }

                    var sanitaryCatchmentArea1 = targetElement.GetNullableRowValue<double>(row, "TotalSanitaryCatchmentArea");
                    if (sanitaryCatchmentArea1.HasValue)
                    {
                        sanitaryCatchmentArea += sanitaryCatchmentArea1.Value;
                    }

                    progressBar.Step();
                }

            statistic.AnzahlHaltungen = pipeCount;
            statistic.AnzahlWehre = outletCount;
            statistic.AnzahlDrosseln = throttleCount;
            statistic.AnzahlPumpen = pumpCount;
            statistic.AnzahlSchieber = valveCount;
            statistic.AnzahlGS = orificeCount;
            statistic.AnzahlQRegler = qRegler;
            statistic.AnzahlHRegler = hRegler;

            // With no row qualifying for a slope, the mean is 0.0, while RohrgefaelleMax and
            // RohrgefaelleMin keep their sentinel values.
            statistic.RohrgefaelleMittel = rohrgefaelleDivisor > 0 ? rohrgefaelleProduct / rohrgefaelleDivisor : 0.0;
            statistic.LaengeKanalnetz = length;
            statistic.RohrgefaelleMax = rohrgefaelleMax;
            statistic.RohrgefaelleMin = rohrgefaelleMin;
            statistic.RohrlaengeMax = lengthMax;
            statistic.RohrlaengeMin = lengthMin;

            statistic.RohrsohleMax = sohlhoeheMax;
            statistic.RohrsohleMin = sohlhoeheMin;

            statistic.SanitaryCatchmentArea = sanitaryCatchmentArea;

            statistic.RohrVolumen = pipeVolume;
        }

        /// <summary>
        /// Scans the Manhole table, sorting each row by its Storage, Outlet and Soakaway flags and
        /// collecting the ranges of bottom, cover and surface levels. Rows flagged Outlet are not
        /// counted here. Instead, their ManholeIDs are looked up afterwards in the Outlet table to
        /// split them into free and one-way outlets.
        /// </summary>
        private void MakeManholeStatistics(He7NetworkStatistic statistic, IHe7GenericGroupFilter group, IFogProgressBar progressBar)
        {
            const string elementName = "Manhole";

            var targetElement = m_structure[elementName];
            var isSelectedModelElements = group != null && group.Type == EGroupFilterType.Selection;

            #region Operating

            double bottomHeightMin = double.MaxValue;
            double bottomHeightMax = double.MinValue;
            double coverHeightMin = double.MaxValue;
            double coverHeightMax = double.MinValue;
            double terrainHeightMin = double.MaxValue;
            double terrainHeightMax = double.MinValue;

            int shaftCount = 0;
            int storageCount = 0;
            int soakwayCount = 0;

            // ManholeIDs of outlet rows, later used as OutletID values against the Outlet table.
            List<string> connectedToOutletIds = new List<string>();

            #endregion

            #region Initialize Query

            IQueryFilter query;

            if (group != null)
            {
                // For a group, manholes are filtered by the union of the group members of the
                // Manhole, Soakaway, Basin and Outlet layers, matched on the manhole ID field. An
                // empty union gives the False clause and no rows.
                if (group.Type == EGroupFilterType.SingleGroup || group.Type == EGroupFilterType.MetaGroup)
                {
                    var basinLayer = m_structure["Basin"];
                    var soakawayLayer = m_structure["Soakaway"];
                    var outletLayer = m_structure["Outlet"];

                    var validManholeIds = He7GroupQueryHelper.GetGroupItems(targetElement, group, false);
                    var validSoakawayIds = He7GroupQueryHelper.GetGroupItems(soakawayLayer, group, false);
                    var validBasinIds = He7GroupQueryHelper.GetGroupItems(basinLayer, group, false);
                    var validOutletIds = He7GroupQueryHelper.GetGroupItems(outletLayer, group, false);

                    validManholeIds.UnionWith(validSoakawayIds);
                    validManholeIds.UnionWith(validBasinIds);
                    validManholeIds.UnionWith(validOutletIds);

                    var filter = validManholeIds.Count > 0
                        ? FogQueryConstructor.IdFieldInList(targetElement, targetElement.Fields.IDFieldName, validManholeIds)
                        : FogQueryConstructor.False(targetElement);

                    query = GdbUtils.CreateQueryFilter(string.Empty, filter);
                }
                else
                {
                    // Selection uses a null query here and is narrowed by the cursor option below.
                    query = null;
                }
            }
            else
            {
                query = null;
            }

            #endregion

            progressBar.Initialize(targetElement.DisplayName, targetElement.ESRITable.RowCount(query));
            using (var cursor = isSelectedModelElements
                ? FOGCursor.MakeSearchCursor(targetElement.ESRIFeatureLayer, query, true,
                    Interfaces.CursorOptions.Selected)
                : FOGCursor.MakeSearchCursor(targetElement, query, true))
                foreach (var row in cursor.Rows)
                {
                    // A missing flag counts as false.
                    var isStorage = targetElement.GetNullableRowValue<bool>(row, "Storage").GetValueOrDefault();
                    var isOutlet = targetElement.GetNullableRowValue<bool>(row, "Outlet").GetValueOrDefault();
                    var isSoakaway = targetElement.GetNullableRowValue<bool>(row, "Soakaway").GetValueOrDefault();

                    // Flags are tested in priority order Storage, Outlet, Soakaway. A row flagged
                    // both Storage and Outlet counts as storage and is not passed to the outlet
                    // lookup. Rows with none of the flags count as plain shafts.
                    if (isStorage)
                    {
                        storageCount++;
                    }
                    else if (isOutlet)
                    {
                        var manholeId = targetElement.GetRowValue<string>(row, "ManholeID");
                        connectedToOutletIds.Add(manholeId);
                    }
                    else if (isSoakaway)
                    {
                        soakwayCount++;
                    }
                    else
                    {
                        shaftCount++;
                    }

                    // Level ranges include every manhole row, whatever its kind.
                    var bottomHeight = targetElement.GetNullableRowValue<double>(row, "BottomLevel");

                    var topHeight = targetElement.GetNullableRowValue<double>(row, "TopLevel");

                    var terrainHeight = targetElement.GetNullableRowValue<double>( row, "SurfaceLevel");

                    if (bottomHeight.HasValue)
                    {
                        bottomHeightMin = Math.Min(bottomHeightMin, bottomHeight.Value);
                        bottomHeightMax = Math.Max(bottomHeightMax, bottomHeight.Value);
                    }

                    if (topHeight.HasValue)
                    {
                        coverHeightMin = Math.Min(coverHeightMin, topHeight.Value);
                        coverHeightMax = Math.Max(coverHeightMax, topHeight.Value);
                    }

                    if (terrainHeight.HasValue)
                    {
                        terrainHeightMin = Math.Min(terrainHeightMin, terrainHeight.Value);
                        terrainHeightMax = Math.Max(terrainHeightMax, terrainHeight.Value);
                    }

                    progressBar.Step();
                }

            statistic.AnzahlSchaechte = shaftCount;
            statistic.AnzahlSpeicherschaechte = storageCount;
            statistic.AnzahlVersickerungselemente = soakwayCount;
            // Both calls use the same outlet IDs: OneWay zero counts as a free outlet, non-zero as
            // a one-way outlet.
            statistic.AnzahlFreieAuslaesse = GetNumbersOfOutlets(false, connectedToOutletIds.ToArray());
            statistic.AnzahlTorAuslaesse = GetNumbersOfOutlets(true, connectedToOutletIds.ToArray());

            // If no row supplies a level, the matching minimum stays double.MaxValue and the
            // maximum stays double.MinValue.
            statistic.SchachtsohleMin = bottomHeightMin;
            statistic.SchachtsohleMax = bottomHeightMax;
            statistic.DeckelhoeheMin = coverHeightMin;
            statistic.DeckelhoeheMax = coverHeightMax;
            statistic.GelaendeMin = terrainHeightMin;
            statistic.GelaendeMax = terrainHeightMax;
        }

        /// <summary>
        /// Sums the geometric area of the external area features in the chosen scope and stores it
        /// scaled by 0.0001. The area comes straight from each feature shape, without the
        /// projection that GetAreaFromShape applies to geographic coordinates.
        /// </summary>
        private void MakeExternalAreaStatistic(He7NetworkStatistic statistic, IHe7GenericGroupFilter group,
            IFogProgressBar progressBar)
        {
            const string elementName = "ExternalAreas";

            var targetElement = m_structure[elementName];

            var isSelectedModelElements = group != null && group.Type == EGroupFilterType.Selection;

            var fields = FogQueryConstructor.MakeFieldsList(targetElement, true, true);
            var query = He7GroupQueryHelper.MakeGroupQueryFilter(targetElement, group, false, fields);

            double externAreas = 0.0;
            progressBar.Initialize(targetElement.DisplayName, targetElement.ESRITable.RowCount(query));

            using (var externalAreasCursor = isSelectedModelElements
                ? FOGCursor.MakeSearchCursor(targetElement.ESRIFeatureLayer, query, true,
                    Interfaces.CursorOptions.Selected)
                : FOGCursor.MakeSearchCursor(targetElement, query, true))
                foreach (var feature in externalAreasCursor.Features)
                {
                    // Each shape must implement IArea; the cast fails for any other geometry.
                    var shape2 = (IArea)feature.Shape;
                    externAreas += shape2.Area;

                    progressBar.Step();
                }

            // Scale example: shapes totalling 25,000 square units give 2.5, which is hectares when
            // the units are metres.
            statistic.FlaecheAussengebiete = externAreas * 0.0001;
        }

        /// <summary>
        /// Scans the five surface layers and adds each feature's area to totals in the shared
        /// statistic. The totals are split by connection to a storm inlet, by the NoRunoff flag and
        /// by the sealed or unsealed type of the feature's runoff parameter set. Totals are
        /// increased with +=, so they build on whatever the statistic held before the call.
        /// </summary>
        private void MakeAreaStatistics(He7NetworkStatistic statistic, IHe7GenericGroupFilter group, IFogProgressBar progressBar)
        {
            var areaLayers = new List<string>();

            // Check Areas
            areaLayers.Add("Building");
            areaLayers.Add("Green");
            areaLayers.Add("Road");
            areaLayers.Add("Water");
            areaLayers.Add("VirtualArea");

            // Read once before the layer loop; it maps parameter set names to their area type for
            // the lookups below.
            var areaTypesOfParameters = GetAreaTypeOfRunoffParameters();

            // Six equal shares are prepared, and each layer below takes one of them.
            progressBar.PrepareSimpleTaskSharing(6);

            bool isSelectedModelElements = group != null && group.Type == EGroupFilterType.Selection;

            foreach (var areaLayerName in areaLayers)
            {
                var layer = m_structure[areaLayerName];

                // Unlike the pipe and manhole steps, the area layers use the group query helper
                // directly for every group type.
                var query = He7GroupQueryHelper.MakeGroupQueryFilter(layer, group, false, string.Empty);

                using (var childProgressBar = progressBar.CreateShareCoverer())
                {
                    childProgressBar.Initialize(layer.DisplayName, layer.ESRITable.RowCount(query));

                    using (var cursor = isSelectedModelElements
                        ? FOGCursor.MakeSearchCursor(layer.ESRIFeatureLayer, query, true,
                            Interfaces.CursorOptions.Selected)
                        : FOGCursor.MakeSearchCursor(layer, query, true))
                        foreach (var feature in cursor.Features)
                        {
                            var useModelArea = false;

                            // Virtual areas always use their stored ModelArea. Other layers use it
                            // only when ModelAreaEnabled is true and otherwise measure the shape.
                            if (areaLayerName == "VirtualArea")
                            {
                                useModelArea = true;
                            }
                            else
                            {
                                useModelArea = layer.GetNullableRowValue<bool>(feature, "ModelAreaEnabled")
                                    .GetValueOrDefault();
                            }

                            // A missing ModelArea counts as 0, and the result is scaled by 0.0001
                            // like the external areas; for example, 3,500 gives 0.35.
                            var area = useModelArea ? layer.GetNullableRowValue<double>(feature, "ModelArea").GetValueOrDefault() : GetAreaFromShape(feature.Shape);
                            area *= 0.0001;

                            // A feature counts as connected when its StormInletID is non-empty.
                            var isConnected = !string.IsNullOrEmpty(layer.GetRowValue<string>(feature, "StormInletID"));
                            var noRunoff = layer.GetNullableRowValue<bool>(feature, "NoRunoff").GetValueOrDefault();
                            var areaType = default(He7AreaType?);

                            var parameterSetId = layer.GetRowValue<string>(feature, "ParameterSetId");
                            // An unknown or empty ParameterSetId leaves areaType null, and so does
                            // a parameter set whose Type is null.
                            if (!string.IsNullOrEmpty(parameterSetId) && areaTypesOfParameters.ContainsKey(parameterSetId))
                            {
                                areaType = areaTypesOfParameters[parameterSetId];
                            }

                            statistic.FlaecheGesamt += area;
                            if (isConnected)
                            {
                                statistic.FlaecheGesamtConnected += area;
                                // The overall active total needs a known area type and no NoRunoff
                                // flag. A type other than Sealed or Unsealed still counts here,
                                // although it is booked below as without parameters.
                                if (!noRunoff && areaType != null)
                                {
                                    statistic.FlaecheGesamtConnectedAndActive += area;
                                }
                            }

                            // Example: a connected area of 0.2 that is sealed, with NoRunoff
                            // false, adds 0.2 to FlaecheGesamt, FlaecheGesamtConnected and
                            // FlaecheGesamtConnectedAndActive, and to the three
                            // FlaecheUndurchlaessig figures.
                            if (areaType.HasValue)
                            {
                                switch (areaType.Value)
                                {
                                    case He7AreaType.Sealed:
                                        statistic.FlaecheUndurchlaessig += area;

                                        if (isConnected)
                                        {
                                            statistic.FlaecheUndurchlaessigConnected += area;

                                            if (!noRunoff)
                                            {
                                                statistic.FlaecheUndurchlaessigConnectedAndActive += area;
                                            }
                                        }

                                        break;
                                    case He7AreaType.Unsealed:
                                        statistic.FlaecheDurchlaessig += area;

                                        if (isConnected)
                                        {
                                            statistic.FlaecheDurchlaessigConnected += area;

                                            if (!noRunoff)
                                            {
                                                statistic.FlaecheDurchlaessigConnectedAndActive += area;
                                            }
                                        }

                                        break;
                                    // Other area types are booked as without parameters, a
                                    // category that has a connected total but no active total.
                                    default:
                                        statistic.FlaecheOhneParameter += area;

                                        if (isConnected)
                                        {
                                            statistic.FlaecheOhneParameterConnected += area;
                                        }

                                        break;
                                }
                            }
                            else
                            {
                                statistic.FlaecheOhneParameter += area;

                                if (isConnected)
                                {
                                    statistic.FlaecheOhneParameterConnected += area;
                                }
                            }

                            childProgressBar.Step();
                        }
                }
            }
        }

        /// <summary>
        /// Returns the polygon area of a shape. Shapes in a geographic coordinate system are first
        /// projected into the structure's calculation spatial reference, so the area is not
        /// measured in degrees.
        /// </summary>
        private double GetAreaFromShape(IGeometry areaShape)
        {
            if (areaShape.SpatialReference is IGeographicCoordinateSystem)
            {
                areaShape = GeometryUtils.CopyAndProject(areaShape, m_structure.CalculationSpatialReference);
            }

            return ((IArea)areaShape).Area;
        }

        /// <summary>
        /// Passes pipe and manhole where clauses for the chosen scope to the subnetwork detector
        /// and copies its two results. In every branch, the manhole clause includes the condition
        /// that Outlet is true.
        /// </summary>
        private void CalculateSubnetworks(He7NetworkStatistic statistic, IHe7GenericGroupFilter group, IFogProgressBar progressBar)
        {
            var subnetworksDetector = new He7SubnetworksDetector(m_structure) { ProgressBar = progressBar };

            string pipeFilter;
            string manholeFilter;

            var manholeLayer = m_structure["Manhole"];

            // Selection: pipes and manholes are limited to their selected object IDs, and the
            // manhole clause is combined with the Outlet flag.
            if (group != null && group.Type == EGroupFilterType.Selection)
            {
                var pipeLayer = m_structure["Pipe"];
                pipeFilter = MakeSelectionQuery(pipeLayer);
                manholeFilter = MakeSelectionQuery(manholeLayer);
                var outletFilter = FogQueryConstructor.FieldIsTrue(manholeLayer, "Outlet");

                manholeFilter = FogQueryConstructor.And(manholeFilter, outletFilter);
            }
            else if (group != null && (group.Type == EGroupFilterType.SingleGroup || group.Type == EGroupFilterType.MetaGroup))
            {
                // Groups: the manhole clause matches the group's Outlet member IDs against
                // ManholeID; no members give the False clause.
                pipeFilter = He7GroupQueryHelper.MakeGroupQuery(m_structure["Pipe"], group, true);

                var validOutlets = He7GroupQueryHelper.GetGroupItems(m_structure["Outlet"], group, false);

                manholeFilter = validOutlets.Count < 1
                    ? FogQueryConstructor.False(manholeLayer)
                    : FogQueryConstructor.IdFieldInList(manholeLayer, "ManholeID", validOutlets);

                var outletFilter = FogQueryConstructor.FieldIsTrue(manholeLayer, "Outlet");

                manholeFilter = FogQueryConstructor.And(manholeFilter, outletFilter);
            }
            else
            {
                // No group or All: the manhole clause takes every outlet manhole, and the pipe
                // filter is null.
                manholeFilter = FogQueryConstructor.FieldIsTrue(manholeLayer, "Outlet");
                pipeFilter = null;
            }

            subnetworksDetector.CalcNumberOfSubnetworks(pipeFilter, manholeFilter);

            // Subnetze is the detector's count of subnetworks with an issue, and
            // SubnetzeOhneAuslass is its count of subnetworks without an outlet.
            statistic.Subnetze = subnetworksDetector.SubnetworksCountWithIssue;
            statistic.SubnetzeOhneAuslass = subnetworksDetector.SubnetworksWithoutOutletCount;
        }

        /// <summary>
        /// Maps each runoff parameter set name to its area type, keeping the first row when a name
        /// occurs more than once. A null Type is stored as a null value, which MakeAreaStatistics
        /// treats like a missing set.
        /// </summary>
        private IDictionary<string, He7AreaType?> GetAreaTypeOfRunoffParameters()
        {
            var result = new Dictionary<string, He7AreaType?>();

            var parameterLayer = m_structure["RunoffParameters"];
            using (var parameterCursor = FOGCursor.MakeSearchCursor(parameterLayer, null, true))
                foreach (var row in parameterCursor.Rows)
                {
                    var type = parameterLayer.GetNullableRowValue<He7AreaType>(row, "Type");
                    var name = parameterLayer.GetRowValue<string>(row, "Name");

                    if (!result.ContainsKey(name))
                    {
                        result.Add(name, type);
                    }
                }

            return result;
        }

        /// <summary>
        /// Collects the distinct non-empty values of an element's ID field across the whole table,
        /// ignoring any group or selection.
        /// </summary>
        private HashSet<string> GetAllElementIds(IFogElement element)
        {
            var result = new HashSet<string>();

            var idField = element.Fields.IDFieldName;

            using (var cursor = FOGCursor.MakeSearchCursor(element, null, true))
                foreach (var row in cursor.Rows)
                {
                    var id = element.GetRowValue<string>(row, idField);
                    if (!string.IsNullOrEmpty(id))
                    {
                        result.Add(id);
                    }
                }

            return result;
        }
    }
}
