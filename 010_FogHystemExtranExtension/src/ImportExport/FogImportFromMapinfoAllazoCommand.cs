using System;
using System.Runtime.InteropServices;

using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport.MapInfoAllazo;
using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;

namespace Fog.HystemExtran.Extension.ImportExport
{
    /// <summary>
    /// Creates a new project and imports an ALLAZO network from MapInfo tables into it.
    /// </summary>
    [ComVisible(true)]
    [Guid("d1a63870-2c31-4349-9909-2496a0d88937")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.ImportExport.FogImportFromMapinfoAllazoCommand")]
    public sealed class FogImportFromMapinfoAllazoCommand : FogMxCommand
    {
        public FogImportFromMapinfoAllazoCommand()
        {
            this.ResetCaptionMessageTooltip();
            this.CommandName = "Fog_HystemExtran_Extension_ImportExport_FogImportFromMapinfoAllazoCommand";
        }

        /// <summary>
        /// The import reads the MapInfo tables with its own reader, so it needs nothing beyond
        /// this extension and is offered wherever the extension runs.
        /// </summary>
        public static bool IsAvailable
        {
            get { return true; }
        }

        protected override bool IsDialogOpeningCommand => true;

        public override void ResetCaptionMessageTooltip()
        {
            this.SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.IMPORT_FROM_MAPINFO_ALLAZO_COMMAND);
        }

        /// <summary>
        /// The workflow needs a logged-on user, whose recent paths preset the dialog.
        /// </summary>
        protected override bool IsEnabled()
        {
            return this.Extension.ConfigurationManager.CurrentUser != null;
        }

        protected override void OnClicked()
        {
            try
            {
                var workflow = new AllazoCreateProjectAndImportFromMapInfoWorkflow(this.Extension);
                workflow.CreateProjectAndImport();
            }
            catch (Exception exc)
            {
                this.Context.ShowUnknownErrorMessage(exc);
            }
        }
    }
}
