/*
 * Shows a control section object in a WinForms panel. The ControlSectionID text box and its find
 * button are tied to the object through registered strategies. A result selector is filled from
 * the project's 2D workspace. The show-results button opens a viewing workflow for the chosen
 * result and quantity. Validation failures appear as warnings and any other exception as an
 * unknown error.
 */
using System;
using System.IO;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.Objects;
using FOG.Project.HystemExtran7.FOG2DTools.ResultDiagrams.ControlSectionResultViewing;
using FOG.Project.HystemExtran7.Project;
using FOG.Project.HystemExtran7.CommonControls;

namespace FOG.Project.HystemExtran7.Objects.ControlSection
{
    public partial class He7ControlSectionControl : FogObjectControl
    {
        #region Constructors (2)

        /// <summary>
        /// Initializes a new instance of the <see cref="He7ControlSectionControl"/> class.
        /// </summary>
        public He7ControlSectionControl()
        {
            InitializeComponent();
            this.ControlHelpCode = FogHelpCodes.InfoControlSection;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="He7ControlSectionControl"/> class.
        /// </summary>
        public He7ControlSectionControl(IFogObject fogObject, string groupName, IFogObjectGroupFactory objectGroupFactory) :
            this()
        {
            // The remembered result is preselected only when a folder named after it with
            // ".result" appended exists in the 2D workspace; otherwise the selector starts with no
            // preselection, and with a null object it is not initialized at all.
            if (fogObject != null && Directory.Exists(Path.Combine(fogObject.Project.GetWorkspace2D(), previouslySelectedResult + ".result")))
            {
                this.cmbResult.Initialize(fogObject.Project, previouslySelectedResult);
            }
            else if (fogObject != null) {
                this.cmbResult.Initialize(fogObject.Project, null);
            }
            this.InitializeControlBindingToElement(objectGroupFactory, groupName);

            this.AddControlStrategy(
                new FogDataControlStrategy("ControlSectionID", FogObjectPropertyType.String, this.txtControlSectionID));

            this.AddControlStrategy(new FogFindControlStrategy("ControlSectionID", "ControlSections", this.btnControlSectionIDFind));

            // Init below still runs with a null object.
            if (fogObject == null)
            {
                // disable the fields as no catchment is selected
                this.txtControlSectionID.Enabled =
                    this.btnControlSectionIDFind.Enabled = false;
            }

            this.Init(fogObject);
        }

        #endregion Constructors

        #region Methods

       /// <summary>
       /// This is static, so every instance of this control shares one value.
       /// </summary>
       private static string previouslySelectedResult = "";

        private void btnShowResults_Click(object sender, EventArgs e)
        {
            try {
               ControlSectionResultViewingWorkflow workflow = new ControlSectionResultViewingWorkflow(this.m_object.Structure);
               // The last argument is true when the runoff volume option is checked, which is the
               // designer default, and false when runoff is chosen.
               workflow.ShowResultForControlSection(this.m_object.ID, cmbResult.SelectedId, rbRunoffVolume.Checked);
            }catch (FogValidationException ex) {
                CommonUtils.ShowWarningMessage(this, ex.Message);
            }catch (Exception ex) {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }
        #endregion Methods
    }
}
