/*
 * Runs FogGroupEditingDialogStrategy on a small test form whose controls mirror the program's
 * dialog, with Moq mocks for the project, the session, the layers and the edited objects.
 * GroupEditingFixture registers mocked layer groups and gives the strategy a project whose
 * StartGroupEditing returns one shared session mock. TestDialog wires its controls into the
 * strategy, calls Initialize when the form loads and disposes the strategy when it closes. The
 * tests check the layer combo's text and items, the grid rows, the Load calls on each group and
 * the session Save on Apply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ArcMap;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.Objects.GroupEditing;
using Moq;
using Xunit;

namespace FOG.Tests.Project
{
    public class GroupEditingDialogStrategyTests
    {
        [Fact]
        public void Apply_saves_the_session_of_the_listed_layer_whose_objects_fill_the_grid()
        {
            // One layer with 1 of 3 features selected and 2 edited objects; the returned Layer's
            // Fixture reaches the dialog and the session.
            var pipes = new GroupEditingFixture().AddLayer("Pipe", "Pipes", selected: 1, rows: 3, objects: 2);

            using (var dialog = pipes.Fixture.CreateDialog(showSelectionOnly: false))
            {
                // Show raises OnLoad, which runs the strategy's Initialize, so every check comes
                // after it.
                dialog.Show();

                // The text is the display name Pipes, two spaces, then the selected count 1, the
                // resource text and the row count 3 in parentheses.
                Assert.Equal("Pipes  (1 " + FOG.Common.Properties.Resources.GROUP_EDITING_SELECTED_FROM + " 3)", dialog.Layers.Text);
                // Two grid rows, one for each edited object of the group.
                Assert.Equal(2, dialog.Grid.Rows.Count);
                // Not selection-only, so the group is loaded with false and a null filter, which
                // is the filter of SelectionLayersStrategy.
                pipes.Group.Verify(g => g.Load(false, null));

                dialog.Apply.PerformClick();

                // Apply saves the shared session exactly once.
                pipes.Fixture.Session.Verify(s => s.Save(), Times.Once());
                dialog.Close();
            }
        }

        [Fact]
        public void Selection_only_lists_just_the_layers_with_selected_features_and_loads_their_selection()
        {
            var fixture = new GroupEditingFixture();
            // Pipes has no selected feature and Manholes has 2 of 5; a count above 0 also marks
            // each of the layer's objects as coming from the selection.
            var pipes = fixture.AddLayer("Pipe", "Pipes", selected: 0, rows: 3, objects: 1);
            var manholes = fixture.AddLayer("Manhole", "Manholes", selected: 2, rows: 5, objects: 2);

            using (var dialog = fixture.CreateDialog(showSelectionOnly: true))
            {
                dialog.Show();

                // Only Manholes is listed and chosen, with its internal name as the combo's value.
                Assert.Single(dialog.Layers.Items.Cast<object>());
                Assert.Equal("Manhole", dialog.Layers.SelectedValue);
                manholes.Group.Verify(g => g.Load(true, null));
                // Pipes is never loaded, with any arguments.
                pipes.Group.Verify(g => g.Load(It.IsAny<bool>(), It.IsAny<IQueryFilter>()), Times.Never());
                dialog.Close();
            }
        }

        private sealed class GroupEditingFixture
        {
            /// <summary>
            /// Every group added by AddLayer, in order; the session enumerates this list.
            /// </summary>
            private readonly List<IFogElementGroupEditing> m_groups = new List<IFogElementGroupEditing>();
            /// <summary>
            /// DefaultValue.Mock makes members with no setup return mocks rather than null.
            /// </summary>
            private readonly Mock<IFogProject> m_project = new Mock<IFogProject> { DefaultValue = DefaultValue.Mock };

            public GroupEditingFixture()
            {
                // A host is created and its extensions started; the project's
                // Structure.Application returns its application.
                Host host = Host.Create(null);
                host.StartExtensions(false);
                // Returns takes a lambda, so each enumeration gets a fresh enumerator over the
                // groups present at that time, including groups added after this setup.
                Session.Setup(s => s.GetEnumerator()).Returns(() => m_groups.GetEnumerator());
                var workspace = new Mock<IWorkspace>();
                // The workspace reports that it is being edited.
                workspace.As<IWorkspaceEdit>().Setup(w => w.IsBeingEdited()).Returns(true);
                m_project.Setup(p => p.Structure.Application).Returns(host.Application);
                m_project.Setup(p => p.Structure.Workspace).Returns(workspace.Object);
                m_project.Setup(p => p.Structure.StartGroupEditing()).Returns(Session.Object);
                // No layer has a group object control: every name gives null.
                m_project.Setup(p => p.Structure.ObjectGroupFactory.GetGroupControl(It.IsAny<string>())).Returns((IFogGroupObjectControl)null);
            }

            /// <summary>
            /// Its initializer runs before the constructor body, so the setups there can use it;
            /// tests verify Save on this mock.
            /// </summary>
            public Mock<IFogGroupEditingContext> Session { get; } = new Mock<IFogGroupEditingContext>();

            /// <summary>
            /// Mocks an element and its group under name, then registers the group in m_groups and
            /// for GetObjectGroup(name). The element reports selected and rows as
            /// SelectedFeatureCount and RowCount, and the group holds edited objects with OIDs 1 to
            /// objects.
            /// </summary>
            public Layer AddLayer(string name, string displayName, int selected, int rows, int objects)
            {
                var element = new Mock<IFogElement> { DefaultValue = DefaultValue.Mock };
                element.SetupGet(e => e.InternalName).Returns(name);
                element.SetupGet(e => e.DisplayName).Returns(displayName);
                element.SetupGet(e => e.IsFeatureClass).Returns(true);
                element.SetupGet(e => e.IsFeatureLayer).Returns(true);
                element.SetupGet(e => e.SelectedFeatureCount).Returns(selected);
                element.SetupGet(e => e.RowCount).Returns(rows);
                var presentation = new Mock<IFogElementGroupEditingPresentation>();
                presentation.SetupGet(p => p.FieldOrder).Returns(new string[0]);
                presentation.SetupGet(p => p.FieldIndexes).Returns(new Dictionary<int, string>());
                var group = new Mock<IFogElementGroupEditing>();
                group.SetupGet(g => g.Name).Returns(name);
                group.SetupGet(g => g.Element).Returns(element.Object);
                group.SetupGet(g => g.Presentation).Returns(presentation.Object);
                // The object list is built once, here; every object is marked as from the
                // selection when selected is above 0.
                group.SetupGet(g => g.Objects).Returns(Enumerable.Range(1, objects).Select(oid => CreateObject(oid, selected > 0)).ToList());
                m_groups.Add(group.Object);
                Session.Setup(s => s.GetObjectGroup(name)).Returns(group.Object);
                return new Layer { Fixture = this, Group = group };
            }

            public TestDialog CreateDialog(bool showSelectionOnly)
            {
                return new TestDialog(new TestDialogStrategy(m_project.Object, showSelectionOnly));
            }

            private static IFogGroupEditedObject CreateObject(int oid, bool fromSelection)
            {
                // Each edited object is in use, has no values or changed fields, and carries
                // whether it came from the selection.
                var editedObject = new Mock<IFogGroupEditedObject>();
                editedObject.SetupGet(o => o.OID).Returns(oid);
                editedObject.SetupGet(o => o.Values).Returns(new Dictionary<int, object>());
                editedObject.SetupGet(o => o.ChangedFields).Returns(new List<int>());
                editedObject.SetupGet(o => o.Parameters).Returns(new FogGroupEditedObjectParameters { IsUsed = true, IsFromSelection = fromSelection });
                return editedObject.Object;
            }
        }

        private sealed class Layer
        {
            public GroupEditingFixture Fixture { get; set; }

            public Mock<IFogElementGroupEditing> Group { get; set; }
        }

        /// <summary>
        /// The controls of the program's group-editing dialog, handed to the strategy as the
        /// dialog does.
        /// </summary>
        private sealed class TestDialog : Form
        {
            private readonly TestDialogStrategy m_strategy;

            /// <summary>
            /// The property initializers of Layers, Grid and the buttons run before this body, so
            /// the controls exist when they are added and handed over. Every strategy property is
            /// set here, before OnLoad calls Initialize.
            /// </summary>
            public TestDialog(TestDialogStrategy strategy)
            {
                m_strategy = strategy;
                var objectPanel = new Panel();
                var tablePanel = new Panel();
                var selectionControl = new SelectionModificationControl();
                // The combo, grid and selection control sit in the table panel, which the strategy
                // gets as PanelTableContainer.
                tablePanel.Controls.AddRange(new Control[] { Layers, Grid, selectionControl });
                Controls.AddRange(new Control[] { tablePanel, objectPanel, Apply, Ok, Cancel });
                strategy.MainForm = this;
                strategy.LayerComboBox = Layers;
                strategy.GridView = Grid;
                strategy.ApplyButton = Apply;
                strategy.OkButton = Ok;
                strategy.CancelButton = Cancel;
                strategy.PanelObjectContainer = objectPanel;
                strategy.PanelTableContainer = tablePanel;
                strategy.SelectionModificationManagerControl = selectionControl;
                ShowInTaskbar = false;
            }

            public ComboBox Layers { get; } = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

            public DataGridView Grid { get; } = new DataGridView();

            public Button Apply { get; } = new Button();

            public Button Ok { get; } = new Button();

            public Button Cancel { get; } = new Button();

            protected override void OnLoad(EventArgs e)
            {
                base.OnLoad(e);
                // base.OnLoad runs first, then Initialize, with every control already assigned.
                m_strategy.Initialize();
            }

            protected override void OnFormClosed(FormClosedEventArgs e)
            {
                base.OnFormClosed(e);
                // Closing the form disposes the strategy; each test closes its dialog before the
                // using block disposes the form.
                m_strategy.Dispose();
            }
        }

        private sealed class TestDialogStrategy : FogGroupEditingDialogStrategy
        {
            public TestDialogStrategy(IFogProject project, bool showSelectionOnly)
                : base(project, showSelectionOnly)
            {
            }

            /// <summary>
            /// Supplies SelectionLayersStrategy over LayerComboBox, which the dialog sets before
            /// Initialize runs.
            /// </summary>
            protected override BaseEditableLayersControlStrategy GetEditableLayersControlStrategy()
            {
                return new SelectionLayersStrategy(LayerComboBox);
            }
        }

        /// <summary>
        /// Layers strategy whose only filter is the selection, as the program's plain one.
        /// </summary>
        private sealed class SelectionLayersStrategy : BaseEditableLayersControlStrategy
        {
            public SelectionLayersStrategy(ComboBox combobox)
                : base(combobox)
            {
            }

            /// <summary>
            /// No query filter, so groups are loaded with null, as the tests verify.
            /// </summary>
            public override IQueryFilter Filter => null;

            public override bool ShowSelectionOnly { get; set; }

            /// <summary>
            /// The combo list is filtered only while ShowSelectionOnly is set.
            /// </summary>
            protected override bool FilterComboboxList => ShowSelectionOnly;

            /// <summary>
            /// Nothing to update; inclusion is decided per object below.
            /// </summary>
            public override void UpdateIncludedObjects()
            {
            }

            public override bool IsIncludedObject(IFogGroupEditedObject editedObject)
            {
                // Without selection-only every object is included; with it, only objects marked
                // IsFromSelection.
                return !ShowSelectionOnly || editedObject.Parameters.IsFromSelection;
            }
        }
    }
}
