using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.BatchRenaming;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.Project
{
    public class He7ProjectManagementJobsTests
    {
        private static string PipeId(He7ProjectFixture fixture, IFeature pipe, string field = "PipeID")
        {
            IFogElement pipes = fixture.Structure["Pipe"];
            return (string)pipes.GetRowValue(pipes.ESRITable.GetRow(pipe.OID), field);
        }

        [Fact]
        public void Renaming_pipes_after_their_upper_manhole_numbers_the_second_pipe_of_a_manhole()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 10.5);
                IFeature first = fixture.AddPipe("H1", s1, fixture.AddManhole("S2", 30, 0, 10.2));
                IFeature second = fixture.AddPipe("H2", s1, fixture.AddManhole("S3", 0, 30, 10.2));

                // What the command runs once its dialog asks for all pipes.
                new He7BatchRenamer(fixture.Structure).RenamePipesAccordingToUpperManhole(false, new DummyProgressBar());

                Assert.Equal(new[] { "S1", "S1_1" }, new[] { PipeId(fixture, first), PipeId(fixture, second) });
            }
        }

        [Fact]
        public void Batch_renaming_gives_the_manholes_their_new_names_even_where_two_swap_names()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 10.5);
                IFeature s2 = fixture.AddManhole("S2", 30, 0, 10.2);
                IFeature pipe = fixture.AddPipe("H1", s1, s2);

                // What the command runs with the name pairs read from the chosen file: a swap goes
                // through as well, and the pipe keeps referring to the same manholes.
                new He7BatchRenamer(fixture.Structure).ApplyRenamingOnElement(fixture.Structure["Manhole"],
                    new[] { new KeyValuePair<string, string>("S1", "S2"), new KeyValuePair<string, string>("S2", "S1") },
                    new DummyProgressBar());

                IFogElement manholes = fixture.Structure["Manhole"];
                Assert.Equal("S2", manholes.GetRowValue(manholes.ESRITable.GetRow(s1.OID), "ManholeID"));
                Assert.Equal("S1", manholes.GetRowValue(manholes.ESRITable.GetRow(s2.OID), "ManholeID"));
                Assert.Equal(new[] { "S2", "S1" }, new[] { PipeId(fixture, pipe, "FromManholeID"), PipeId(fixture, pipe, "ToManholeID") });
            }
        }
    }
}
