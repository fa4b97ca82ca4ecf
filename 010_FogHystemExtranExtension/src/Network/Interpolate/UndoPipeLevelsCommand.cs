using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.Network.Interpolate
{
    /// <summary>
    /// Comando que abre un cuadro de dialogo que mantiene las cotas de referencia de los tramos aguas arriba y aguas abajo de cada red.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("5a649649-16cb-4758-b4d9-b2d71fe7b0d4")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ProgId("Fog.HystemExtran.Extension.Network.Interpolate.UndoPipeLevelsCommand")]
    public sealed class UndoPipeLevelsCommand : Fog.Extension.Network.Interpolate.UndoPipeLevelsCommand
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UndoPipeLevelsCommand()
        {
            // The command name is built from this extension's namespace; renaming it changes how
            // the host finds the command.
            base.CommandName = "Fog_HystemExtran_Extension_Network_Interpolate_UndoPipeLevelsCommand";
        }

        /// <summary>
        /// Indica si el comando abre un dialogo.
        /// </summary>
        protected override bool IsDialogOpeningCommand
        {
            get
            {
                // Returning true declares that the command opens a dialog rather than acting
                // immediately on the selected pipes.
                return true;
            }
        }
    }
}
