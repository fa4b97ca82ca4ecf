/*
 * Tests FogUndoRedoManager on a plain list of integers, using two commands that produce each other
 * as inverses. Each command's Do changes the list and returns the command that reverses it, and
 * the manager keeps those inverses for undo and redo. The tests cover undoing edits that are still
 * open after a commit, undoing a first edit that was never committed, and an inverse that fails
 * because the list was emptied outside the manager.
 */
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Project.SpecificObjects.TabularCommon;
using Xunit;

namespace FOG.Tests.Project
{
    /// <summary>
    /// The undo and redo of the table editors (cross sections, tabular data), on a list of values.
    /// </summary>
    public class TableUndoRedoTests
    {
        // Appends a value to the table; its inverse removes the last value again, or fails (null)
        // when the table is empty by then.
        private sealed class AddValueCommand : IDoCommand
        {
            private readonly List<int> m_table;
            private readonly int m_value;

            public AddValueCommand(List<int> table, int value)
            {
                m_table = table;
                m_value = value;
            }

            /// <summary>
            /// The returned inverse carries the same value, so redoing it adds that value again.
            /// </summary>
            public IDoCommand Do()
            {
                m_table.Add(m_value);
                return new RemoveLastValueCommand(m_table, m_value);
            }

            public string CommandName => "Add " + m_value;
        }

        private sealed class RemoveLastValueCommand : IDoCommand
        {
            private readonly List<int> m_table;
            private readonly int m_value;

            public RemoveLastValueCommand(List<int> table, int value)
            {
                m_table = table;
                m_value = value;
            }

            public IDoCommand Do()
            {
                if (m_table.Count == 0)
                {
                    // A null inverse tells the manager the step could not be taken back.
                    return null;
                }
                // Only the last entry is removed, whatever it holds; m_value serves only the name
                // and the later re-add.
                m_table.RemoveAt(m_table.Count - 1);
                return new AddValueCommand(m_table, m_value);
            }

            public string CommandName => "Remove " + m_value;
        }

        [Fact]
        public void Undo_before_the_commit_takes_back_the_open_edits_and_keeps_the_committed_step()
        {
            var table = new List<int>();
            var manager = new FogUndoRedoManager(10);
            manager.Do(new AddValueCommand(table, 1));
            manager.Commit();
            manager.Do(new AddValueCommand(table, 2));
            manager.Do(new AddValueCommand(table, 3));

            // One undo takes back both open adds, 2 and 3, because neither was committed; only the
            // committed [1] remains.
            manager.Undo();

            Assert.Equal(new[] { 1 }, table);
            // The next undo step is the inverse of the committed add of 1.
            Assert.Equal("Remove 1", manager.UndoCommandName());
            manager.Undo();
            Assert.Empty(table);
            // Undoing returned an AddValueCommand of 1, so redo puts the 1 back.
            manager.Redo();
            Assert.Equal(new[] { 1 }, table);
        }

        [Fact]
        public void Undo_of_a_first_edit_that_is_not_committed_yet_takes_it_back()
        {
            var table = new List<int>();
            var manager = new FogUndoRedoManager(10);
            manager.Do(new AddValueCommand(table, 1));

            manager.Undo();

            Assert.Empty(table);
            // The single uncommitted edit was the whole history, so nothing is left to undo, but
            // it can be redone.
            Assert.False(manager.CanUndo());
            Assert.True(manager.CanRedo());
        }

        [Fact]
        public void Undo_of_a_step_whose_table_has_been_emptied_meanwhile_leaves_the_history_usable()
        {
            var table = new List<int>();
            var manager = new FogUndoRedoManager(10);
            manager.Do(new AddValueCommand(table, 1));
            manager.Do(new AddValueCommand(table, 2));
            manager.Commit();
            // The list is emptied behind the manager's back, so the stored inverse finds Count 0
            // and returns null.
            table.Clear();

            manager.Undo();

            // After the failed undo, the manager offers no further undo, yet a new do, commit and
            // undo still work on the list.
            Assert.False(manager.CanUndo());
            manager.Do(new AddValueCommand(table, 5));
            manager.Commit();
            manager.Undo();
            Assert.Empty(table);
        }
    }
}
