/*
 * Duplicates a chain of selected manholes and pipes when the user clicks a toolbar button. The
 * constructor sets the bitmap, category, caption and command name. IsEnabled turns the button on
 * only when the manholes and pipes elements are both feature classes with layers and the current
 * project is being edited. OnClicked checks the selection counts, disposes existing group objects
 * and collects the selection into a network path. It then checks that path again, passes it to
 * DuplicateManholes and redraws the map.
 */
using System;
using FOG.Common;
using FOG.Extension.Properties;
using FOG.Interfaces;
using Fog.Extension.Impl;

namespace FOG.Extension.Network.Design
{
    /// <summary>
    /// It dublicates selected manholes and pipes and
    /// removes all unselected manholes and pipes from duplicated network path.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("AAE2C32A-B47E-401e-A71A-DEADB22BD2FC")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgId("FOG.Extension.Network.CopyManholesCommand")]
    public sealed class CopyManholesCommand : FogMxCommand
    {
        /// <summary>
        /// Default parameterless constructor.
        /// </summary>
        public CopyManholesCommand()
        {
            base.BitmapName = "FOG.Extension.Network.Design.res.CopyManholesCommand.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "FOGDesign_CopyManholesCommand";
        }
        /// <summary>
        /// Resets the caption, message and tooltip.
        /// </summary>
        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                Resources.DUPLICATE_MANHOLES_COMMAND_CAPTION);
        }
        /// <summary>
        ///  It dublicates selected manholes and pipes and
        /// removes all unselected manholes and pipes from duplicated network path.
        /// </summary>
        protected override void OnClicked()
        {
            IFogElement manholesElement = CurrentProject.Structure[StructureConstants.Manholes.ELEMENT_NAME];
            IFogElement pipesElement = CurrentProject.Structure[StructureConstants.Pipes.ELEMENT_NAME];

            // At least 3 selected manholes and 2 selected pipes are required. For example, 2
            // manholes joined by 1 pipe are rejected with an info message before any network work
            // starts.
            if (manholesElement.SelectedFeatureCount < 3 || pipesElement.SelectedFeatureCount < 2)
            {
                base.Context.ShowInfoMessage(Resources.NOT_ENOUGH_SELECTION_TO_COPY_MANHOLES);
                return;
            }
            if (CurrentProject != null)
            {
                // All existing group objects are disposed before the selection is collected into a
                // path.
                CurrentProject.Structure.ObjectGroupFactory.DisposeAllFogObjects();
            }
            IFogNetworkPath network;
            // A FogValidationException is shown as a warning with only its message. Any other
            // exception is shown as an error with its full ToString text. Both cases return
            // without changing the network.
            try
            {
                network = CurrentProject.Structure.Network.CollectSelectionToNetworkPath(null, false);
            }
            catch (FOG.Common.Controls.FogValidationException ex)
            {
                Context.ShowWarningMessage(ex.Message);
                return;
            }
            catch (Exception ex)
            {
                Context.ShowErrorMessage(ex.ToString());
                return;
            }
            // The same 3/2 minimum is applied again to the collected path, because the path is
            // what DuplicateManholes receives. A selection that passes the first check but yields,
            // for example, 2 manholes in the path stops here.
            if (network.Pipes.Count < 2 || network.Manholes.Count < 3)
            {
                Context.ShowInfoMessage(Resources.NOT_ENOUGH_SELECTION_TO_COPY_MANHOLES);
                return;
            }
            CurrentProject.Structure.Network.DuplicateManholes(network);
            // The map cache is updated only if required, then the view is refreshed to show the
            // duplicated features.
            Context.DefaultMapContext.UpdateMapCacheIfRequired();
            Context.DefaultMapContext.Refresh();
        }
        /// <summary>
        /// Determines whether tool is enabled.
        /// </summary>
        /// <returns>True if tool is enabled; otherwise false.</returns>
        protected override bool IsEnabled()
        {
            if (!base.IsEnabled())
            {
                return false;
            }
            // The null-conditional access disables the command when there is no current project,
            // instead of throwing.
            var structure = CurrentProject?.Structure;
            if (structure == null)
            {
                return false;
            }
            IFogElement manholesElement = structure[StructureConstants.Manholes.ELEMENT_NAME];
            IFogElement pipesElement = structure[StructureConstants.Pipes.ELEMENT_NAME];
            // If either element is missing from the structure, the command stays disabled.
            if (manholesElement == null || pipesElement == null)
            {
                return false;
            }
            // Both elements must be feature classes backed by a feature layer, and the editor must
            // be editing the current project.
            return manholesElement.IsFeatureClass && manholesElement.ESRIFeatureLayer != null
                && pipesElement.IsFeatureClass && pipesElement.ESRIFeatureLayer != null
                && Extension.Editor.IsEditingCurrentProject;
        }
    }
}
