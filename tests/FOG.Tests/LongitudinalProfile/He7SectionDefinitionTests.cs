/*
 * Tests how longitudinal sections are defined and stored. The first test selects two pipes on the
 * map, runs the definition workflow and clicks the dialog's buttons. It then reloads the stored
 * section and checks its manholes and pipes. The other two tests use the fixture's
 * LongitudinalSections collection directly. They check that sections removed or cleared before
 * saving leave nothing stored, and that a rejected name makes Save return false while a later Save
 * stores both sections. Each test builds its own He7ProjectFixture and disposes it at the end.
 */
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FogHeInterfaces;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.LongitudinalProfile
{
    public class He7SectionDefinitionTests
    {
        [Fact]
        public void A_new_section_takes_the_pipes_selected_on_the_map_and_OK_stores_it_with_its_manholes()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFeature s1 = fixture.AddManhole("S1", 0, 0, 10.5), s2 = fixture.AddManhole("S2", 30, 0, 10.2), s3 = fixture.AddManhole("S3", 60, 0, 10.0);
                foreach (IFeature pipe in new[] { fixture.AddPipe("H1", s1, s2), fixture.AddPipe("H2", s2, s3) })
                {
                    // Each pipe gets the plain pipe structure type and is stored before it joins
                    // the map selection, which the "Haltungen wählen" button is expected to take.
                    fixture.Structure["Pipe"].SetRowValue(pipe, "StructureType", (int)HePipeStructureType.Pipe);
                    pipe.Store();
                    fixture.Select("Pipe", pipe);
                }
                // The cast throws if the parameter set manager does not implement the provider
                // interface, so the test fails before any dialog opens.
                var provider = (IHe7NativeAssistantsFactoryProvider)fixture.Structure.ParameterSetManager;

                // The dialog stays open beside the map while the user works in it.
                fixture.Answer("FrmEvdaniaLaengsschnittForFog", dialog => { }, () =>
                {
                    provider.NativeAssistantsFactory.CreateLongitudinalSectionDefinitionWorkflow().Run();
                    Form dialog = System.Windows.Forms.Application.OpenForms.OfType<FrmEvdaniaLaengsschnitt>().Single();
                    Click(dialog, "Neu");
                    ((EvdaniaLaengsschnittDO)He7ProjectFixture.Controls(dialog).OfType<DataGridView>().Single().CurrentRow.DataBoundItem).Name = "Main";
                    Click(dialog, "Haltungen wählen");
                    Click(dialog, "OK");
                });

                // The fixture output is also the failure message, so any text written while the
                // dialog ran shows up when the assertion fails.
                Assert.True(fixture.Output.ToString() == string.Empty, fixture.Output.ToString());
                // Load re-reads the collection so the asserts check what was stored, not objects
                // left in memory from the dialog.
                fixture.Structure.LongitudinalSections.Load();
                IFogLongitudinalSection section = Assert.Single(fixture.Structure.LongitudinalSections);
                // Manholes come back in path order S1, S2, S3 even though only pipes were
                // selected.
                Assert.Equal(new[] { "S1", "S2", "S3" }, section.SectionContent.Manholes);
                Assert.Equal(new[] { "H1", "H2" }, section.SectionContent.Pipes);
            }
        }

        [Fact]
        public void A_new_section_removed_or_cleared_before_saving_is_not_stored()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFogLongitudinalSectionCollection sections = fixture.Structure.LongitudinalSections;
                // One section is added and removed straight away, and another is added and then
                // cleared. Neither may reach the store, so Save has nothing to fail on and Load
                // finds an empty collection.
                sections.Remove(sections.Add());
                sections.Add();
                sections.Clear();

                Assert.True(sections.Save());
                sections.Load();
                Assert.Empty(sections);
            }
        }

        [Fact]
        public void A_save_that_fails_on_one_section_leaves_the_others_to_be_stored_by_the_next_save()
        {
            using (var fixture = new He7ProjectFixture())
            {
                IFogLongitudinalSectionCollection sections = fixture.Structure.LongitudinalSections;
                sections.Add().Name = "Main";
                IFogLongitudinalSection second = sections.Add();
                // A 256-character name makes the first Save return false. After renaming the
                // section to "Side", the next Save succeeds and Load returns both sections in
                // order.
                second.Name = new string('x', 256);

                Assert.False(sections.Save());
                second.Name = "Side";
                Assert.True(sections.Save());
                sections.Load();
                Assert.Equal(new[] { "Main", "Side" }, sections.Select(section => section.Name).ToArray());
            }
        }

        /// <summary>
        /// Single throws if the dialog has no button with this exact text or has more than one.
        /// PerformClick then runs the button's click handler as a user click would.
        /// </summary>
        private static void Click(Form dialog, string text) =>
            He7ProjectFixture.Controls(dialog).OfType<Button>().Single(b => b.Text == text).PerformClick();
    }
}
