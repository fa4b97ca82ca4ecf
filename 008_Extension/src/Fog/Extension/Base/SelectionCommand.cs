/*
 * Configures a toolbar-type button whose content is the docked toolbar list; it defines no click
 * handler of its own.
 */
using System;
using System.Linq;
using FOG.Interfaces;
using FOG.Common;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.Base
{
    /// <summary>
    /// 'SelectionCommand' button is used to dock 'SelectionToolbar'.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ProgId("FOG.Extension.Base.SelectionCommand")]
    [System.Runtime.InteropServices.Guid("711CC56E-C504-43d0-BC4E-CC2EDF8433F8")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class SelectionCommand : FogMxCommand
    {
        public SelectionCommand()
        {
            // The Toolbar button type goes with the docked ProgID list registered next.
            this.ButtonType = FogButtonTypes.Toolbar;

            // Uses SelectionToolbar.PROG_ID rather than a literal, so the link follows that
            // constant; the list is registered under ProjectTypes.Unknown.
            this.SetDockedToolBarProgIDs(
                FOG.Interfaces.ProjectTypes.Unknown, 
                new[] { SelectionToolbar.PROG_ID });

            this.BitmapName = "FOG.Extension.Base.res.SelectionCommand.bmp";
            this.ResetCategory();
            this.ResetCaptionMessageTooltip();

            this.m_commandName = "Base_SelectionCommand";
        }

        public override void ResetCaptionMessageTooltip()
        {
            this.SetCaptionMessageTooltip(
                FOG.Interfaces.ProjectTypes.Unknown,
                new String[]
                    {
                        Resources.SELECTION_COMMAND
                    });
        }
    }
}
