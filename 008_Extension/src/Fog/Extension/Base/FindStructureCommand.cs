/*
 * Defines a button that opens the find-structure dialog as a single modeless window. A click
 * activates the dialog if one is already open. Otherwise it creates a dialog for the extension and
 * shows it with the application window as owner. The button is enabled only when the base
 * conditions hold and a project is loaded.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using ESRI.ArcGIS.Geodatabase;

using FOG.Interfaces;
using FOG.Project;
using FOG.Common;
using Fog.Extension.Impl;

namespace FOG.Extension.Base
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ProgId("FOG.Extension.Base.FindStructureCommand")]
    [System.Runtime.InteropServices.Guid("E91A7B3C-7801-404e-B495-0B576D240092")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class FindStructureCommand : FogMxCommand
    {
        public FindStructureCommand()
        {
            this.ButtonType = FogButtonTypes.Simple;
            this.BitmapName = "FOG.Extension.Selection.res.FindStructureCommand.bmp";
            this.ResetCategory();
            this.ResetCaptionMessageTooltip();

            this.m_commandName = "FOGDesign_FindStructureCommand";
        }

        #region Overriden methods

        public override void ResetCaptionMessageTooltip()
        {
            this.SetCaptionMessageTooltip(
                FOG.Interfaces.ProjectTypes.Unknown,
                new String[]
                    {
                        Properties.Resources.FIND_STRUCTURE_COMMAND
                    });
        }

        protected override void OnClicked()
        {
            // Searching the open forms means repeated clicks bring the existing dialog forward
            // instead of stacking copies.
            FOGFindStructureDialog form = CommonUtils.FindOpenedForms<FOGFindStructureDialog>().FirstOrDefault();
            if (form != null)
            {
                form.Activate();
            }
            else
            {
                form = new FOGFindStructureDialog(this.Extension);
                // Show, unlike ShowDialog, is modeless, so the user can keep working in the
                // application while the dialog stays owned by its window.
                form.Show(this.Context.ApplicationWnd);
            }
        }

        protected override bool IsEnabled()
        {
            // Requires a loaded project in addition to the base conditions, because the dialog
            // works against project data.
            return base.IsEnabled() && this.CurrentProject != null;
        }

        #endregion
    }
}
