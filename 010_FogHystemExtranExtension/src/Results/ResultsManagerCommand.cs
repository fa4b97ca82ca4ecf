/*
 * Exposes the shared results-manager command from the base extension as a COM-creatable class of
 * this extension, giving it its own command name and reporting it as a command that opens a
 * dialog.
 */
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.Results
{
#pragma warning disable CA1416 // Validate platform compatibility

    [ComVisible(true), Guid("9cb76a60-08c2-45e8-8e64-9504ae70f844")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Results.ResultsManagerCommand")]
    public sealed class ResultsManagerCommand : Fog.Extension.Results.ResultsManagerCommand
    {
        public ResultsManagerCommand()
            : base()
        {
            // Joins the namespace segments and class name with underscores, giving
            // Fog_HystemExtran_Extension_Results_ResultsManagerCommand.
            CommandName = nameof(Fog) + "_" +
                          nameof(HystemExtran) + "_" +
                          nameof(Extension) + "_" +
                          nameof(Results) + "_" +
                          nameof(ResultsManagerCommand);
        }
        protected override bool IsDialogOpeningCommand => true;
    }

#pragma warning restore CA1416 // Validate platform compatibility
}
