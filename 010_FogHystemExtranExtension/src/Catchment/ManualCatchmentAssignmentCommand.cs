using Fog.Extension.Catchment;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.Catchment
{
    /// <summary>
    /// Comando que abre el cuadro de dialogo para asociar los nudos de la red a las cuencas apoyandose en grafos.
    /// </summary>
    [ComVisible(true)]
    [Guid("483d2b21-74e9-4426-be57-2d1b2627b6ad")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Catchment.ManualCatchmentAssignmentCommand")]
    public sealed class ManualCatchmentAssignmentCommand : Fog.Extension.Catchment.ManualCatchmentAssignmentCommand
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ManualCatchmentAssignmentCommand()
        {
            // The command name is scoped to this extension's namespace so it is distinct from the
            // inherited catchment assignment command.
            base.CommandName = "Fog_HystemExtran_Extension_Catchment_ManualCatchmentAssignmentCommand";
        }

        /// <summary>
        /// Indica si el comando abre un dialogo.
        /// </summary>
        protected override bool IsDialogOpeningCommand
        {
            get
            {
                // Returning true marks this as a dialog-opening command, so assigning nodes to
                // catchments happens in the dialog and not on click.
                return true;
            }
        }
    }
}
