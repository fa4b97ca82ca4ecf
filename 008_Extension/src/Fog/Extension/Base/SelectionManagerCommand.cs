/*
 * A simple button that opens the selection manager of the current project's network selection. The
 * constructor sets the button type, bitmap, category, caption and command name. The click
 * delegates straight to the selection object.
 */
using System;

using FOG.Interfaces;
using FOG.Common;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.Base
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ProgId("FOG.Extension.Base.SelectionManagerCommand")]
    [System.Runtime.InteropServices.Guid("A28BA2C4-17B0-42d7-A15C-324E6CF48E1F")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class SelectionManagerCommand : FogMxCommand
    {
        public SelectionManagerCommand()
        {
            this.ButtonType = FogButtonTypes.Simple;
            this.BitmapName = "FOG.Extension.Selection.res.SelectionManagerCommand.bmp";
            this.ResetCategory();
            this.ResetCaptionMessageTooltip();

            // Several commands in this namespace use the FOGDesign_ prefix and others use Base_;
            // the string is kept exactly as given.
            this.m_commandName = "FOGDesign_SelectionManagerCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            this.SetCaptionMessageTooltip(
                FOG.Interfaces.ProjectTypes.Unknown,
                new String[]
                    {
                        Resources.SELECTION_MANAGER_COMMAND
                    });
        }

        protected override void OnClicked()
        {
            // No project null check is made here, so this relies on CurrentProject being set when
            // the button is clicked.
            this.CurrentProject.Structure.Network.Selection.ShowSelectionManager();
        }
    }
}
