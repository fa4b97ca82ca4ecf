/*
 * Provides the COM-visible command that shows the results toolbar. The constructor sets the button
 * kind, links the toolbar type for docking, and assigns the bitmap resource, the caption texts and
 * the command name.
 */
using FOG.Interfaces;
using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.Results
{
#pragma warning disable CA1416 // Validate platform compatibility

    [ComVisible(true), Guid("35853421-35af-4efe-af2a-13331bd9b228")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Results.ResultsToolbarCommand")]
    public sealed class ResultsToolbarCommand : FogMxCommand
    {
        public ResultsToolbarCommand()
            : base()
        {
            // Any exception during setup is caught and ignored, so construction still completes,
            // and the properties after the step that threw keep whatever value the base
            // constructor gave them.
            try
            {
                ButtonType = FogButtonTypes.Toolbar;
                SetDockedToolBarTypes(ProjectTypes.Unknown, typeof(ResultsToolbar));
                BitmapName = "Fog.HystemExtran.Extension.Results.res.ResultsToolbarCommand.bmp";
                ResetCaptionMessageTooltip();
                CommandName = nameof(Fog) + "_" +
                              nameof(HystemExtran) + "_" +
                              nameof(Extension) + "_" +
                              nameof(Results) + "_" +
                              nameof(ResultsToolbarCommand);
            }
            catch { }
        }
        /// <summary>
        /// Sets caption, message and tooltip from one resource string under ProjectTypes.Unknown,
        /// the same key the constructor uses for the docked toolbar.
        /// </summary>
        public override void ResetCaptionMessageTooltip()
            => SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.RESULTS_TOOLBAR_COMMAND_CAPTION);
    }

#pragma warning restore CA1416 // Validate platform compatibility
}
