/*
 * Registers the base step-route selection tool as a COM class of this extension, changing only its
 * command name.
 */
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.Selection
{
    [ComVisible(true), Guid("2379b3a4-a7f2-4b1c-9bdd-46a53f77f997")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Selection.StepRouteSelectionTool")]
    public sealed class StepRouteSelectionTool : Fog.Extension.Selection.StepRouteSelectionTool
    {
        public StepRouteSelectionTool()
            : base()
        {
            // Joins the namespace segments and class name with underscores, giving
            // Fog_HystemExtran_Extension_Selection_StepRouteSelectionTool.
            CommandName = nameof(Fog) + "_" 
                        + nameof(HystemExtran) + "_"
                        + nameof(Extension)+ "_"
                        + nameof(Selection) + "_"
                        + nameof(StepRouteSelectionTool);
        }
    }
}
