/*
 * Tests level and network jobs on HE7 pipes and manholes. It covers weirs stored on a pipe, pipe
 * levels taken from manhole bottoms and the reverse, manhole bottoms from tops, the slope
 * recalculation command, manhole renaming, network statistics for the whole net and for a group,
 * splitting pipes, the overview form and the cross-section viewer. AddPipe writes a circular 1 m
 * pipe with optional levels. Value and Level read a pipe field or a manhole's BottomLevel from a
 * freshly fetched row, and return null when it is unset. Jobs that may open windows run inside
 * HiddenWindow.TryCreate, which is disposed with the fixture's using block.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ArcMap;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Geodatabase;
using FOG.GraphControls.Controls.CrossSection;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.GroupFiltering;
using FOG.Project.HystemExtran7.Network.AdjustLevel;
using FOG.Project.HystemExtran7.Network.Statistics;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.Network
{
    public class He7NetworkJobsTests
    {
        // A standard pipe (structure type 1), circular of 1 m, of the given length between two manholes.
        private static IFeature AddPipe(He7ProjectFixture fixture, string id, IFeature from, IFeature to, double length,
                                        double? fromLevel = null, double? toLevel = null, int? fromStatus = null)
        {
            IFogElement pipes = fixture.Structure["Pipe"];
            IFeature pipe = fixture.AddPipe(id, from, to);
            pipes.SetRowValue(pipe, "StructureType", (int)FOG.Project.HystemExtran7.HePipeStructureType.Pipe);
            pipes.SetRowValue(pipe, "Length", length);
            pipes.SetRowValue(pipe, "CrossSectionType", (int)FOG.Project.HystemExtran7.He7StandardCrossSections.Circular);
            pipes.SetRowValue(pipe, "Diameter", 1.0);
            // Missing levels and status are written as null, so an end the caller leaves out stays
            // empty instead of keeping any earlier value.
            pipes.SetRowValue(pipe, "FromLevel", fromLevel);
            pipes.SetRowValue(pipe, "ToLevel", toLevel);
            pipes.SetRowValue(pipe, "FromStatus", fromStatus);
            pipe.Store();
            return pipe;
        }

        private static double? Value(He7ProjectFixture fixture, IFeature pipe, string field)
        {
            IFogElement pipes = fixture.Structure["Pipe"];
            // The row is fetched again by object id, so values written by a job since the feature
            // was created are seen.
            return pipes.GetNullableRowValue<double>(pipes.ESRITable.GetRow(pipe.OID), field);
        }

        [Fact]
        public void Storing_a_weir_of_a_pipe_makes_the_pipe_row_a_weir_without_slope()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 10.5);
                IFeature s2 = fixture.AddManhole("S2", 30, 0, 10.2);
                IFeature h1 = AddPipe(fixture, "H1", s1, s2, 30);
                IFogElement pipes = fixture.Structure["Pipe"];
                // The slope is set to 1 before the weir exists, so the final zero shows that
                // storing the weir reset it.
                pipes.SetRowValue(h1, "Slope", 1.0);
                h1.Store();
                IFogElement weirs = fixture.Structure["Weir"];
                IFeature w1 = weirs.ESRIFeatureClass.CreateFeature();
                w1.Shape = h1.ShapeCopy;
                // The weir gets the pipe's id and a copy of its shape. Storing the weir object is
                // then expected to rewrite pipe row H1.
                weirs.SetRowValue(w1, weirs.Fields.IDFieldName, "H1");
                w1.Store();

                IFogObject weir = weirs.FogObjectGroup.GetObject(w1.OID);
                ((IFogDynamicObject)weir).SetValue("CrestLevel", 10.8);
                weir.Store();

                IRow row = pipes.ESRITable.GetRow(h1.OID);
                // The structure type is compared as a short, the type the row returns for it.
                Assert.Equal((short)FOG.Project.HystemExtran7.HePipeStructureType.Weir, pipes.GetRowValue(row, "StructureType"));
                Assert.Equal(0d, pipes.GetRowValue(row, "Slope"));
            }
        }

        [Fact]
        public void Pipe_levels_take_the_manhole_invert_levels_except_measured_ones_and_get_their_slope()
        {
            using (var fixture = new He7ProjectFixture())
            using (HiddenWindow.TryCreate(fixture.Host.Application, TextWriter.Null))
            {
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 10.5);
                IFeature s2 = fixture.AddManhole("S2", 30, 0, 10.2);
                IFeature s3 = fixture.AddManhole("S3", 60, 0, 9.9);
                IFeature h1 = AddPipe(fixture, "H1", s1, s2, 30);
                // H2's from-level 11 is marked measured. In UpdateNotMeasuredValues mode it must
                // keep 11, while its to-level takes S3's 9.9.
                IFeature h2 = AddPipe(fixture, "H2", s2, s3, 30, fromLevel: 11, fromStatus: (int)fogMeasurementTypes.Measured);
                fixture.Select("Pipe", h1);
                fixture.Select("Pipe", h2);

                ICommandResult result = new He7LevelAdjuster(fixture.Extension)
                    .AdjustPipeLevelsToManholeLevels("Sohlhöhen", AssignmentMode.UpdateNotMeasuredValues, false);

                Assert.True(result.Success);
                Assert.Equal(10.5, Value(fixture, h1, "FromLevel"));
                Assert.Equal(10.2, Value(fixture, h1, "ToLevel"));
                // H1 takes 10.5 and 10.2 from S1 and S2; the 0.3 m drop over 30 m gives slope 1.0.
                Assert.Equal(1.0, Value(fixture, h1, "Slope").Value, 6);
                Assert.Equal(11, Value(fixture, h2, "FromLevel"));
                Assert.Equal(9.9, Value(fixture, h2, "ToLevel"));
            }
        }

        [Fact]
        public void Manhole_bottoms_take_the_lowest_connected_pipe_level_except_measured_ones()
        {
            using (var fixture = new He7ProjectFixture())
            using (HiddenWindow.TryCreate(fixture.Host.Application, TextWriter.Null))
            {
                IFogElement manholes = fixture.Structure["Manhole"];
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 10.8);
                IFeature s2 = fixture.AddManhole("S2", 30, 0, 10.6);
                IFeature s3 = fixture.AddManhole("S3", 60, 0, 10.0);
                foreach (IFeature calculated in new[] { s2, s3 })
                {
                    // Only S2 and S3 are marked not measured. S1 keeps the status AddManhole gives
                    // it, and the asserts expect its 10.8 to stay.
                    manholes.SetRowValue(calculated, "BottomStatus", (int)fogMeasurementTypes.NotMeasured);
                    calculated.Store();
                }
                AddPipe(fixture, "H1", s1, s2, 30, 10.5, 10.2);
                AddPipe(fixture, "H2", s2, s3, 30, 10.1, 9.9);
                foreach (IFeature manhole in new[] { s1, s2, s3 })
                {
                    fixture.Select("Manhole", manhole);
                }

                ICommandResult result = new He7LevelAdjuster(fixture.Extension)
                    .AdjustManholeLevelsToPipeLevels("Schachtsohlen", AssignmentMode.UpdateNotMeasuredValues, false, false);

                Assert.True(result.Success);
                Assert.Equal(10.8, Level(fixture, s1));
                // S2 joins H1's end at 10.2 and H2's start at 10.1, so it takes the lower value,
                // 10.1. S3 takes H2's 9.9.
                Assert.Equal(10.1, Level(fixture, s2));
                Assert.Equal(9.9, Level(fixture, s3));
            }
        }

        [Fact]
        public void A_pipe_end_without_manhole_level_stays_missing_and_gives_no_slope()
        {
            using (var fixture = new He7ProjectFixture())
            using (HiddenWindow.TryCreate(fixture.Host.Application, TextWriter.Null))
            {
                IFogElement manholes = fixture.Structure["Manhole"];
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 10.5);
                IFeature s2 = fixture.AddManhole("S2", 30, 0, 10.2);
                // S2 loses its bottom level, so H1 has no value to take at its downstream end.
                manholes.SetRowValue(s2, "BottomLevel", null);
                s2.Store();
                IFeature h1 = AddPipe(fixture, "H1", s1, s2, 30);
                fixture.Select("Pipe", h1);

                new He7LevelAdjuster(fixture.Extension).AdjustPipeLevelsToManholeLevels("Sohlhöhen", AssignmentMode.UpdateNotMeasuredValues, false);

                Assert.Equal(10.5, Value(fixture, h1, "FromLevel"));
                // The upstream end still takes 10.5. The missing to-level stays null, and so does
                // the slope, which needs both ends.
                Assert.Null(Value(fixture, h1, "ToLevel"));
                Assert.Null(Value(fixture, h1, "Slope"));
            }
        }

        [Fact]
        public void Manhole_bottoms_pass_over_a_selected_manhole_without_id()
        {
            using (var fixture = new He7ProjectFixture())
            using (HiddenWindow.TryCreate(fixture.Host.Application, TextWriter.Null))
            {
                IFogElement manholes = fixture.Structure["Manhole"];
                IFogElement pipes = fixture.Structure["Pipe"];
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 10.8);
                IFeature s2 = fixture.AddManhole("S2", 30, 0, 10.6);
                IFeature unnamed = fixture.AddManhole("S3", 60, 0, 10.0);
                manholes.SetRowValue(s2, "BottomStatus", (int)fogMeasurementTypes.NotMeasured);
                s2.Store();
                // The last manhole loses its id, and H2's to-manhole id is cleared too, so H2 no
                // longer names it. The job must still succeed over this manhole.
                manholes.SetRowValue(unnamed, manholes.Fields.IDFieldName, null);
                manholes.SetRowValue(unnamed, "BottomStatus", (int)fogMeasurementTypes.NotMeasured);
                unnamed.Store();
                AddPipe(fixture, "H1", s1, s2, 30, 10.5, 10.2);
                IFeature h2 = AddPipe(fixture, "H2", s2, unnamed, 30, 10.1, 9.9);
                pipes.SetRowValue(h2, "ToManholeID", null);
                h2.Store();
                foreach (IFeature manhole in new[] { s1, s2, unnamed })
                {
                    fixture.Select("Manhole", manhole);
                }

                ICommandResult result = new He7LevelAdjuster(fixture.Extension)
                    .AdjustManholeLevelsToPipeLevels("Schachtsohlen", AssignmentMode.UpdateNotMeasuredValues, false, false);

                Assert.True(result.Success);
                // S2 still takes 10.1 from H2's start, though H2's other end names no manhole.
                Assert.Equal(10.1, Level(fixture, s2));
            }
        }

        [Fact]
        public void A_pipe_object_with_one_level_missing_gets_no_slope()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature h1 = AddPipe(fixture, "H1", fixture.AddManhole("S1", 0, 0, 10.5), fixture.AddManhole("S2", 30, 0, 10.2), 30);
                IFogObject pipe = fixture.Structure["Pipe"].FogObjectGroup.GetObject(h1.OID);

                // Only the from-level is set. The to-level is still null from AddPipe, so the
                // derived slope must stay null.
                pipe.SetValueNoValidation("FromLevel", 10.5);

                Assert.Null(pipe.GetValue("Slope"));
            }
        }

        [Fact]
        public void Recalculating_slopes_stores_them_and_shows_an_error_only_when_it_fails()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature h1 = AddPipe(fixture, "H1", fixture.AddManhole("S1", 0, 0, 10.5), fixture.AddManhole("S2", 30, 0, 10.2), 30, 10.5, 10.2);
                ((IEditor)fixture.Host.Application.FindExtensionByName("ESRI Object Editor")).StartEditing(fixture.Workspace);
                // The command's full type name is used as the prog id to find its registered class
                // id.
                string progId = typeof(Fog.HystemExtran.Extension.Network.Design.RecalculateSlopeCommand).FullName;
                object command = ((HostCommandItem)fixture.Host.Application.HostCommandBars.Find(fixture.Host.Registrar.Find(progId).ClsidText)).EnsureCommand();
                string caption = null;
                // The click runs OnClicked inside fixture.Answer. If a message box opens, its
                // caption is recorded and the box is closed, so caption stays null when none
                // appears.
                System.Action click = () => fixture.Answer("MessageBoxForm", dialog => { caption = dialog.Text; dialog.Close(); }, () =>
                    typeof(Fog.Extension.Impl.FogBaseMxCommandItem).GetMethod("OnClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(command, null));

                click();
                Assert.Null(caption);
                // Levels 10.5 and 10.2 over a length of 30 m give slope 1.0 once the command has
                // stored it.
                Assert.Equal(1.0, Value(fixture, h1, "Slope"));

                // The user removed the pipes layer from the map: the command finds no layer to update.
                fixture.Host.Application.MxDocument.FocusMap.DeleteLayer(fixture.Structure["Pipe"].ESRIFeatureLayer);
                click();
                // With the layer gone, the second click must show a message box with the error
                // caption.
                Assert.Equal(FOG.Common.Properties.Resources.ERROR_CAPTION, caption);
            }
        }

        [Fact]
        public void Renaming_a_manhole_takes_its_sewage_treatment_along()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 10.5);
                var manhole = (FOG.Project.HystemExtran7.He7ManholeObject)fixture.Structure["Manhole"].FogObjectGroup.GetObject(s1.OID);
                // One treatment row for pollutant "CSB" is added to the manhole's dataset and
                // stored together with the manhole.
                var treatment = manhole.SewageTreatmentDataset.CreateNewItem();
                treatment.PollutantName = "CSB";
                treatment.Type = FOG.Project.HystemExtran7.EHe7SewageTreatmentType.Reduction;
                manhole.SewageTreatmentDataset.AddToCurrentlyEditable(treatment);
                manhole.Store();

                // The manhole's id changes from S1 to S9, and the stored treatment rows are then
                // read back.
                manhole.SetValueNoValidation("ManholeID", "S9");
                manhole.Store();

                IFogElement treatments = fixture.Structure["SewageTreatment"];
                var owners = new System.Collections.Generic.List<string>();
                ICursor cursor = treatments.ESRITable.Search(null, false);
                for (IRow row = cursor.NextRow(); row != null; row = cursor.NextRow())
                {
                    owners.Add(treatments.GetRowValue<string>(row, "ManholeId"));
                }
                // Exactly one owner, "S9": the treatment row followed the rename, and no row is
                // left under S1 or duplicated.
                Assert.Equal(new[] { "S9" }, owners);
            }
        }

        // S1 (measured) and S2, tops at 10.5 and bottoms at 7, take their bottoms 3 m below their tops.
        private static double?[] BottomLevelFromTopLevel(He7ProjectFixture fixture, short s2Status, AssignmentMode mode, params int[] selected)
        {
            IFogElement manholes = fixture.Structure["Manhole"];
            // Both manholes are created with bottom 7 and later get top 10.5, so a 3 m depth gives
            // 10.5 − 3 = 7.5.
            IFeature[] s = { fixture.AddManhole("S1", 0, 0, 7), fixture.AddManhole("S2", 30, 0, 7) };
            // Only S2's status is set. S1 keeps the status AddManhole gives it.
            manholes.SetRowValue(s[1], "BottomStatus", s2Status);
            foreach (IFeature manhole in s)
            {
                manholes.SetRowValue(manhole, "TopLevel", 10.5);
                manhole.Store();
            }
            // selected holds indexes into s: 0 for S1, 1 for S2.
            foreach (int i in selected)
            {
                fixture.Select("Manhole", s[i]);
            }
            new He7LevelAdjuster(fixture.Extension).AdjustManholeBottomLevelToTopLevel("Sohlen", 3, mode);
            return s.Select(manhole => Level(fixture, manhole)).ToArray();
        }

        [Fact]
        public void Bottom_levels_from_top_levels_change_the_selected_manholes_alone()
        {
            using (var fixture = new He7ProjectFixture())
            using (HiddenWindow.TryCreate(fixture.Host.Application, TextWriter.Null))
            {
                // S2 is measured, but UpdateAllValues ignores that. Only S2 is selected, so S1
                // stays at 7 and S2 becomes 7.5.
                double?[] levels = BottomLevelFromTopLevel(fixture, (short)fogMeasurementTypes.Measured, AssignmentMode.UpdateAllValues, 1);

                Assert.Equal(new double?[] { 7, 7.5 }, levels);
            }
        }

        [Fact]
        public void Bottom_levels_from_top_levels_update_the_not_measured_manholes_alone()
        {
            using (var fixture = new He7ProjectFixture())
            using (HiddenWindow.TryCreate(fixture.Host.Application, TextWriter.Null))
            {
                // Both are selected. UpdateNotMeasuredValues changes only S2, which is not
                // measured, to 7.5; S1 keeps 7.
                double?[] levels = BottomLevelFromTopLevel(fixture, (short)fogMeasurementTypes.NotMeasured, AssignmentMode.UpdateNotMeasuredValues, 0, 1);

                Assert.Equal(new double?[] { 7, 7.5 }, levels);
            }
        }

        private static double? Level(He7ProjectFixture fixture, IFeature manhole)
        {
            IFogElement manholes = fixture.Structure["Manhole"];
            return manholes.GetNullableRowValue<double>(manholes.ESRITable.GetRow(manhole.OID), "BottomLevel");
        }

        [Fact]
        public void Network_statistics_count_the_pipes_and_weigh_the_mean_slope_by_length()
        {
            using (var fixture = new He7ProjectFixture())
            using (HiddenWindow.TryCreate(fixture.Host.Application, TextWriter.Null))
            {
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 10.5);
                IFeature s2 = fixture.AddManhole("S2", 30, 0, 10.2);
                IFeature s3 = fixture.AddManhole("S3", 90, 0, 9.0);
                AddPipe(fixture, "H1", s1, s2, 30, 10.5, 10.2);
                AddPipe(fixture, "H2", s2, s3, 60, 10.2, 9.0);

                // Worked numbers: H1 drops 0.3 m over 30 m (slope 1), and H2 drops 1.2 m over 60 m
                // (slope 2). That gives 2 pipes and 90 m, and a length-weighted mean of (30 + 120)
                // / 90 ≈ 1.667.
                He7NetworkStatistic statistic = new He7NetworkStatisticProvider(fixture.Structure).GetNetzStatistik();

                Assert.Equal(2, statistic.AnzahlHaltungen);
                Assert.Equal(90, statistic.LaengeKanalnetz, 6);
                Assert.Equal(2.0, statistic.RohrgefaelleMax, 6);
                Assert.Equal(1.0, statistic.RohrgefaelleMin, 6);
                Assert.Equal((1.0 * 30 + 2.0 * 60) / 90, statistic.RohrgefaelleMittel, 6);
                // The asserted volume is 0.785 per metre of the 1 m circular pipes, times 90 m.
                Assert.Equal(0.785 * 90, statistic.RohrVolumen, 6);
            }
        }

        [Fact]
        public void Splitting_a_pipe_by_a_new_manhole_gives_two_pipes_through_it_with_the_level_between()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 10.5);
                IFeature s2 = fixture.AddManhole("S2", 30, 0, 10.2);
                IFeature h1 = AddPipe(fixture, "H1", s1, s2, 30, 10.5, 10.2);
                // S3 sits on H1 at x 10 with bottom 10.4. Interpolating H1 from 10.5 to 10.2 at 10
                // of 30 m also gives 10.4.
                IFeature s3 = fixture.AddManhole("S3", 10, 0, 10.4);

                fixture.Structure.Network.SplitPipeByManhole(h1.OID, s3.OID);

                IFogElement pipes = fixture.Structure["Pipe"];
                var ends = new System.Collections.Generic.List<string>();
                IFeatureCursor cursor = pipes.ESRIFeatureClass.Search(null, false);
                for (IFeature pipe = cursor.NextFeature(); pipe != null; pipe = cursor.NextFeature())
                {
                    ends.Add(pipes.GetRowValue(pipe, "FromManholeID") + "-" + pipes.GetRowValue(pipe, "ToManholeID") + " "
                             + System.Math.Round(pipes.GetNullableRowValue<double>(pipe, "FromLevel").Value, 3) + "/"
                             + System.Math.Round(pipes.GetNullableRowValue<double>(pipe, "ToLevel").Value, 3));
                }
                ends.Sort();
                // The split leaves two pipes through S3, S1-S3 and S3-S2, which meet at level
                // 10.4.
                Assert.Equal(new[] { "S1-S3 10.5/10.4", "S3-S2 10.4/10.2" }, ends);
            }
        }

        [Fact]
        public void Splitting_a_pipe_with_a_missing_end_level_leaves_the_levels_between_missing()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 10.5);
                IFeature s2 = fixture.AddManhole("S2", 30, 0, 10.2);
                // H1 has only a from-level of 9.6, and S3's bottom is cleared, so nothing is known
                // at the split point.
                IFeature h1 = AddPipe(fixture, "H1", s1, s2, 30, fromLevel: 9.6);
                IFeature s3 = fixture.AddManhole("S3", 10, 0, 10.4);
                IFogElement manholes = fixture.Structure["Manhole"];
                manholes.SetRowValue(s3, "BottomLevel", null);
                s3.Store();

                fixture.Structure.Network.SplitPipeByManhole(h1.OID, s3.OID);

                // The split must not give S3 a bottom level.
                Assert.Null(manholes.GetNullableRowValue<double>(manholes.ESRITable.GetRow(s3.OID), "BottomLevel"));
                IFogElement pipes = fixture.Structure["Pipe"];
                var levels = new System.Collections.Generic.List<string>();
                IFeatureCursor cursor = pipes.ESRIFeatureClass.Search(null, false);
                for (IFeature pipe = cursor.NextFeature(); pipe != null; pipe = cursor.NextFeature())
                {
                    levels.Add(pipes.GetRowValue(pipe, "FromLevel") + "/" + pipes.GetRowValue(pipe, "ToLevel"));
                }
                levels.Sort();
                // S1-S3 keeps 9.6 at its start and nothing at S3; S3-S2 gets no level at either
                // end.
                Assert.Equal(new[] { "/", "9.6/" }, levels);
            }
        }

        [Fact]
        public void The_network_overview_shows_no_terrain_range_where_no_surface_level_is_set()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // S1 is added with no surface level, so there is nothing to take a terrain range
                // from.
                fixture.AddManhole("S1", 0, 0, 10.5);
                using (var overview = new FrmUebersicht(fixture.Structure))
                {
                    overview.Show();
                    // The overview's first control is taken to be the ListView that holds one item
                    // per figure, with the value in its second column.
                    var list = (System.Windows.Forms.ListView)overview.Controls[0];

                    foreach (string figure in new[] { "GelaendeMax", "GelaendeMin" })
                    {
                        // Single requires exactly one item per figure name, and its value cell
                        // must be empty, not zero.
                        Assert.Equal(string.Empty, list.Items.Cast<System.Windows.Forms.ListViewItem>().Single(i => i.Text == figure).SubItems[1].Text);
                    }
                    overview.Close();
                }
            }
        }

        [Fact]
        public void Network_statistics_of_a_group_count_only_the_pipes_of_the_group()
        {
            using (var fixture = new He7ProjectFixture())
            using (HiddenWindow.TryCreate(fixture.Host.Application, TextWriter.Null))
            {
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 10.5);
                IFeature s2 = fixture.AddManhole("S2", 30, 0, 10.2);
                IFeature s3 = fixture.AddManhole("S3", 90, 0, 9.0);
                AddPipe(fixture, "H1", s1, s2, 30, 10.5, 10.2);
                AddPipe(fixture, "H2", s2, s3, 60, 10.2, 9.0);
                // The group's membership row, as the program writes it: the element's table name.
                IFogElement members = fixture.Structure["GroupFeatures"];
                IRow row = members.ESRITable.CreateRow();
                members.SetRowValue(row, "GroupId", "Nord");
                members.SetRowValue(row, "ElementType", fixture.Structure["Pipe"].DBName);
                members.SetRowValue(row, "ElementId", "H2");
                row.Store();

                // The filter for group "Nord" keeps only H2, the pipe named in the membership row.
                He7NetworkStatistic statistic = new He7NetworkStatisticProvider(fixture.Structure).GetNetzStatistik(new He7GroupFilter("Nord"));

                Assert.Equal(1, statistic.AnzahlHaltungen);
                // Only H2 counts: one pipe, 60 m.
                Assert.Equal(60, statistic.LaengeKanalnetz, 6);
            }
        }

        [Fact]
        public void The_cross_section_viewer_shows_the_standard_profile_of_the_clicked_pipe()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature pipe = AddPipe(fixture, "H1", fixture.AddManhole("S1", 0, 0, 10), fixture.AddManhole("S2", 30, 0, 9.5), 30);

                // The hidden window writes to a StringWriter here. The viewer is closed before it
                // is disposed.
                using (HiddenWindow.TryCreate(fixture.Host.Application, new StringWriter()))
                {
                    fixture.Structure.Editors.ShowCrossingSection(pipe.OID);

                    // The viewer is found among the open forms by name; Single fails if there is
                    // none or more than one.
                    Form viewer = System.Windows.Forms.Application.OpenForms.Cast<Form>().Single(f => f.Name == "He7CrossingSectionViewerDialog");
                    var chart = viewer.Controls.OfType<AdvancedCrossSectionChart>().Single();
                    Assert.Equal("Kreis (B:H=2:2)", viewer.Text);
                    Assert.Equal(26, chart.ObjectToVisualize.VisualRepresentation.First().Count);
                    viewer.Close();
                }
            }
        }
    }
}
