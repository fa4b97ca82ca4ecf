/*
 * A simple toolbar button that completes the current project's network selection when clicked. The
 * constructor sets the button type, bitmap resource, category and caption, then stores the command
 * name. The click handler hands all the work to the project's selection object.
 */
using System;
using System.Linq;

using FOG.Interfaces;
using FOG.Common;
using FOG.Project;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.Base
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ProgId("FOG.Extension.Base.CompleteSelectionCommand")]
    [System.Runtime.InteropServices.Guid("3E139ECC-B2AD-4416-894A-FDC6D8DFD481")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class CompleteSelectionCommand : FogMxCommand
    {
        public CompleteSelectionCommand()
        {
            this.ButtonType = FogButtonTypes.Simple;
            this.BitmapName = "FOG.Extension.Selection.res.CompleteSelectionCommand.bmp";
            this.ResetCategory();
            this.ResetCaptionMessageTooltip();

            this.m_commandName = "FOGDesign_CompleteSelectionCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            // The caption set is registered under ProjectTypes.Unknown and holds a single
            // localized string.
            this.SetCaptionMessageTooltip(
                FOG.Interfaces.ProjectTypes.Unknown,
                new String[]
                    {
                        Resources.COMPLETE_SELECTION_COMMAND
                    });
        }

        protected override void OnClicked()
        {
            // No null check is made, so this relies on CurrentProject being set when the button is
            // clicked.
            this.CurrentProject.Structure.Network.Selection.CompleteSelection();
        }
    }
}
