/*
 * Builds small manhole and pipe networks in an He7 project fixture and runs the network selection
 * jobs over them. These cover the trace above or below a start pipe, with and without a stop at
 * inactive elements, and the search for upper and lower network ends. They also cover completing a
 * partial selection, collecting a selected closed loop into a path and finding manholes by part of
 * their id. Selected returns an element's selected OIDs in ascending order, so each expected set
 * is sorted before comparing; AddBranch's array holds H1 to H3 at 0 to 2 and S1 to S4 at 3 to 6.
 */
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Network;
using FOG.Project.Network;
using FOG.Project.Network.Find;
using FOG.Project.Network.Selection;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.Network
{
    public class He7SelectionJobsTests
    {
        // S1 -H1-> S2 -H2-> S3, and S4 -H3-> S2: two upper ends and one lower end.
        private static IFeature[] AddBranch(He7ProjectFixture fixture)
        {
            // Bottoms fall from 12 at S1 and S4 to 10 at S3, the direction the pipes run.
            IFeature s1 = fixture.AddManhole("S1", 0, 0, 12);
            IFeature s2 = fixture.AddManhole("S2", 30, 0, 11);
            IFeature s3 = fixture.AddManhole("S3", 60, 0, 10);
            IFeature s4 = fixture.AddManhole("S4", 30, 30, 12);
            return new[]
            {
                fixture.AddPipe("H1", s1, s2), fixture.AddPipe("H2", s2, s3), fixture.AddPipe("H3", s4, s2),
                s1, s2, s3, s4,
            };
        }

        private static int[] Selected(He7ProjectFixture fixture, string elementName)
            => CartoUtils.GetSelectedOids(fixture.Structure[elementName].ESRIFeatureLayer).OrderBy(o => o).ToArray();

        [Fact]
        public void Select_above_traces_the_pipes_that_flow_into_the_start_pipe()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature[] f = AddBranch(fixture);
                // Here the selector comes from the network selection; later tests create
                // HeAboveBelowSelector directly, and both get parameters and structure as
                // properties before Select.
                var networkSelection = (FogNetworkSelection)fixture.Structure.Network.Selection;
                FogAboveBelowSelector selector = networkSelection.CreateAboveBelowSelector();
                selector.Parameters = new He7AboveBelowSelectionParameters { StartPipeOid = f[1].OID, IsAboveDirectionSelected = true };
                selector.Structure = fixture.Structure;

                // Going above from H2, H1 and H3 flow into H2's start S2, so all three pipes and
                // all four manholes are selected.
                selector.Select();

                Assert.Equal(new[] { f[0].OID, f[1].OID, f[2].OID }.OrderBy(o => o), Selected(fixture, "Pipe"));
                Assert.Equal(new[] { f[3].OID, f[4].OID, f[5].OID, f[6].OID }.OrderBy(o => o), Selected(fixture, "Manhole"));
            }
        }

        [Fact]
        public void Select_above_with_stop_on_inactive_elements_ends_the_trace_at_an_inactive_manhole()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature[] f = AddBranch(fixture);
                IFogElement manholes = fixture.Structure["Manhole"];
                manholes.SetRowValue(f[4], "PlanningState", (int)PlanningState.PlanInactive);
                f[4].Store();
                // IsAboveDirectionSelected is not set here; the expected H2 and S3 are the start
                // pipe and its lower manhole only.
                var selector = new HeAboveBelowSelector
                {
                    Parameters = new He7AboveBelowSelectionParameters { StartPipeOid = f[1].OID, StopOnInactiveElement = true },
                    Structure = fixture.Structure,
                };

                selector.Select();

                // S2 is inactive: neither it nor the pipes above it are selected.
                Assert.Equal(new[] { f[1].OID }, Selected(fixture, "Pipe"));
                Assert.Equal(new[] { f[5].OID }, Selected(fixture, "Manhole"));
            }
        }

        [Fact]
        public void Select_below_from_a_deleted_start_pipe_is_refused()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature[] f = AddBranch(fixture);
                // The OID is kept before Delete, so the parameters name a pipe that no longer
                // exists; Select throws FogValidationException and the pipe selection stays empty.
                int oid = f[0].OID;
                f[0].Delete();
                var selector = new HeAboveBelowSelector
                {
                    Parameters = new He7AboveBelowSelectionParameters { StartPipeOid = oid, IsAboveDirectionSelected = false },
                    Structure = fixture.Structure,
                };

                Assert.Throws<FogValidationException>(() => selector.Select());
                Assert.Empty(Selected(fixture, "Pipe"));
            }
        }

        [Fact]
        public void Select_end_pipes_and_manholes_finds_the_upper_and_lower_ends()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature[] f = AddBranch(fixture);
                var selector = new FogEndPipesAndManholesSelector
                {
                    Parameters = new SelectEndPipesParameters
                    {
                        SelectEndPipes = true, SelectEndPipeManholes = true, SelectUpperNetworkEnds = true, SelectLowerNetworkEnds = true,
                    },
                    ManholeElement = fixture.Structure["Manhole"],
                    PipeElement = fixture.Structure["Pipe"],
                };

                // S1 and S4 have no incoming pipe and S3 no outgoing one, so H1, H3 and H2 are the
                // end pipes; S2, joined to all three, is no end.
                selector.Select();

                Assert.Equal(new[] { f[0].OID, f[1].OID, f[2].OID }.OrderBy(o => o), Selected(fixture, "Pipe"));
                Assert.Equal(new[] { f[3].OID, f[5].OID, f[6].OID }.OrderBy(o => o), Selected(fixture, "Manhole"));
            }
        }

        [Fact]
        public void End_selection_over_selected_pipes_counts_a_manhole_shared_with_an_unselected_pipe_as_no_end()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature[] f = AddBranch(fixture);
                fixture.Select("Pipe", f[1]);
                var selector = new FogEndPipesAndManholesSelector
                {
                    Parameters = new SelectEndPipesParameters
                    {
                        UsePipeSelectionOnly = true, SelectEndPipes = true, SelectEndPipeManholes = true, SelectUpperNetworkEnds = true,
                    },
                    ManholeElement = fixture.Structure["Manhole"],
                    PipeElement = fixture.Structure["Pipe"],
                };

                // The assertions read SelectedPipesCount and SelectedManholesCount after
                // SelectForTest rather than the layers' selection.
                selector.SelectForTest();

                // H2 starts at S2, which H1 and H3 also reach: no upper end among the selected pipes.
                Assert.Equal(0, selector.SelectedPipesCount);
                Assert.Equal(0, selector.SelectedManholesCount);
            }
        }

        [Fact]
        public void Complete_selection_adds_the_manholes_of_selected_pipes_and_the_pipes_between_selected_manholes()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature[] f = AddBranch(fixture);
                fixture.Select("Pipe", f[1]);
                fixture.Select("Manhole", f[3]);
                fixture.Select("Manhole", f[4]);
                // The completer gets a map context from a new ApplicationContext over the host
                // application; with H2, S1 and S2 selected, S3 is added because it ends the
                // selected H2.
                FogSelectionCompleter completer = ((FogNetworkSelection)fixture.Structure.Network.Selection).InstantiateSelectionCompleter();
                completer.AddPipesBetweenManholes = true;
                completer.AddManholesConnectedToSelectedPipes = true;
                completer.MapContext = new ApplicationContext(fixture.Host.Application).DefaultMapContext;
                completer.Structure = fixture.Structure;

                completer.CompleteSelection();

                // H1 lies between the selected S1 and S2; H3 reaches the unselected S4 and stays out.
                Assert.Equal(new[] { f[0].OID, f[1].OID }.OrderBy(o => o), Selected(fixture, "Pipe"));
                Assert.Equal(new[] { f[3].OID, f[4].OID, f[5].OID }.OrderBy(o => o), Selected(fixture, "Manhole"));
            }
        }

        [Fact]
        public void A_selected_closed_loop_gives_a_path_that_returns_to_its_start_manhole()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 12);
                IFeature s2 = fixture.AddManhole("S2", 30, 0, 11);
                IFeature s3 = fixture.AddManhole("S3", 30, 30, 10);
                // The three manholes are selected before the pipes that join them in a ring S1 to
                // S2 to S3 and back to S1.
                foreach (IFeature feature in new[] { s1, s2, s3 })
                {
                    fixture.Select("Manhole", feature);
                }
                fixture.Select("Pipe", fixture.AddPipe("H1", s1, s2));
                fixture.Select("Pipe", fixture.AddPipe("H2", s2, s3));
                fixture.Select("Pipe", fixture.AddPipe("H3", s3, s1));

                // Three pipes give four manhole entries because the start manhole appears again at
                // the end of the path.
                IFogNetworkPath path = fixture.Structure.Network.CollectSelectionToNetworkPath(null, false);

                Assert.Equal(4, path.Manholes.Count);
                Assert.Equal(3, path.Pipes.Count);
                Assert.Equal(path.Manholes[0].ID, path.Manholes[3].ID);
            }
        }

        [Fact]
        public void Finding_a_manhole_by_part_of_its_id_ignores_case_and_takes_quotes_literally()
        {
            using (var fixture = new He7ProjectFixture())
            {
                fixture.AddManhole("S1", 0, 0, 12);
                fixture.AddManhole("xs10", 30, 0, 11);
                fixture.AddManhole("O'S1", 60, 0, 10);
                fixture.AddManhole("S2", 90, 0, 10);
                var strategy = new FindByIdSearchStrategy(fixture.Structure, "Schacht", "Manhole");

                // "s1" occurs, regardless of case, in S1, xs10 and O'S1 but not in S2; the ids are
                // sorted because result order is not part of the check.
                string[] found = strategy.FindIgnoringCase("s1").Select(r => r.ID).OrderBy(id => id).ToArray();
                // With case matched, "O'S" is found only in O'S1, its apostrophe matched as a
                // plain character.
                string[] quoted = strategy.FindMatchingCase("O'S").Select(r => r.ID).ToArray();

                Assert.Equal(new[] { "O'S1", "S1", "xs10" }, found);
                Assert.Equal(new[] { "O'S1" }, quoted);
            }
        }
    }
}
