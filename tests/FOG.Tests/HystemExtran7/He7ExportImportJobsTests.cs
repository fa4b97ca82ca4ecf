using System.IO;
using Evdania.Extran.Data.DataObjects;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.ExportImport;
using FOG.Project.HystemExtran7.ExportImport.HeNative;
using FOG.Project.HystemExtran7.Simulation;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.HystemExtran7
{
    public class He7ExportImportJobsTests
    {
        [Fact]
        public void Export_to_file_writes_the_manholes_and_pipes_into_a_native_model_database()
        {
            using (var fixture = new He7ProjectFixture())
            {
                fixture.AddPipe("H1", fixture.AddManhole("S1", 0, 0, 10.5), fixture.AddManhole("S2", 30, 0, 10.2));
                string path = Path.Combine(fixture.ProjectFolder, "Export.idbm");

                // What the export command runs once its dialog is confirmed.
                IFogMessages messages = ((He7Simulation)fixture.Structure.Simulation)
                    .ExportDatabaseForExternalUse(path, He7NativeImportExportMode.NewOrReplace, new ExportToHe7SpecialOptions(false, false, false, null));

                var model = new He7NativeObjectModel();
                model.Load(path, null);
                Assert.Equal(new[] { "S1", "S2" }, model.GetAllIdsOfExactType<SchachtDO>());
                Assert.Equal(10.5, model.GetEntity<SchachtDO>("S1").Sohlhoehe);
                Assert.Equal(new[] { "H1" }, model.GetAllIdsOfExactType<RohrDO>());
            }
        }
    }
}
