using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Framework;
using FOG.Common;
using FOG.GraphControls;
using FOG.GraphControls.Controls.CrossSection;
using FOG.GraphControls.Controls.Utilities.Tools;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.CrossingSections.Tools;
using FOG.Project.SpecificObjects.TabularCommon.Commands;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{
    /// <summary>
    /// Content of the cross section editor window of a Hystem-Extran 7 project: the cross sections by
    /// kind (original, special, open channel), the points of the chosen one in a table beside its drawing.
    /// The points of the kinds that can be edited (the original sections) are also edited in the drawing
    /// by its tools: a click adds a point, a rectangle deletes the points in it, a drag moves a point and
    /// a double click on a side inserts one.
    /// </summary>
    internal class He7CrossingSectionEditor : He7SpecialObjectEditor<IHe7CrossSection, He7CrossSectionDataset>
    {
        private readonly He7CrossSectionChartStrategy m_chartStrategy = new He7CrossSectionChartStrategy();
        private readonly He7CrossingSectionToolsManager m_toolsManager;
        private He7CrossSectionWorkspace m_workspace;

        private readonly AdvancedCrossSectionChart chart;
        private readonly ToolStrip toolBar;

        public He7CrossingSectionEditor()
        {
            HelpCode = FogHelpCodes.CrosssectionDialog;

            chart = new AdvancedCrossSectionChart { BackColor = System.Drawing.Color.White, Dock = DockStyle.Fill, Name = "chart" };
            toolBar = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, Name = "toolBar" };
            ChartPanel.Controls.Add(chart);
            ChartPanel.Controls.Add(toolBar);
            m_chartStrategy.Chart = chart;
            m_chartStrategy.InitializeSettings();

            m_toolsManager = new He7CrossingSectionToolsManager(chart) { MainControl = this };
            AddTool(new He7AddPointToCrossSectionTool(), "btnAddPoint", "+");
            AddTool(new He7DeletePointFromCrossSectionTool(), "btnDeletePoints", "-");
            AddTool(new He7MovePointInCrossSectionTool { SelectedVertexIndex = -1 }, "btnMovePoint", "\u2194");
        }

        private void AddTool(GraphicControlTool tool, string name, string text)
        {
            var button = new FOGToolStripCheckButton { Name = name, Text = text };
            toolBar.Items.Add(button);
            m_toolsManager.AssociateToolAndButton(tool, button);
        }

        public override string Caption
        {
            get { return Common.Properties.Resources.CAPTION_CROSSING_SECTION_EDITOR; }
        }

        protected override IDockableWindow EditorDockableWindow
        {
            get { return CurrentProject.Structure.CrossingSections.EditorDockableWindow; }
        }

        protected override string LoadErrorMessage
        {
            get { return Common.Properties.Resources.ERROR_LOAD_CROSSING_SECTIONS_EDITOR; }
        }

        protected override IEnumerable<He7CrossSectionDataset> LoadDatasets(IFogStructure structure)
        {
            m_workspace = new He7CrossSectionWorkspace();
            m_workspace.Initialize(structure);
            m_workspace.LoadData();
            if (!m_workspace.UniqueCrossSectionNames)
                this.ShowWarningMessage(Properties.Resources.WARNING_DUPLICATE_CROSSSECTION_NAMES);
            return m_workspace.Datasets;
        }

        protected override short GetTypeCode(He7CrossSectionDataset dataset)
        {
            return (short)dataset.CrossSectionType.TypeCode;
        }

        protected override string GetTypeCaption(He7CrossSectionDataset dataset)
        {
            return dataset.CrossSectionType.Caption;
        }

        protected override bool IsEditable(He7CrossSectionDataset dataset)
        {
            return dataset.CrossSectionType.IsEditable;
        }

        protected override IFogSpecialObjectTableLayout GetLayout(He7CrossSectionDataset dataset, IHe7CrossSection item)
        {
            return m_workspace.GetDataFormat(dataset.CrossSectionType.TypeCode, item.Format);
        }

        /// <summary>
        /// Another section is shown whole; a change of the shown one is drawn as it is.
        /// </summary>
        protected override void ShowInChart(IHe7CrossSection item, IFogSpecialObjectTableLayout layout, bool zoomToExtent)
        {
            if (item == null)
                chart.ObjectToVisualize = null;
            else if (zoomToExtent || chart.ObjectToVisualize == null || chart.ObjectToVisualize.VisualizableObject != item)
                m_chartStrategy.UpdateChartContent(item, layout);
            else
                chart.RefreshContent();
        }

        /// <summary>
        /// The tools draw only in the sections of a kind that can be edited.
        /// </summary>
        protected override void OnCurrentTypeChanged()
        {
            bool editable = CurrentDataset != null && IsEditable(CurrentDataset);
            toolBar.Enabled = editable;
            if (!editable)
                m_toolsManager.Mode = FogChartToolCode.None;
        }

        #region Editing by the tools

        /// <summary>
        /// The section shown.
        /// </summary>
        public IHe7CrossSection CurrentCrossSection
        {
            get { return CurrentItem; }
        }

        public bool CanAcceptNewPoints
        {
            get { return CanEditCurrentItem; }
        }

        /// <summary>
        /// Adds a point after the last one.
        /// </summary>
        public void AddVertex(double x, double y, bool scaling)
        {
            DoCommand(new FogAddCrossSectionVertexCommand(CurrentCrossSection.CreateNewTabularPoint(x, y), CurrentCrossSection), scaling);
        }

        /// <summary>
        /// Inserts a point at the index.
        /// </summary>
        public void InsertVertex(int index, IPoint2D point, bool scaling)
        {
            DoCommand(new FogInsertOrAddCrossSectionVertexCommand(CurrentCrossSection.CreateNewTabularPoint(point.X, point.Y), index, CurrentCrossSection), scaling);
        }

        /// <summary>
        /// Deletes the points of the indices, as one step to undo.
        /// </summary>
        public void RemoveVertices(IEnumerable<int> indices, bool scaling)
        {
            IHe7CrossSection crossSection = CurrentCrossSection;
            DoCommands(indices.OrderByDescending(index => index)
                              .Select(index => (IDoCommand)new FogRemoveCrossSectionVertexCommand(index, crossSection)).ToList(), scaling);
        }

        /// <summary>
        /// Moves the point of the index from origin (where it was before the tool dragged it) to target, as one
        /// step to undo.
        /// </summary>
        public void MoveVertex(IPoint2D origin, IPoint2D target, int index, bool scaling)
        {
            IHe7CrossSection crossSection = CurrentCrossSection;
            // The drag showed the point at the mouse; it goes back to where it was, so that undoing the
            // move brings it there.
            crossSection.TableValues.RemoveValue(index);
            crossSection.TableValues.InsertValue(index, crossSection.CreateNewTabularPoint(origin.X, origin.Y));
            DoCommands(new IDoCommand[]
                       {
                           new FogRemoveCrossSectionVertexCommand(index, crossSection),
                           new FogInsertOrAddCrossSectionVertexCommand(crossSection.CreateNewTabularPoint(target.X, target.Y), index, crossSection)
                       }, scaling);
        }

        #endregion
    }
}
