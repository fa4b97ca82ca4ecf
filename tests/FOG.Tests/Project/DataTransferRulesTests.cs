/*
 * Runs ForeignReferencesUpdater for the Manhole element with one new id and reads back both
 * manhole references of the pipe that joins manholes A and 1.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.Structure;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.Project
{
    /// <summary>
    /// Ids that change in one element and are carried into the elements that refer to them.
    /// </summary>
    public class DataTransferRulesTests
    {
        [Fact]
        public void A_reference_that_reads_as_no_key_is_left_as_it_is_and_the_others_follow_their_new_id()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature pipe = fixture.AddPipe("H1", fixture.AddManhole("A", 0, 0, 10.5), fixture.AddManhole("1", 30, 0, 10.2));
                var updater = new ForeignReferencesUpdater<int>(fixture.Structure["Manhole"]);
                // Only key 1 gets a new value, 7; A does not read as an int key, so FromManholeID
                // must stay A while ToManholeID changes from 1 to 7.
                updater.AddNewValue(1, "7");

                updater.UpdateReferences();

                IFogElement pipes = fixture.Structure["Pipe"];
                IFeature stored = pipes.ESRIFeatureClass.GetFeature(pipe.OID);
                Assert.Equal("A", pipes.GetRowValue(stored, "FromManholeID"));
                Assert.Equal("7", pipes.GetRowValue(stored, "ToManholeID"));
            }
        }
    }
}
