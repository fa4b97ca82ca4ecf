/*
 * Toolbar-type command for curve toolbars. For EPANET projects it names EpanetCurvesToolbar as the
 * toolbar to dock, and it is disabled in HystemExtran projects. Only one caption set is
 * registered, under ProjectTypes.Unknown.
 */
using System.Runtime.InteropServices;
using FOG.Extension.Properties;
using FOG.Interfaces;
using FOG.Common;
using Fog.Extension.Impl;

namespace FOG.Extension.Curves
{
    [Guid("DC60D6B4-373C-4dde-B12E-2AE91A334E8C")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("FOG.Extension.Curves.CurvesToolbarCommand")]
    [ComVisible(true)]
    public sealed class CurvesToolbarCommand: FogMxCommand
    {
        #region Constructors (1)

        /// <summary>
        ///     Initializes a new instance of the CurvesToolbarCommand class.
        /// </summary>
        public CurvesToolbarCommand()
        {
            ButtonType = FogButtonTypes.Toolbar;
            // This string equals EpanetCurvesToolbar.PROG_ID; renaming one requires updating the
            // other.
            SetDockedToolBarProgIDs(ProjectTypes.EpanetProject, new[] { "FOG.Extension.Curves.EpanetCurvesToolbar" });
            BitmapName = "FOG.Extension.Curves.res.CurvesToolbarCommand.bmp";
            ResetCategory();
            ResetCaptionMessageTooltip();
            m_commandName = "Curves_CurvesToolbarCommand";
        }

        #endregion Constructors

        #region Methods (2)

        // Public Methods (1) 

        public override void ResetCaptionMessageTooltip()
        {
            SetCaptionMessageTooltip(ProjectTypes.Unknown, new[] { Resources.CURVES_TOOLBAR_COMMAND_CAPTION });
        }

        // Protected Methods (1) 

        protected override bool IsEnabled()
        {
            // The base checks run first, and HystemExtran projects are then excluded.
            return base.IsEnabled() && !IsCurrentProjectHystemExtran;
        }

        #endregion Methods
    }
}
