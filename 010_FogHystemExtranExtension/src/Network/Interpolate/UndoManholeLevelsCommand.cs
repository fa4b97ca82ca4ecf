using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.Network.Interpolate
{
    /// <summary>
    /// Comando que abre un cuadro de dialogo que mantiene las cotas de referencia de los pozos aguas arriba y aguas abajo de cada red.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("82760f94-1b73-4766-8f57-7fecd1372972")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgId("Fog.HystemExtran.Extension.Network.Interpolate.UndoManholeLevelsCommand")]
    public sealed class UndoManholeLevelsCommand : Fog.Extension.Network.Interpolate.UndoManholeLevelsCommand
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UndoManholeLevelsCommand()
        {
            // The command name is built from this extension's namespace; renaming it changes how
            // the host finds the command.
            base.CommandName = "Fog_HystemExtran_Extension_Network_Interpolate_UndoManholeLevelsCommand";
        }

        /// <summary>
        /// Indica si el comando abre un dialogo.
        /// </summary>
        protected override bool IsDialogOpeningCommand
        {
            get
            {
                // Returning true declares that the command opens a dialog rather than acting
                // immediately on the selected manholes.
                return true;
            }
        }
    }
}
