using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.ImportExport
{
    /// <summary>
    /// Comando para guardar una agrupación en un archivo
    /// </summary>
    [ComVisible(true)]
    [Guid("E5217B90-822B-412E-9626-3A25C6D88713")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.ImportExport.FogExportGroupToFileCommand")]
    public sealed class FOGExportGroupToFileCommand : Fog.Extension.Impl.FogMxCommand
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FOGExportGroupToFileCommand()
        {
            // Caption, message and tooltip are set before anything else so the button shows its
            // text as soon as it is created.
            this.ResetCaptionMessageTooltip();

            // This name does not follow the namespace-based pattern of the other commands, so
            // anything that refers to it must use this exact string.
            base.CommandName = "FOGSimulation_FOGExportGroupToFileCommand";
        }

        /// <summary>
        /// Indica si el comando abre un dialogo.
        /// </summary>
        protected override bool IsDialogOpeningCommand
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Restablece lacaption, mensaje y tooltip
        /// </summary>
        public override void ResetCaptionMessageTooltip()
        {
            // ProjectTypes.Unknown is passed with the single EXPORT_GROUP resource, so the same
            // text is shown whatever the project type.
            base.SetCaptionMessageTooltip(ProjectTypes.Unknown,
                                          Fog.HystemExtran.Extension.Properties.Resources.EXPORT_GROUP);
        }

        /// <summary>
        /// Respuesta al evento click de la aplicación
        /// </summary>
        protected override void OnClicked()
        {
            try
            {
                // The simulation is checked again on click because the project can lose its
                // simulation between the enablement check and the click.
                if (base.CurrentProject.Structure.Simulation != null)
                {
                    base.CurrentProject.Structure.Simulation.ExportGroup();
                }
            }
            catch (OperationAbortedException)
            {
                base.Context.ShowInfoMessage(FOG.Common.Properties.Resources.USER_CANCELED);
            }
            catch (FogValidationException ex)
            {
                base.Context.ShowWarningMessage(ex.Message);
            }
            catch (System.Exception ex)
            {
                // Unexpected failures show the full exception text, stack trace included, instead
                // of only the message.
                base.Context.ShowErrorMessage(ex.ToString());
            }
        }

        /// <summary>
        /// Indica si el comando está activo o no.
        /// </summary>
        /// <returns>
        /// true - Comando activo
        /// false - Comando inactivo.
        /// </returns>
        protected override bool IsEnabled()
        {
            // The command is only enabled when the base conditions hold and a simulation exists,
            // matching the guard in OnClicked.
            return base.IsEnabled() && base.CurrentProject.Structure.Simulation != null;
        }
    }
}
