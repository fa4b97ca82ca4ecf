/*
 * Toolbar command that opens the find dialog of the current project's network selection. The
 * constructor sets a simple button, an embedded bitmap and a resource caption, and the command is
 * enabled only while a project is open.
 */
using FOG.Common;
using FOG.Interfaces;
using Fog.Extension.Impl;

namespace Fog.Extension.Selection
{
    public abstract class FindStructureCommand : FogMxCommand
    {
        #region Ctor

        protected FindStructureCommand()
        {
            ButtonType = FogButtonTypes.Simple;
            BitmapName = "Fog.Extension.Selection.res.FindStructureCommand.bmp";
            ResetCaptionMessageTooltip();

            CommandName = "FOGDesign_FindStructureCommand";
        }

        #endregion

        #region FogMxCommand member

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown,
                                     FOG.Extension.Properties.Resources.FIND_STRUCTURE_COMMAND);
        }

        protected override void OnClicked()
        {
            CurrentProjectStructure.Network.Selection.ShowFindDialog();
        }

        /// <summary>
        /// Adds the open-project requirement to the base checks, because OnClicked reaches into the
        /// current project's structure without a null check of its own.
        /// </summary>
        protected override bool IsEnabled()
        {
            return base.IsEnabled() &&
                   CurrentProject != null;
        }

        #endregion
    }
}
