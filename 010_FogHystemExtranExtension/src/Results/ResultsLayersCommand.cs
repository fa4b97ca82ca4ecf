/*
 * Exposes the shared results-layers command from the base extension as a COM-creatable class of
 * this extension, giving it its own command name and reporting it as a command that opens a
 * dialog.
 */
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.Results
{
#pragma warning disable CA1416 // Validate platform compatibility

    [ComVisible(true), Guid("e39f9627-f4ce-4a5c-8498-d71350c75fd0")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Results.ResultsLayersCommand")]
    public sealed class ResultsLayersCommand : Fog.Extension.Results.ResultsLayersCommand
    {
        public ResultsLayersCommand()
            : base()
        {
            // Joins the namespace segments and class name with underscores, giving
            // Fog_HystemExtran_Extension_Results_ResultsLayersCommand.
            CommandName = nameof(Fog) + "_" +
                          nameof(HystemExtran) + "_" +
                          nameof(Extension) + "_" +
                          nameof(Results) + "_" +
                          nameof(ResultsLayersCommand);
        }
        protected override bool IsDialogOpeningCommand => true;
    }

#pragma warning restore CA1416 // Validate platform compatibility
}
