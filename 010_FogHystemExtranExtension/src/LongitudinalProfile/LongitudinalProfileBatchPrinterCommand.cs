using Fog.Extension.LongitudinalProfile;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.LongitudinalProfile
{
    /// <summary>
    /// Comando que abre cuadro de dialogo impresion por lotes de perfiles longitudinales.
    /// </summary>
    [ComVisible(true)]
    [Guid("3ae713e2-d3ae-4f7b-adcf-0a060a04af53")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.LongitudinalProfile.LongitudinalProfileBatchPrinterCommand")]
    public sealed class LongitudinalProfileBatchPrinterCommand : Fog.Extension.LongitudinalProfile.LongitudinalProfileBatchPrinterCommand
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public LongitudinalProfileBatchPrinterCommand()
        {
            // The registered command name must stay unique per extension, so it carries this
            // extension's namespace rather than the base one.
            base.CommandName = "Fog_HystemExtran_Extension_LongitudinalProfile_LongitudinalProfileBatchPrinterCommand";
        }

        /// <summary>
        /// Indica si el comando abre un dialogo.
        /// </summary>
        protected override bool IsDialogOpeningCommand
        {
            get
            {
                // Returning true marks this command as one that opens a dialog, which the base
                // class may use when deciding how to run it.
                return true;
            }
        }
    }
}
