/*
 * Defines the COM-visible results toolbar, which holds the simulation-and-results menu and the
 * time-series viewer tool; the host reads its caption, built from a resource string, and its fixed
 * name through the overrides.
 */
using Fog.Extension.Base;
using Fog.HystemExtran.Extension.Properties;
using System.Runtime.InteropServices;

namespace Fog.HystemExtran.Extension.Results
{
#pragma warning disable CA1416 // Validate platform compatibility

    [ComVisible(true), Guid("d84b0c64-5a98-4596-9f65-052370e49c73")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Fog.HystemExtran.Extension.Results.ResultsToolbar")]
    public sealed class ResultsToolbar : FogApplicationToolbar
    {
        public ResultsToolbar()
            : base()
        {
            AddItem(typeof(SimulationAndResultsMenue));
            // Starts a new group, so the viewer tool sits apart from the menu.
            BeginGroup();
            AddItem(typeof(TimeSeriesViewerTool));
        }
        public override string Caption => MakeFullToolbarCaption(Resources.RESULTS_TOOLBAR_CAPTION);
        public override string Name => "FOGResultsToolbar";
    }

#pragma warning restore CA1416 // Validate platform compatibility
}
