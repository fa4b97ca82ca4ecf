/*
 * Subclasses the shared help content command with its own COM identity, giving it this extension's
 * command name and marking it as dialog-opening; all other behaviour comes from the base class.
 */
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.Help
{
    /// <summary>
    /// Registers the shared help content command under this extension's COM identity.
    /// </summary>
    [ComVisible(true)]
    [Guid("cec37307-bc80-470b-8cb2-8c0bac8546f5")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Help.HelpContentCommand")]
    public sealed class HelpContentCommand : Fog.Extension.Help.HelpContentCommand
    {
        public HelpContentCommand()
        {
            // The name is the ProgId with its dots replaced by underscores, the same pattern the
            // other commands here use.
            CommandName = "Fog_HystemExtran_Extension_Help_HelpContentCommand";
        }

        protected override bool IsDialogOpeningCommand
        {
            get { return true; }
        }
    }
}
