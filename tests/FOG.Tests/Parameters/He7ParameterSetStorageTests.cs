/*
 * Checks that the independent parameter set Simulation2DParameters of a He7 project round-trips
 * through storage. Items are added to or removed from the loaded dataset, and Save runs inside a
 * workspace editing operation. Unload followed by Load then reads the stored rows back.
 */
using System;
using System.Linq;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Tests.Support;
using Xunit;

namespace FOG.Tests.Parameters
{
    public class He7ParameterSetStorageTests
    {
        [Fact]
        public void A_parameter_set_saved_as_the_dialog_saves_it_is_read_back_with_its_texts_dates_and_choices()
        {
            using (var fixture = new He7ProjectFixture())
            {
                // The manager is cast to IHe7ParameterSetManager to reach its sets by name; the
                // set is then typed as an independent set of IHe7Simulation2D items.
                var sets = ((IHe7ParameterSetManager)fixture.Structure.ParameterSetManager).ParameterSets;
                var set = (IFogIndependentParameterSet<IHe7Simulation2D>)sets["Simulation2DParameters"];
                var start = new DateTime(2021, 6, 1, 12, 30, 0);
                // Load must come before Dataset is used; the later Unload and second Load make the
                // checks read what was saved, not the objects still held in memory.
                set.Load();
                IHe7Simulation2D item = set.Dataset.CreateNewItem();
                item.AssignId("S2D");
                item.SimulationStart = start;
                item.Result2DDirectory = "Results2D";
                item.Start2DLater = true;
                set.Dataset.Items.Add(item);
                // Save is called between StartEditing and StopEditing of one operation and must
                // return true.
                FogWorkspaceEditingOperation operation = FogWorkspaceEditingOperation.Create(fixture.Structure.Workspace);
                operation.StartEditing();
                Assert.True(set.Save());
                operation.StopEditing("Parameter set");
                set.Unload();

                set.Load();
                IHe7Simulation2D stored = set.Dataset.Items.Single(i => i.ID == "S2D");
                // A date with a time, a text and a bool all come back equal.
                Assert.Equal(start, stored.SimulationStart);
                Assert.Equal("Results2D", stored.Result2DDirectory);
                Assert.True(stored.Start2DLater);
            }
        }

        [Fact]
        public void A_removed_item_is_deleted_by_one_save_and_leaves_nothing_to_save()
        {
            using (var fixture = new He7ProjectFixture())
            {
                var sets = ((IHe7ParameterSetManager)fixture.Structure.ParameterSetManager).ParameterSets;
                var set = (IFogIndependentParameterSet<IHe7Simulation2D>)sets["Simulation2DParameters"];
                set.Load();
                IHe7Simulation2D item = set.Dataset.CreateNewItem();
                item.AssignId("S2D");
                set.Dataset.Items.Add(item);
                FogWorkspaceEditingOperation operation = FogWorkspaceEditingOperation.Create(fixture.Structure.Workspace);
                operation.StartEditing();
                Assert.True(set.Save());
                // Removing the saved item and saving again deletes it within the same editing
                // operation.
                set.Dataset.Items.Remove(item);
                Assert.True(set.Save());
                operation.StopEditing("Parameter set");

                // After the second save the items collection reports no pending change, so nothing
                // is left to save.
                Assert.False(set.Dataset.Items.CheckIfCollectionHasBeenUpdated());
                set.Unload();
                set.Load();
                Assert.DoesNotContain(set.Dataset.Items, i => i.ID == "S2D");
            }
        }
    }
}
