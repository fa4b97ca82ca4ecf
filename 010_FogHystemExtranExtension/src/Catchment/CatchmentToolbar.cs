/*
 * Defines the COM-registered catchment toolbar. The catchment menu comes first, followed by tools
 * for flashing connected objects, choosing the catchment type, and drawing, cutting, joining,
 * splitting and deleting catchments. The last group creates consumers, virtual areas and
 * stormwater treatments. Items appear in the order they are added, and each BeginGroup starts a
 * new group.
 */
using System.Runtime.InteropServices;
using ESRI.ArcGIS.ADF.CATIDs;

using Fog.Extension.Base;
using Fog.HystemExtran.Extension.Properties;

using Fog.HystemExtran.Extension.Catchment.ToolBarCatchmentConstruction;

namespace Fog.HystemExtran.Extension.Catchment
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("1c9ed98b-36e6-4a87-9183-278bdddc3ee0")]
    [ProgId("Fog.HystemExtran.Extension.Catchment.CatchmentToolbar")]
    public sealed class CatchmentToolbar : FogApplicationToolbar
    {
        public CatchmentToolbar()
        {               
            AddItem(typeof(CatchmentMenue));

            AddItem(typeof(FlashConnectedObjectsTool));

            AddItem(typeof(CatchmentTypeCombobox));
            AddItem(typeof(CreateCatchmentTool));
            AddItem(typeof(CreateDisjointCatchmentTool));
            AddItem(typeof(CutAreaOutFromCatchmentTool));

            BeginGroup();
            AddItem(typeof(JoinSelectedCatchmentsCommand));
            AddItem(typeof(SplitCatchmentsByPolylineTool));
            AddItem(typeof(SplitCatchmentsByPolygonTool));

            BeginGroup();            
            AddItem(typeof(DeleteSelectedCatchmentsCommand));

            BeginGroup();
            AddItem(typeof(CreateConsumerTool));
            AddItem(typeof(CreateVirtualAreaTool));
            AddItem(typeof(CreateStormwaterTreatmentTool));
        }

        public override string Caption
        {
            // The caption is the resource text passed through MakeFullToolbarCaption, while Name
            // below stays a fixed string.
            get { return MakeFullToolbarCaption(Resources.CATCHMENT_TOOLBAR); }
        }

        public override string Name
        {
            get { return "CatchmentToolbar"; }
        }
    }
}
