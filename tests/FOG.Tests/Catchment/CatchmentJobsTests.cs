/*
 * Tests of the catchment jobs of a HystemExtran 7 project, each run against a fresh
 * He7ProjectFixture that the using block disposes at its end. A test builds its features with the
 * fixture's helpers, sets attributes through the element's SetRowValue and stores the feature,
 * runs one job, and then reads the rows back from the element's table by object id. The rectangle
 * helpers take their four numbers as the corners x1, y1, x2, y2, as the asserted areas bear out,
 * so every expected value below can be traced from those coordinates. Dialog-driven jobs are run
 * through fixture.Answer, whose handler fills in and confirms the named dialog.
 */
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Catchment;
using FOG.Project.HystemExtran7.Catchment.Assign.SimpleManual;
using FOG.Project.HystemExtran7.Catchment.Calculation;
using FOG.Project.HystemExtran7.Catchment.Construction;
using FOG.Project.HystemExtran7.Catchment.Division;
using FOG.Project.HystemExtran7.Catchment.RunoffConcentration;
using FOG.Project.HystemExtran7.Network.Statistics;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.Catchment
{
    /// <summary>
    /// Each fact stands alone: nothing is shared between tests but the static helper
    /// SelectedCatchmentOfP2, which builds into the fixture it is given.
    /// </summary>
    public class CatchmentJobsTests
    {
        [Fact]
        public void Dividing_site_areas_on_the_catchment_border_splits_a_building_lying_across_two_catchments()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // E1 and E2 share the border x = 10, and G1 (5..15 by 2..8, 60 square units)
                // straddles it, so the divider has exactly one building to split.
                fixture.AddArea("Catchment", "E1", 0, 0, 10, 10);
                fixture.AddArea("Catchment", "E2", 10, 0, 20, 10);
                fixture.AddArea("Building", "G1", 5, 2, 15, 8);
                // Parameters name the dividing element and the site layers to divide; Validate
                // runs before the divider gets them.
                var parameters = new He7SiteAreaDividerByElementParameters { DivisionElement = fixture.Structure["Catchment"] };
                parameters.SiteAreaElements.Add(fixture.Structure["Building"]);
                parameters.Validate();

                var divider = new He7SiteAreaDividerByElement { Structure = fixture.Structure, Parameters = parameters, Caption = "Divide" };
                divider.DivideAreas();

                // Each half is 5 wide and 6 high, so the two sorted areas are 30 and 30; a
                // building left whole would give the single area 60 and fail the Equal.
                var areas = fixture.Features("Building").Select(f => ((IArea)f.Shape).Area).OrderBy(a => a).ToList();
                Assert.Equal(new[] { 30.0, 30.0 }, areas);
                // UpdatedElements must report the Building element, since its features were
                // rewritten.
                Assert.Contains(fixture.Structure["Building"], divider.UpdatedElements);
            }
        }

        [Fact]
        public void Filling_a_catchment_with_green_areas_covers_what_the_buildings_leave_free()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // E1 is 100 square units and G1 (0..4 by 0..10) covers 40 of it, so the green fill
                // must be the remaining 6 by 10 strip.
                fixture.AddArea("Catchment", "E1", 0, 0, 10, 10);
                fixture.AddArea("Building", "G1", 0, 0, 4, 10);
                // The filler gets an intersection constructor factory and the scratch workspace
                // factory of the default ArcGIS workspace context; Structure and Parameters are
                // set before Fill is called.
                var filler = new He7CatchmentFillerWithAreas(new CatchmentIntersectionConstructorFactory(),
                                                             FOG.Common.ArcGisSystem.WorkspaceFactoryContext.Default.GetOrCreateScratchWorkspaceFactory())
                {
                    Structure = fixture.Structure,
                    Parameters = new He7CatchmentsFillingParameters { FillingAreaType = He7CatchmentFillingAreaType.Green, RunoffParameter = "Gruen" },
                };

                He7CatchmentFillReport report = filler.Fill();

                Assert.True(report.IsSuccess);
                IFogElement green = fixture.Structure["Green"];
                IFeature filled = Assert.Single(fixture.Features("Green"));
                // 100 minus 40 gives 60, compared to six decimal places because the area comes
                // from a geometry operation.
                Assert.Equal(60, ((IArea)filled.Shape).Area, 6);
                // The filled piece records the catchment it was cut from and takes RunoffParameter
                // as its parameter set id.
                Assert.Equal("E1", green.GetRowValue(filled, "OriginCatchment"));
                Assert.Equal("Gruen", green.GetRowValue(filled, "ParameterSetId"));
            }
        }

        [Fact]
        public void Filling_leaves_out_the_pieces_whose_share_of_the_model_area_stays_below_the_minimum()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // E1 is 20 by 10 (200) and G1 at x 8..12 takes 40 out of its middle, which leaves
                // two free pieces of 8 by 10, that is 80 each.
                fixture.AddArea("Catchment", "E1", 0, 0, 20, 10);
                fixture.AddArea("Building", "G1", 8, 0, 12, 10);
                IFogElement virtualAreas = fixture.Structure["VirtualArea"];
                IFeature virtualArea = fixture.AddArea("VirtualArea", "V1", 1, 1, 3, 3);
                // The virtual area counts by its ModelArea of 90, not by its 2 by 2 shape;
                // VirtualLocation false keeps it counted.
                virtualAreas.SetRowValue(virtualArea, "ModelArea", 90.0);
                virtualAreas.SetRowValue(virtualArea, "VirtualLocation", false);
                virtualArea.Store();
                var filler = new He7CatchmentFillerWithAreas(new CatchmentIntersectionConstructorFactory(),
                                                             FOG.Common.ArcGisSystem.WorkspaceFactoryContext.Default.GetOrCreateScratchWorkspaceFactory())
                {
                    Structure = fixture.Structure,
                    Parameters = new He7CatchmentsFillingParameters { FillingAreaType = He7CatchmentFillingAreaType.Green, RunoffParameter = "Gruen", MinimumArea = 50 },
                };

                // 70 of model area left on two pieces of 80: 35 each, below the minimum of 50.
                Assert.True(filler.Fill().IsSuccess);
                // No green feature is written, because both pieces fall below MinimumArea.
                Assert.Empty(fixture.Features("Green"));
            }
        }

        [Fact]
        public void A_new_housing_estate_gives_each_selected_catchment_a_sealed_and_an_unsealed_virtual_area()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // The catchment layer is shown so that the selection made on it can be read by the
                // constructor.
                fixture.ShowLayer("Catchment");
                // Only E1 is selected; E2 exists to show that an unselected catchment gets
                // nothing.
                fixture.Select("Catchment", fixture.AddArea("Catchment", "E1", 0, 0, 20, 10));
                fixture.AddArea("Catchment", "E2", 30, 0, 40, 10);
                var constructor = new He7NewHousingEstateConstructor
                {
                    Structure = fixture.Structure,
                    ConstructionParameters = new He7HousingEstateConstructionParameters
                    {
                        GlobalSealingDegree = 35, RunoffParameterSealed = "Dach", RunoffParameterUnsealed = "Gruen",
                    },
                };

                // E1 is 20 by 10, so its model area is 200: at a GlobalSealingDegree of 35 % the
                // sealed part is 70 and the unsealed part 130.
                constructor.ConstructForSelectedCatchments();

                IFogElement virtualAreas = fixture.Structure["VirtualArea"];
                // ToDictionary keys the virtual areas by parameter set and throws on a duplicate
                // key, so any areas written for E2 as well would fail the test here.
                var created = fixture.Features("VirtualArea")
                    .ToDictionary(f => (string)virtualAreas.GetRowValue(f, "ParameterSetId"), f => (double)virtualAreas.GetRowValue(f, "ModelArea"));
                // The sealed area takes RunoffParameterSealed ("Dach") and the unsealed one
                // RunoffParameterUnsealed ("Gruen").
                Assert.Equal(70, created["Dach"], 6);
                Assert.Equal(130, created["Gruen"], 6);
            }
        }

        [Fact]
        public void Automatic_assignment_links_a_catchment_to_the_storm_connection_point_inside_it()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature catchment = fixture.AddArea("Catchment", "E1", 0, 0, 10, 10);
                // R1 runs from (4,5) to (6,5) and lies wholly inside E1; R2, from x 40 to 42, lies
                // far outside it, so it can only be chosen if the method ignores containment.
                fixture.AddConnectionPoint("R1", 4, 5, 6, 5, HeSewerType.Storm);
                fixture.AddConnectionPoint("R2", 40, 5, 42, 5, HeSewerType.Storm);
                // The assigner takes catchments as sources, uses the closest-area method and
                // restricts the targets to storm connection points.
                var assigner = new He7BatchCatchmentAssigner(fixture.Structure)
                {
                    Options = new He7AutomaticAssigningOptions
                    {
                        AssignmentSourceType = AssignmentSourceType.Catchment,
                        Method = CatchmentAssigningMethod.ClosestArea,
                        AssignToStormConnectionPoints = true,
                    },
                };

                assigner.Assign();

                IFogElement catchments = fixture.Structure["Catchment"];
                // The catchment is read back by its object id, since the feature object in hand
                // was written before Assign ran.
                Assert.Equal("R1", catchments.GetRowValue(catchments.ESRITable.GetRow(catchment.OID), "StormInletID"));
            }
        }
    
        [Fact]
        public void Unassigning_a_locked_catchment_by_hand_lifts_its_lock()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFogElement catchments = fixture.Structure["Catchment"];
                IFeature catchment = fixture.AddArea("Catchment", "E1", 0, 0, 10, 10);
                // The catchment starts linked to R1 with LockedAssignment set; both values are
                // stored before the connection point exists.
                catchments.SetRowValue(catchment, "StormInletID", "R1");
                catchments.SetRowValue(catchment, "LockedAssignment", true);
                catchment.Store();
                fixture.AddConnectionPoint("R1", 4, 5, 6, 5, HeSewerType.Storm);
                // The sources map each element to the ids of its features to assign; here only E1
                // of the catchment element.
                var sources = new System.Collections.Generic.Dictionary<IFogElement, System.Collections.Generic.IEnumerable<string>> { { catchments, new[] { "E1" } } };

                // A null target means the sources are unassigned rather than linked to something
                // else.
                new He7SimpleManualAssigner(fixture.Structure).AssignSourcesToTarget(sources, null);

                IRow row = catchments.ESRITable.GetRow(catchment.OID);
                Assert.Null(catchments.GetRowValue(row, "StormInletID"));
                // A null lock value counts as unlocked, hence the ?? false.
                Assert.False(catchments.GetNullableRowValue<bool>(row, "LockedAssignment") ?? false);
            }
        }

        [Fact]
        public void Breaking_the_links_of_the_buildings_spares_a_building_drained_to_a_stormwater_treatment()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFogElement buildings = fixture.Structure["Building"];
                // G1 and G2 both drain to R1; only G2 carries StormwaterTreatmentID T1, which is
                // the one difference that SkipAreasWithStormwaterTreatmentConnection acts on.
                IFeature free = fixture.AddArea("Building", "G1", 0, 0, 4, 10);
                buildings.SetRowValue(free, "StormInletID", "R1");
                free.Store();
                IFeature treated = fixture.AddArea("Building", "G2", 5, 0, 9, 10);
                buildings.SetRowValue(treated, "StormInletID", "R1");
                buildings.SetRowValue(treated, "StormwaterTreatmentID", "T1");
                treated.Store();

                // The strategy is configured through its properties and then breaks the links of
                // every feature of the building element.
                new FOG.Project.HystemExtran7.Catchment.Connection.He7ConnectionCleaningStrategy
                {
                    Structure = fixture.Structure,
                    SkipAreasWithStormwaterTreatmentConnection = true,
                }.BreakAllConnections(buildings);

                // G1 loses its link while G2 keeps R1, because of the skip flag.
                Assert.Null(buildings.GetRowValue(buildings.ESRITable.GetRow(free.OID), "StormInletID"));
                Assert.Equal("R1", buildings.GetRowValue(buildings.ESRITable.GetRow(treated.OID), "StormInletID"));
            }
        }

        [Fact]
        public void Clearing_the_links_to_a_connection_point_clears_a_building_with_no_lock_value_and_spares_a_locked_one()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFogElement buildings = fixture.Structure["Building"];
                // G1 is linked to R1 with no LockedAssignment value ever written, while G2 is
                // linked and locked.
                IFeature free = fixture.AddArea("Building", "G1", 0, 0, 4, 10);
                buildings.SetRowValue(free, "StormInletID", "R1");
                free.Store();
                IFeature locked = fixture.AddArea("Building", "G2", 5, 0, 9, 10);
                buildings.SetRowValue(locked, "StormInletID", "R1");
                buildings.SetRowValue(locked, "LockedAssignment", true);
                locked.Store();

                ((IHe7CatchmentModel)fixture.Structure.Catchment.CatchmentModel).CreateRunoffSourceDataset(buildings).NullifyConnectionPointReferences(
                    new[] { "R1" }, new FOG.Common.ProgressBars.DummyProgressBar(), new FOG.Project.HystemExtran7.Catchment.Assign.He7NullifyConnectionPointReferenceOptions());

                // A missing lock value does not protect the link, but a true one does.
                Assert.Null(buildings.GetRowValue(buildings.ESRITable.GetRow(free.OID), "StormInletID"));
                Assert.Equal("R1", buildings.GetRowValue(buildings.ESRITable.GetRow(locked.OID), "StormInletID"));
            }
        }

        [Fact]
        public void Breaking_the_links_of_the_selected_buildings_with_none_selected_keeps_their_lines()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // The building layer is shown, yet nothing on it is selected, so the area
                // selection is empty.
                fixture.ShowLayer("Building");
                // The pipe H1 runs from S1 (20,5) to S2 (30,5); the building linked to it gets its
                // connection line first, so that the test has a line that could be lost.
                fixture.AddPipe("H1", fixture.AddManhole("S1", 20, 5, 10.5), fixture.AddManhole("S2", 30, 5, 10.2));
                IFogElement buildings = fixture.Structure["Building"];
                IFeature building = fixture.AddArea("Building", "G1", 0, 0, 4, 10);
                buildings.SetRowValue(building, "StormInletID", "H1");
                building.Store();
                new FOG.Project.HystemExtran7.Catchment.Connection.He7ConnectionGeometryBuilderWorkflow(fixture.Structure, "Build connection geometries")
                    .BuildForAll(new FOG.Common.ProgressBars.DummyProgressBar());

                // IsAreaSelection limits the break to the selected areas, and
                // OverrideLockedConnections would ignore locks, but with no selection there is
                // nothing to act on.
                new FOG.Project.HystemExtran7.Catchment.Connection.He7ConnectionCleaningStrategy
                {
                    Structure = fixture.Structure,
                    IsAreaSelection = true,
                    OverrideLockedConnections = true,
                }.BreakAllConnections(buildings);

                // Both the link to H1 and the single connection line survive.
                Assert.Equal("H1", buildings.GetRowValue(buildings.ESRITable.GetRow(building.OID), "StormInletID"));
                Assert.Single(fixture.Features("ConnectionLine"));
            }
        }

        [Fact]
        public void The_catchment_calculation_hands_the_catchment_link_on_to_its_buildings_and_measures_the_coverage()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFogElement catchments = fixture.Structure["Catchment"];
                // E1 (100 square units) drains to R1; G1 covers 40 of it and has no link of its
                // own yet.
                IFeature catchment = fixture.AddArea("Catchment", "E1", 0, 0, 10, 10);
                catchments.SetRowValue(catchment, "StormInletID", "R1");
                catchment.Store();
                fixture.AddConnectionPoint("R1", 4, 5, 6, 5, HeSewerType.Storm);
                IFeature building = fixture.AddArea("Building", "G1", 0, 0, 4, 10);

                // The factory builds the area calculator for the structure, and CatchmentSet All
                // asks for every catchment.
                IFogSimpleMessages messages = new He7AreaCalculatorFactory(fixture.Structure).Create()
                    .Calculate(new He7AreaCalculationParameters { CatchmentSet = ECatchmentSet.All });

                // An empty message list means that the calculation reported no problem.
                Assert.Empty(messages);
                IFogElement buildings = fixture.Structure["Building"];
                // The building inherits the catchment's StormInletID R1.
                Assert.Equal("R1", buildings.GetRowValue(buildings.ESRITable.GetRow(building.OID), "StormInletID"));
                // The coverage degree is 40 of 100 square units, stored as the percentage 40.0.
                Assert.Equal(40.0, catchments.GetRowValue(catchments.ESRITable.GetRow(catchment.OID), "AreaCoverageDegree"));
            }
        }

        [Fact]
        public void The_catchment_calculation_counts_a_virtual_area_but_not_a_virtual_location()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFogElement catchments = fixture.Structure["Catchment"];
                IFeature catchment = fixture.AddArea("Catchment", "E1", 0, 0, 10, 10);
                catchments.SetRowValue(catchment, "StormInletID", "R1");
                catchment.Store();
                fixture.AddConnectionPoint("R1", 4, 5, 6, 5, HeSewerType.Storm);
                IFogElement virtualAreas = fixture.Structure["VirtualArea"];
                // V1 is only 2 by 2 on the map, but its ModelArea of 30 is what counts, so the
                // coverage comes from the attribute, not from the shape.
                IFeature area = fixture.AddArea("VirtualArea", "V1", 1, 1, 3, 3);
                virtualAreas.SetRowValue(area, "ModelArea", 30.0);
                area.Store();
                // V2 carries a ModelArea of 50 but is marked as a VirtualLocation.
                IFeature location = fixture.AddArea("VirtualArea", "V2", 6, 6, 8, 8);
                virtualAreas.SetRowValue(location, "ModelArea", 50.0);
                virtualAreas.SetRowValue(location, "VirtualLocation", true);
                location.Store();

                IFogSimpleMessages messages = new He7AreaCalculatorFactory(fixture.Structure).Create()
                    .Calculate(new He7AreaCalculationParameters { CatchmentSet = ECatchmentSet.All });

                Assert.Empty(messages);
                // Only V1's 30 of the 100 square units counts, giving 30; had V2 counted, the
                // result would have been 80.
                Assert.Equal(30.0, catchments.GetRowValue(catchments.ESRITable.GetRow(catchment.OID), "AreaCoverageDegree"));
            }
        }
    
        [Fact]
        public void The_area_statistics_of_a_selection_recalculate_only_the_selected_catchments()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // The layer must be shown for the selection of E1 to take effect.
                fixture.ShowLayer("Catchment");
                IFogElement catchments = fixture.Structure["Catchment"];
                IFeature selected = fixture.AddArea("Catchment", "E1", 0, 0, 10, 10);
                IFeature other = fixture.AddArea("Catchment", "E2", 20, 0, 30, 10);
                catchments.SetRowValue(selected, "StormInletID", "R1");
                selected.Store();
                catchments.SetRowValue(other, "StormInletID", "R2");
                other.Store();
                fixture.AddConnectionPoint("R1", 4, 5, 6, 5, HeSewerType.Storm);
                fixture.AddConnectionPoint("R2", 24, 5, 26, 5, HeSewerType.Storm);
                // G1 and G2 each cover 40 % of their catchment, so both would score 40 if both
                // were recalculated.
                fixture.AddArea("Building", "G1", 0, 0, 4, 10);
                fixture.AddArea("Building", "G2", 20, 0, 24, 10);
                fixture.Select("Catchment", selected);

                // NeedRecalculate forces the calculation before the statistics are collected for
                // the selected features of the structure.
                new He7AreaSizeStatistics { NeedRecalculate = true }.CollectStatisticsDataForSelection(fixture.Structure);

                Assert.Equal(40.0, catchments.GetRowValue(catchments.ESRITable.GetRow(selected.OID), "AreaCoverageDegree"));
                // E2 was left out, so its coverage degree stays null.
                Assert.Null(catchments.GetRowValue(catchments.ESRITable.GetRow(other.OID), "AreaCoverageDegree"));
            }
        }
    
        [Fact]
        public void Thiessen_assignment_splits_a_catchment_between_the_two_connection_points_inside_it()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // Both layers involved are switched to an unknown coordinate system before the
                // features are added.
                fixture.UseUnknownCoordinateSystem("Catchment", "ConnectionPoint");
                // E1 is 20 by 10, with R1 centred at x 5 and R2 at x 15, so the Thiessen border
                // falls on x = 10.
                fixture.AddArea("Catchment", "E1", 0, 0, 20, 10);
                fixture.AddConnectionPoint("R1", 4, 5, 6, 5, HeSewerType.Storm);
                fixture.AddConnectionPoint("R2", 14, 5, 16, 5, HeSewerType.Storm);
                var assigner = new He7BatchCatchmentAssigner(fixture.Structure)
                {
                    Options = new He7AutomaticAssigningOptions
                    {
                        AssignmentSourceType = AssignmentSourceType.Catchment,
                        Method = CatchmentAssigningMethod.Thiessen,
                        AssignToStormConnectionPoints = true,
                    },
                };

                assigner.Assign();

                IFogElement catchments = fixture.Structure["Catchment"];
                // Keying the result by StormInletID also checks that there are exactly two pieces
                // with distinct inlets, since ToDictionary throws on a duplicate.
                var areaByInlet = fixture.Features("Catchment")
                    .ToDictionary(f => (string)catchments.GetRowValue(f, "StormInletID"), f => ((IArea)f.Shape).Area);
                // Each half of the split is 10 by 10, that is 100.
                Assert.Equal(100, areaByInlet["R1"], 6);
                Assert.Equal(100, areaByInlet["R2"], 6);
            }
        }
    
        [Fact]
        public void Thiessen_assignment_of_all_site_layers_ignoring_boundaries_gives_a_building_outside_the_catchments_its_nearest_pipe()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // C1 covers x 0..50 and y 5..55; both pipes lie on y = 0, with P1 on x 0..50 and
                // P2 on x 50..100.
                fixture.AddArea("Catchment", "C1", 0, 5, 50, 55);
                fixture.AddConnectionPoint("P1", 0, 0, 50, 0, HeSewerType.Storm);
                fixture.AddConnectionPoint("P2", 50, 0, 100, 0, HeSewerType.Storm);
                // G4 spans x 85..95 and y -30..-20, entirely outside C1; its centre (90,-25) lies
                // under P2's stretch of the axis, so P2 is its nearest pipe.
                IFeature building = fixture.AddArea("Building", "G4", 85, -30, 95, -20);

                // Site areas by Thiessen polygons ignoring all boundaries, on "All site layers with geometry"
                // (the other site layers are empty).
                fixture.Answer("He7CatchmentAutomaticAssignDialog", dialog =>
                {
                    // The radio buttons are found by name among the dialog's controls, and each
                    // Single throws if the name is missing or not unique.
                    foreach (string name in new[] { "rbAssignSiteAreas", "rbAssignSiteByThiessen", "rbIgnoreAllSiteAreaBoundaries" })
                    {
                        He7ProjectFixture.Controls(dialog).OfType<System.Windows.Forms.RadioButton>().Single(c => c.Name == name).Checked = true;
                    }
                    // Index 0 of the site data type list is taken, which the comment above names
                    // as all site layers with geometry.
                    He7ProjectFixture.Controls(dialog).OfType<System.Windows.Forms.ComboBox>().Single(c => c.Name == "cmbSiteDataType").SelectedIndex = 0;
                    // PerformClick on the assign button runs the assignment from inside the
                    // handler.
                    He7ProjectFixture.Controls(dialog).OfType<System.Windows.Forms.Button>().Single(c => c.Name == "bttAssign").PerformClick();
                }, fixture.Structure.Catchment.AutomaticAssign);

                IFogElement buildings = fixture.Structure["Building"];
                // With every boundary ignored, the building is linked by distance alone and gets
                // P2.
                Assert.Equal("P2", buildings.GetRowValue(buildings.ESRITable.GetRow(building.OID), "StormInletID"));
            }
        }

        [Fact]
        public void Inflow_limitation_of_a_catchment_writes_a_stormwater_treatment_with_its_throttle_flow_and_links_the_catchment_to_it()
        {
            using (var fixture = new He7ProjectFixture())
            {
                fixture.ShowLayer("Catchment");
                IFogElement catchments = fixture.Structure["Catchment"];
                // The helper creates the selected 1 ha catchment C2 that drains to P2.
                IFeature catchment = SelectedCatchmentOfP2(fixture);

                // Area specific: 10 l/(s ha) on 50 % of the 1 ha.
                fixture.Answer("InflowLimitationAssistantDialog", dialog =>
                {
                    // The controls are copied into a list once, so the several lookups below do
                    // not walk the dialog again.
                    var controls = He7ProjectFixture.Controls(dialog).ToList();
                    controls.OfType<System.Windows.Forms.RadioButton>().Single(c => c.Name == "btnAreaSpecific").Checked = true;
                    controls.OfType<System.Windows.Forms.RadioButton>().Single(c => c.Name == "rbConstantSealingDegree").Checked = true;
                    controls.Single(c => c.Name == "numConstantSealingDegree").Text = "50";
                    controls.Single(c => c.Name == "numMaxRunoffYield").Text = "10";
                    controls.OfType<System.Windows.Forms.Button>().Single(c => c.Name == "btnOk").PerformClick();
                }, new FOG.Project.HystemExtran7.Catchment.InflowLimitation.InflowLimitationAssistant(fixture.Structure).CreateInflowLimitationsForSelectedCatchments);

                IFogElement treatments = fixture.Structure["StormwaterTreatment"];
                IFeature treatment = Assert.Single(fixture.Features("StormwaterTreatment"));
                // The type code asserted for the stormwater treatment that the assistant writes is
                // 4.
                Assert.Equal(4, System.Convert.ToInt32(treatments.GetRowValue(treatment, "Type")));
                // 10 l/(s ha) times 50 % of 1 ha gives a minimum throttle flow of 5.
                Assert.Equal(5, System.Convert.ToDouble(treatments.GetRowValue(treatment, "MinThrottleFlowRate")), 6);
                // The treatment takes the catchment's inlet P2 as its own inlet.
                Assert.Equal("P2", treatments.GetRowValue(treatment, "InletID"));
                // The catchment is linked to the new treatment through a shared
                // StormwaterTreatmentID.
                Assert.Equal(treatments.GetRowValue(treatment, "StormwaterTreatmentID"),
                             catchments.GetRowValue(catchments.ESRITable.GetRow(catchment.OID), "StormwaterTreatmentID"));
            }
        }

        [Fact]
        public void Inflow_limitation_with_no_absolute_runoff_names_the_field_left_of_its_box_and_stays_open()
        {
            using (var fixture = new He7ProjectFixture())
            {
                SelectedCatchmentOfP2(fixture);
                // The controls are collected inside the handler so that their layout can still be
                // checked after the dialog has closed.
                var controls = new System.Collections.Generic.List<System.Windows.Forms.Control>();
                bool open = false;
                fixture.Answer("InflowLimitationAssistantDialog", dialog =>
                {
                    controls.AddRange(He7ProjectFixture.Controls(dialog));
                    controls.OfType<System.Windows.Forms.RadioButton>().Single(c => c.Name == "rbAbsolute").Checked = true;
                    // An absolute maximum runoff of 0 must be rejected.
                    controls.Single(c => c.Name == "numMaximumRunoff").Text = "0";
                    controls.OfType<System.Windows.Forms.Button>().Single(c => c.Name == "btnOk").PerformClick();
                    // The dialog must still be visible after OK; the handler then closes it itself
                    // so that the call can return.
                    open = dialog.Visible;
                    dialog.Close();
                }, new FOG.Project.HystemExtran7.Catchment.InflowLimitation.InflowLimitationAssistant(fixture.Structure).CreateInflowLimitationsForSelectedCatchments);

                Assert.True(open);
                // The caption label must end to the left of the box it names.
                Assert.True(controls.Single(c => c.Name == "lblMaxRunoff").Right < controls.Single(c => c.Name == "numMaximumRunoff").Left);
                Assert.Equal("l/s", controls.Single(c => c.Name == "label3").Text);
                // The rejection is written to the fixture's output and names the field by its
                // caption.
                Assert.Contains("'Maximum runoff:' must be greater than zero.", fixture.Output.ToString());
                // A rejected input writes no treatment.
                Assert.Empty(fixture.Features("StormwaterTreatment"));
            }
        }

        /// <summary>Catchment C2 (1 ha), draining to pipe P2 (M2 to M3), selected.</summary>
        private static IFeature SelectedCatchmentOfP2(He7ProjectFixture fixture)
        {
            // P2 lies along y = 0 from M2 at x 50 to M3 at x 100.
            fixture.AddPipe("P2", fixture.AddManhole("M2", 50, 0, 10), fixture.AddManhole("M3", 100, 0, 10));
            // 50..150 by 10..110 is 100 m by 100 m, so 10 000 m², which is 1 ha, the area the
            // inflow limitation tests compute with.
            IFeature catchment = fixture.AddArea("Catchment", "C2", 50, 10, 150, 110);
            fixture.Structure["Catchment"].SetRowValue(catchment, "StormInletID", "P2");
            catchment.Store();
            fixture.Select("Catchment", catchment);
            return catchment;
        }

        [Fact]
        public void Creating_connection_points_gives_each_pipe_one_on_its_line_with_its_id_and_sewer_type()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFogElement pipes = fixture.Structure["Pipe"];
                IFeature pipe = fixture.AddPipe("H1", fixture.AddManhole("S1", 0, 0, 10.5), fixture.AddManhole("S2", 30, 0, 10.2));
                // The pipe is marked as a plain pipe structure carrying storm water, which the new
                // connection point is expected to copy.
                pipes.SetRowValue(pipe, "StructureType", (int)HePipeStructureType.Pipe);
                pipes.SetRowValue(pipe, "Type", (int)HeSewerType.Storm);
                pipe.Store();
                fixture.Select("Pipe", pipe);

                // The creation is wrapped in an edit session, from StartEditing to StopEditing, on
                // the structure's workspace.
                var edit = FogWorkspaceEditingOperation.Create(fixture.Structure.Workspace);
                edit.StartEditing();
                fixture.Structure.Catchment.CreateConnectionPointsBySelection();
                edit.StopEditing("Create connection points");

                IFogElement connectionPoints = fixture.Structure["ConnectionPoint"];
                IFeature created = Assert.Single(fixture.Features("ConnectionPoint"));
                Assert.Equal("H1", connectionPoints.GetRowValue(created, "ConnectionPointID"));
                Assert.Equal((int)HeSewerType.Storm, System.Convert.ToInt32(connectionPoints.GetRowValue(created, "Type")));
                // The connection point is a line along the whole pipe, from (0,0) to (30,0), hence
                // a length of 30.
                Assert.Equal(30, ((IPolyline)created.Shape).Length, 6);
            }
        }
    
        [Fact]
        public void Manual_assignment_links_the_chosen_buildings_to_the_clicked_connection_point()
        {
            using (var fixture = new He7ProjectFixture())
            {
                fixture.AddConnectionPoint("R1", 4, 5, 6, 5, HeSewerType.Storm);
                IFeature building = fixture.AddArea("Building", "G1", 0, 0, 4, 10);
                IFogElement buildings = fixture.Structure["Building"];
                var sources = new System.Collections.Generic.Dictionary<IFogElement, System.Collections.Generic.IEnumerable<string>> { { buildings, new[] { "G1" } } };
                // The target names the element and the id of the clicked feature.
                var target = new He7SimpleManualAssigner.AssignmentTarget("ConnectionPoint", "R1");
                var assigner = new He7SimpleManualAssigner(fixture.Structure);

                // The assignment is validated before it is applied; the warning text is not
                // checked.
                Assert.True(assigner.ValidateAssigment(sources, target, out string warning));
                assigner.AssignSourcesToTarget(sources, target);

                Assert.Equal("R1", buildings.GetRowValue(buildings.ESRITable.GetRow(building.OID), "StormInletID"));
            }
        }
    
        [Fact]
        public void The_runoff_concentration_assistant_derives_the_travel_times_from_the_area_and_its_pipe()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // H1 starts at x 20, 16 m from G1's edge at x 4.
                fixture.AddPipe("H1", fixture.AddManhole("S1", 20, 0, 10.5), fixture.AddManhole("S2", 30, 0, 10.2));
                IFogElement buildings = fixture.Structure["Building"];
                IFeature building = fixture.AddArea("Building", "G1", 0, 0, 4, 10);
                buildings.SetRowValue(building, "StormInletID", "H1");
                building.Store();

                var assistant = new He7MinimumBoundRunoffConcentrationAssistant(fixture.Structure)
                {
                    Parameters = new He7MinimumBoundRunoffConcentrationAssistant.He7MinimumBoundRunoffConcentrationParameters(),
                };
                // The times are stored in minutes rounded to two places: 140 m over 0.1 m/s is 140
                // s, that is 2.33 min, and 16 m over 0.7 m/s is 22.9 s, that is 0.38 min.
                assistant.Perform(new FOG.Common.ProgressBars.DummyProgressBar());

                IRow stored = buildings.ESRITable.GetRow(building.OID);
                // 4 m + 10 m over the surface at 0.1 m/s; 16 m to the pipe at 0.7 m/s.
                Assert.Equal(2.33, buildings.GetRowValue(stored, "TravelTimeSurface"));
                Assert.Equal(0.38, buildings.GetRowValue(stored, "TravelTimeChannel"));
            }
        }

        [Fact]
        public void The_runoff_concentration_assistant_with_visualization_layers_handles_a_building_and_a_road_of_the_same_id()
        {
            using (var fixture = new He7ProjectFixture())
            {
                fixture.AddPipe("H1", fixture.AddManhole("S1", 20, 0, 10.5), fixture.AddManhole("S2", 30, 0, 10.2));
                IFogElement buildings = fixture.Structure["Building"];
                // The building and the road share the id F1 in different layers; both are linked
                // to H1.
                IFeature building = fixture.AddArea("Building", "F1", 0, 0, 4, 10);
                buildings.SetRowValue(building, "StormInletID", "H1");
                building.Store();
                IFogElement roads = fixture.Structure["Road"];
                // The road (0..4 by 12..22) has the same 4 by 10 size as the building, so it gets
                // the same surface time.
                IFeature road = fixture.AddArea("Road", "F1", 0, 12, 4, 22);
                roads.SetRowValue(road, "StormInletID", "H1");
                road.Store();

                var assistant = new He7MinimumBoundRunoffConcentrationAssistant(fixture.Structure)
                {
                    Parameters = new He7MinimumBoundRunoffConcentrationAssistant.He7MinimumBoundRunoffConcentrationParameters { CreateVisualizationLayers = true },
                };
                // Visualization layers are created along the way, which is where the shared id
                // must not mix up the two features.
                assistant.Perform(new FOG.Common.ProgressBars.DummyProgressBar());

                // Both features receive their own 2.33, so neither was skipped or overwritten.
                Assert.Equal(2.33, buildings.GetRowValue(buildings.ESRITable.GetRow(building.OID), "TravelTimeSurface"));
                Assert.Equal(2.33, roads.GetRowValue(roads.ESRITable.GetRow(road.OID), "TravelTimeSurface"));
            }
        }
    
        [Fact]
        public void Building_connection_geometries_draws_a_line_from_an_assigned_building_to_its_pipe()
        {
            using (var fixture = new He7ProjectFixture())
            {
                fixture.AddPipe("H1", fixture.AddManhole("S1", 20, 5, 10.5), fixture.AddManhole("S2", 30, 5, 10.2));
                IFogElement buildings = fixture.Structure["Building"];
                IFeature building = fixture.AddArea("Building", "G1", 0, 0, 4, 10);
                buildings.SetRowValue(building, "StormInletID", "H1");
                building.Store();

                var workflow = new FOG.Project.HystemExtran7.Catchment.Connection.He7ConnectionGeometryBuilderWorkflow(fixture.Structure, "Build connection geometries");
                // CanBuild must be true before BuildForAll runs.
                Assert.True(workflow.CanBuild());
                workflow.BuildForAll(new FOG.Common.ProgressBars.DummyProgressBar());

                IFeature line = Assert.Single(fixture.Features("ConnectionLine"));
                var shape = (IPolyline)line.Shape;
                // The line starts inside the building and ends at y 5, the height of the pipe.
                Assert.True(((IRelationalOperator)building.Shape).Contains(shape.FromPoint));
                Assert.Equal(5, shape.ToPoint.Y, 6);
            }
        }

        [Fact]
        public void Renaming_an_assigned_building_in_its_editor_keeps_its_connection_line_under_the_new_name()
        {
            using (var fixture = new He7ProjectFixture())
            {
                fixture.AddPipe("H1", fixture.AddManhole("S1", 20, 5, 10.5), fixture.AddManhole("S2", 30, 5, 10.2));
                IFogElement buildings = fixture.Structure["Building"];
                IFeature building = fixture.AddArea("Building", "G1", 0, 0, 4, 10);
                buildings.SetRowValue(building, "StormInletID", "H1");
                building.Store();
                new FOG.Project.HystemExtran7.Catchment.Connection.He7ConnectionGeometryBuilderWorkflow(fixture.Structure, "Build connection geometries")
                    .BuildForAll(new FOG.Common.ProgressBars.DummyProgressBar());

                // The building is edited through its FogObject, the editor's object, rather than
                // through the row.
                IFogObject edited = buildings.FogObjectGroup.GetObject(building.OID);
                // The id field is changed without validation, from G1 to G9.
                edited.SetValueNoValidation(buildings.Fields.IDFieldName, "G9");
                edited.Store();

                IFogElement lines = fixture.Structure["ConnectionLine"];
                // The line's NameObjectFrom follows the renamed building.
                Assert.Equal("G9", lines.GetRowValue(Assert.Single(fixture.Features("ConnectionLine")), "NameObjectFrom"));
            }
        }

        [Fact]
        public void The_soakaway_editor_lists_the_types_of_the_type_field_and_saves_the_chosen_one()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // A coded value domain with three codes is set on the Type field of the soakaways,
                // so that the editor has a list to show.
                var types = new CodedValueDomainClass { Name = "SoakawayType", FieldType = esriFieldType.esriFieldTypeSmallInteger };
                types.AddCode((short)0, "Infiltration basin");
                types.AddCode((short)1, "Infiltration manhole");
                types.AddCode((short)2, "Infiltration ditch");
                IFogElement soakaways = fixture.Structure["Soakaway"];
                ((IClassSchemaEdit)soakaways.ESRIFeatureClass).AlterDomain("Type", types);
                fixture.AddManhole("S1", 0, 0, 10.5);
                // The soakaway at (0,0) carries Type code 1 and points to manhole S1 through
                // BasinID.
                IFeature soakaway = fixture.AddPoint("Soakaway", "S1", 0, 0);
                soakaways.SetRowValue(soakaway, "BasinID", "S1");
                soakaways.SetRowValue(soakaway, "Type", (short)1);
                soakaway.Store();

                IFogObject edited = soakaways.FogObjectGroup.GetObject(soakaway.OID);
                // CreateAndStoreNewControl builds the object's editor; its cmbType domain list is
                // found by name.
                var typeList = He7ProjectFixture.Controls(edited.CreateAndStoreNewControl()).OfType<FOGDomainControl>().Single(c => c.Name == "cmbType");
                // Code 1 is shown as its description.
                Assert.Equal("Infiltration manhole", typeList.Text);
                // The list's order follows the domain's codes, so index 2 is code 2.
                typeList.SelectedIndex = 2;
                edited.Store();

                // The stored value is the short code 2.
                Assert.Equal((short)2, soakaways.GetRowValue(soakaways.ESRITable.GetRow(soakaway.OID), "Type"));
            }
        }

        [Fact]
        public void Creating_a_disjoint_catchment_leaves_out_what_an_existing_catchment_covers()
        {
            using (var fixture = new He7ProjectFixture())
            {
                fixture.ShowLayer("Catchment");
                // E1 is 20 by 20, that is 400.
                fixture.AddArea("Catchment", "E1", 0, 0, 20, 20);
                IFogConnectableAreaTypesCollection types = fixture.Structure.RunoffAreaTypes;
                // The first runoff area type that is a catchment is chosen as the type to create.
                types.SelectedItem = types.TotalContent.First(type => type.IsCatchment);
                // The sketch spans 10..30 by 0..20 (400) and overlaps E1 on 10..20, which is 200.
                var sketch = new PolygonClass();
                sketch.AddPoint(GeometryUtils.CreatePointAsIs(10, 0));
                sketch.AddPoint(GeometryUtils.CreatePointAsIs(10, 20));
                sketch.AddPoint(GeometryUtils.CreatePointAsIs(30, 20));
                sketch.AddPoint(GeometryUtils.CreatePointAsIs(30, 0));
                sketch.Close();

                var edit = FogWorkspaceEditingOperation.Create(fixture.Structure.Workspace);
                edit.StartEditing();
                fixture.Structure.Catchment.CatchmentEditor.DisjointCreator.CreateDisjointCatchment(sketch);
                edit.StopEditing("Create disjoint catchment");

                // The project's coordinate system keeps the coordinates on its grid: the areas to a millionth.
                Assert.Equal(new[] { 200.0, 400.0 }, fixture.Features("Catchment").Select(f => System.Math.Round(((IArea)f.Shape).Area, 6)).OrderBy(a => a));
            }
        }

        [Fact]
        public void Repairing_geometries_splits_a_self_crossing_catchment_into_its_two_lobes()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // The bow tie is created straight on the feature class, with no id, and runs
                // (0,0), (10,10), (10,0), (0,10), so its edges cross at (5,5).
                IFeature bowTie = fixture.Structure["Catchment"].ESRIFeatureClass.CreateFeature();
                var ring = new PolygonClass();
                ring.AddPoint(GeometryUtils.CreatePointAsIs(0, 0));
                ring.AddPoint(GeometryUtils.CreatePointAsIs(10, 10));
                ring.AddPoint(GeometryUtils.CreatePointAsIs(10, 0));
                ring.AddPoint(GeometryUtils.CreatePointAsIs(0, 10));
                ring.Close();
                bowTie.Shape = ring;
                bowTie.Store();

                // The repairer works over the whole structure.
                new FOG.Project.Catchment.Repair.FogCatchmentGeometryRepairer(fixture.Structure).RepairGeometries();

                IFeature repaired = Assert.Single(fixture.Features("Catchment"));
                // One feature remains, now simple, holding the two triangles of 25 each, 50 in
                // all.
                Assert.True(((ITopologicalOperator2)repaired.Shape).IsSimple);
                Assert.Equal(50, ((IArea)repaired.Shape).Area, 6);
            }
        }

        [Fact]
        public void Assigning_raingauges_gives_each_site_area_the_gauge_of_the_thiessen_polygon_its_centre_lies_in()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // RG1 (10,10) and RG2 (30,10) split the plane at x = 20.
                fixture.AddPoint("Raingauge", "RG1", 10, 10);
                fixture.AddPoint("Raingauge", "RG2", 30, 10);
                // G1's centre (5,5) lies west of x = 20 and G2's centre (33,5) east of it.
                IFeature west = fixture.AddArea("Building", "G1", 2, 2, 8, 8);
                IFeature east = fixture.AddArea("Building", "G2", 30, 2, 36, 8);

                // The assigner runs with default parameters over the structure.
                new FOG.Project.HystemExtran7.SpecificObjects.Raingauge.RaingaugeAssigner(
                    new FOG.Project.HystemExtran7.SpecificObjects.Raingauge.RaingaugeAssignmentParameters()) { Structure = fixture.Structure }.Assign();

                IFogElement buildings = fixture.Structure["Building"];
                Assert.Equal("RG1", buildings.GetRowValue(buildings.ESRITable.GetRow(west.OID), "RaingaugeId"));
                Assert.Equal("RG2", buildings.GetRowValue(buildings.ESRITable.GetRow(east.OID), "RaingaugeId"));
            }
        }

        [Fact]
        public void Assigning_raingauges_in_one_row_with_no_area_to_assign_ends_without_assigning()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // Both gauges lie on the line y = 10, and no site area exists.
                fixture.AddPoint("Raingauge", "RG1", 10, 10);
                fixture.AddPoint("Raingauge", "RG2", 30, 10);

                var result = new FOG.Project.HystemExtran7.SpecificObjects.Raingauge.RaingaugeAssigner(
                    new FOG.Project.HystemExtran7.SpecificObjects.Raingauge.RaingaugeAssignmentParameters()) { Structure = fixture.Structure }.Assign();

                // With no area there is nothing to assign, so nothing is reported as a duplicate.
                Assert.Empty(result.NotIncludedAsDuplicated);
            }
        }

        [Fact]
        public void Deleting_selected_connection_points_also_deletes_those_of_every_area_of_the_parent_element()
        {
            using (var fixture = new He7ProjectFixture())
            {
                fixture.AddPipe("H1", fixture.AddManhole("S1", 0, 0, 10.5), fixture.AddManhole("S2", 30, 0, 10.2));
                // H1's connection point lies on the pipe H1 and is not selected; R9 is the only
                // selected one.
                fixture.AddConnectionPoint("H1", 0, 0, 30, 0, HeSewerType.Storm);
                fixture.Select("ConnectionPoint", fixture.AddConnectionPoint("R9", 50, 0, 60, 0, HeSewerType.Storm));
                // The command is looked up on the host's command bars by the class id its
                // registrar holds for the command type.
                var item = (ArcMap.HostCommandItem)fixture.Host.Application.HostCommandBars.Find(fixture.Host.Registrar.Find(
                    typeof(Fog.HystemExtran.Extension.Catchment.DeleteSelectedConnectionPointsCommand).FullName).ClsidText);
                // OnClicked is not public, so it is called through reflection on the item's
                // command.
                typeof(Fog.Extension.Impl.FogBaseMxCommandItem).GetMethod("OnClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(item.EnsureCommand(), null);

                // Both points are gone, including the unselected H1.
                Assert.Empty(fixture.Features("ConnectionPoint"));
            }
        }
    }
}
