/*
 * Defines the catchment menu of the HystemExtran extension as a COM-registered FogMenu. The
 * constructor adds the commands in display order, and each BeginGroup call starts a new group
 * before the next item. This gives seven groups: assignment; geometry building; housing estates
 * and area filling; checking and repair; rain gauges and calculation; inner rings; and deletion
 * and visualization.
 */
using System.Runtime.InteropServices;
using ESRI.ArcGIS.ADF.CATIDs;

using Fog.Extension.Impl;
using Fog.HystemExtran.Extension.Properties;

namespace Fog.HystemExtran.Extension.Catchment
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("2e5bd36e-19cd-41ac-88d1-5e2041ed543e")]
    [ProgId("Fog.HystemExtran.Extension.Catchment.CatchmentMenue")]
    public class CatchmentMenue : FogMenu
    {
        public CatchmentMenue()
        {
            AddItem(typeof(AutomaticCatchmentAssignmentCommand));

            BeginGroup();
            AddItem(typeof(BuildConnectionGeometriesCommand));
            AddItem(typeof(UpdateVirtualAreaGeometriesCommand));

            BeginGroup();
            AddItem(typeof(CreateNewHousingEstateCommand));
            AddItem(typeof(He7FillCatchmentsWithAreaCommand));
            AddItem(typeof(He7DivideSiteAreasOnCatchmentBorderCommand));

            BeginGroup();
            AddItem(typeof(CatchmentErrorCheckingCommand));
            AddItem(typeof(StartTopologyCheckingCommand));
            AddItem(typeof(RepairGeometriesCommand));

            BeginGroup();
            AddItem(typeof(AssignRaingaugeCommand));
            AddItem(typeof(CatchmentCalculationCommand));

            BeginGroup();
            AddItem(typeof(RemoveInnerRingsCommand));

            BeginGroup();
            AddItem(typeof(DeleteSelectedPointFlowSourcesCommand));
            AddItem(typeof(DeleteSelectedVirtualAreasCommand));
            AddItem(typeof(DeleteSelectedStormwaterTreatmentsCommand));
            AddItem(typeof(VisualizeCatchmentsCommand));
        }
        /// <summary>
        /// The menu caption reuses the catchment toolbar's resource string, while Name below is a
        /// fixed string that does not depend on the resources.
        /// </summary>
        public override string Caption
        {
            get { return Resources.CATCHMENT_TOOLBAR; }
        }

        public override string Name
        {
            get { return "CatchmentMenue"; }
        }
    }
}
