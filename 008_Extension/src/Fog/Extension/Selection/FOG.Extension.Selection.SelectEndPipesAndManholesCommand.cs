/*
 * A simple button that tells the current project's network selection to select end pipes and
 * manholes. The ProgID is exposed as a constant and used by the class's own ProgId attribute. The
 * constructor sets the bitmap, category, caption and command name. The click delegates straight to
 * the selection object.
 */
using System;
using System.Linq;

using FOG.Interfaces;
using FOG.Common;
using FOG.Project;
using FOG.Extension.Properties;
using Fog.Extension.Impl;

namespace FOG.Extension.Selection
{
    /// <summary>
    /// Summary description for SelectEndPipesAndManholesCommand.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ProgId(PROG_ID)]
    [System.Runtime.InteropServices.Guid("5892D8E2-9D26-4d75-BCFC-6459B38387BF")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class SelectEndPipesAndManholesCommand : FogMxCommand
    {
        /// <summary>
        /// SelectionToolbar adds this same string as an item, so the two must stay identical for
        /// the button to appear there.
        /// </summary>
        public const String PROG_ID = "FOG.Extension.Selection.SelectEndPipesAndManholesCommand";

        public SelectEndPipesAndManholesCommand()
        {
            this.ButtonType = FogButtonTypes.Simple;
            this.BitmapName = "FOG.Extension.Selection.res.SelectEndPipesAndManholesCommand.bmp";
            this.ResetCategory();
            this.ResetCaptionMessageTooltip();

            this.m_commandName = "FOGSelection_SelectEndPipesAndManholesCommand";
        }

        #region ICommand members

        public override void ResetCaptionMessageTooltip()
        {
            // A single localized caption, registered under ProjectTypes.Unknown.
            this.SetCaptionMessageTooltip(
                FOG.Interfaces.ProjectTypes.Unknown,
                new String[]
                    {
                        Resources.SELECT_END_PIPES_AND_MANHOLES_COMMAND
                    });
        }

        protected override void OnClicked()
        {
            // No project null check is made here, so the command relies on CurrentProject being
            // set when it is clicked.
            this.CurrentProject.Structure.Network.Selection.SelectEndPipesAndManholes();
        }

        #endregion // ICommand members
    }
}
