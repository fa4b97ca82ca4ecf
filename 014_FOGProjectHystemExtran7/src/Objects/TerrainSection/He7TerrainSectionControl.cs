/*
 * Edits a terrain section object: a text box and find button are bound to its "TerrainSectionID"
 * property, and two drop-downs pick a model and a result from the project's 2D workspace for
 * result display. The static fields are shared by every instance, and the constructor preselects
 * them only when a matching workspace folder exists. The show-results button passes the object's
 * ID, both selected IDs and the checkbox state to a viewing workflow. The checkbox also enables or
 * disables the result group.
 */
using System;
using System.IO;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.CommonControls;
using FOG.Project.HystemExtran7.FOG2DTools.ResultDiagrams.TerrainSectionResultViewing;
using FOG.Project.HystemExtran7.Project;
using FOG.Project.Objects;

namespace FOG.Project.HystemExtran7.Objects.TerrainSection
{
    public partial class He7TerrainSectionControl : FogObjectControl
    {
        #region Static Data

        /// <summary>
        /// Static, so one value is remembered across all instances of this control.
        /// </summary>
        private static string previouslySelectedModel =
            string.Empty;

        private static string previouslySelectedResult =
            string.Empty;

        #endregion

        #region Construction

        public He7TerrainSectionControl()
            : base()
        {
            InitializeComponent();

            this.ControlHelpCode = FogHelpCodes.InfoTerrainSection;
        }

        public He7TerrainSectionControl(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory)
            : this()
        {
            if (fogObject != null)
            {
                // Preselects the remembered name only if "<workspace2D>/<name>.model" exists as a
                // directory, otherwise passes null. For example, "Base" is kept only when a
                // "Base.model" folder is present. Results are checked the same way with ".result".
                this.cmbModel.Initialize(fogObject.Project, Directory.Exists(Path.Combine(fogObject.Project.GetWorkspace2D(), previouslySelectedModel + ".model"))
                                                                        ? previouslySelectedModel
                                                                        : null);

                this.cmbResult.Initialize(fogObject.Project, Directory.Exists(Path.Combine(fogObject.Project.GetWorkspace2D(), previouslySelectedResult + ".result"))
                                                                         ? previouslySelectedResult
                                                                         : null);
            }

            InitializeControlBindingToElement(objectGroupFactory, groupName);
            this.AddControlStrategy(new FogDataControlStrategy("TerrainSectionID", FogObjectPropertyType.String, this.txtTerrainSectionID));
            this.AddControlStrategy(new FogFindControlStrategy("TerrainSectionID", "TerrainSections", this.btnTerrainSectionIDFind));

            // Without an object, the ID cannot be typed or looked up, but Init still runs with
            // null.
            if (fogObject == null)
            {
                this.txtTerrainSectionID.Enabled =
                    this.btnTerrainSectionIDFind.Enabled = false;
            }

            Init(fogObject);
        }
        #endregion

        private void btnShowResults_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A new workflow is built on each click from the current object's structure.
                TerrainSectionResultViewingWorkflow resultViewingWorkflow = new TerrainSectionResultViewingWorkflow(
                    m_object.Structure);

                bool showResult = this.chkShowResult.Checked;

                resultViewingWorkflow.ShowResultForTerrainSection(
                    m_object.ID,
                    this.cmbModel.SelectedId,
                    this.cmbResult.SelectedId,
                    showResult);
            }
            catch (FogValidationException ex)
            {
                // Validation problems appear as a warning, and any other exception is reported as
                // an unknown error.
                CommonUtils.ShowWarningMessage(this, ex.Message);
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        private void chkShowResult_CheckedChanged(object sender, EventArgs e)
        {
            bool showResult = this.chkShowResult.Checked;
            // Result selection is only usable while showing results is requested.
            this.gbResult.Enabled = showResult;
        }
    }
}
