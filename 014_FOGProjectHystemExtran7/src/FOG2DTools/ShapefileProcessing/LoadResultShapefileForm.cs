/*
 * Constructs the dialog for loading a simulation's 2D results. It fills the result selector from
 * the project, sets the cell-size limits and default, builds the default class-break rows and
 * lists the color-ramp algorithms.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Display;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.CommonControls;
using FOG.Common;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.FOG2DTools.ShapefileProcessing
{
    internal partial class LoadResultShapefileForm : StandardApplicationDialog
    {
        /// <summary>
        /// These are the value/color rows, kept sorted ascending by class break.
        /// </summary>
        private readonly List<ValueColorPairControl> m_controlList;

        #region Konstruktoren
        public LoadResultShapefileForm(IFogProject project)
            : this(project, "")
        { }
        /// <summary>
        /// An empty simulationName is passed by the single-argument constructor.
        /// </summary>
        public LoadResultShapefileForm(IFogProject project, string simulationName)
        {
            InitializeComponent();

            // The limits set here replace the wide range set in the designer, and ValidateValues
            // reads the 0.01 minimum from the control.
            numCellSize.Value = DEFAULT_CELL_SIZE;
            numCellSize.Min = 0.01;
            numCellSize.Max = 100;

            DialogHelpCode = FogHelpCodes.LoadResultsAsRaster;
            cmbResult.Initialize(project, simulationName);
            // The list must exist before the defaults are loaded into it.
            m_controlList = new List<ValueColorPairControl>();
            InitializeControlListWithDefaults();
            // The item order must match the index cases in btnCreateColorRamp_Click.
            object[] interpolationMethods = new object[] { "HSV", "CIE Lab", "LabLCh" };
            cbColorRampAlgorithm.Items.AddRange(interpolationMethods);
            cbColorRampAlgorithm.SelectedIndex = 0;
        }
        #endregion
    }
}
