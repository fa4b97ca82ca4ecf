using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.Project
{
    public class He7ProjectJobsTests
    {
        [Fact]
        public void Group_editing_saves_the_changed_values_of_the_loaded_manholes()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature manhole = fixture.AddManhole("S1", 0, 0, 10.5);
                fixture.AddManhole("S2", 30, 0, 10.2);
                IFogElement manholes = fixture.Structure["Manhole"];
                int bottomLevel = manholes.Fields.FindESRIIndex("BottomLevel");

                IFogGroupEditingContext session = fixture.Structure.StartGroupEditing();
                IFogElementGroupEditing group = session.GetObjectGroup("Manhole");
                group.Load(false, null);
                IFogGroupEditedObject edited = group.Objects.Single(o => o.OID == manhole.OID);
                edited.Values[bottomLevel] = 9.75;
                session.Save();

                Assert.Equal(9.75, manholes.GetRowValue(manholes.ESRITable.GetRow(manhole.OID), "BottomLevel"));
                Assert.Equal(2, group.Objects.Count());
            }
        }
        [Fact]
        public void Project_settings_stored_in_the_project_folder_are_loaded_back()
        {
            using (var fixture = new He7ProjectFixture())
            {
                var settings = (IHe7SettingsManager)fixture.Project.SettingsManager;
                settings.ModelComparisonSettings.ComparisonDatabasePath = "Vergleich.gdb";
                settings.Store();
                settings.ModelComparisonSettings.ComparisonDatabasePath = null;

                settings.Load();

                Assert.Equal("Vergleich.gdb", settings.ModelComparisonSettings.ComparisonDatabasePath);
            }
        }
    }
}
