/*
 * Lets a new area be started only when the selected runoff area type is connected to both map and
 * database. After an area is created, it can open the structure's editor for the new object in the
 * application window.
 */
using System;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Catchment.Construction;

namespace FOG.Project.HystemExtran7.Catchment.Construction
{
    public class He7AreaConstructionFromUiWorkflow : FogAreaConstructionFromUiWorkflow
    {
        public He7AreaConstructionFromUiWorkflow (IFogStructure structure) : base (structure)
        {
        }

        public override bool CanCreateArea
        {
            get
            {
                IFogRunoffSourceAreaType areaType = Structure.RunoffAreaTypes.SelectedItem;
                return IsAreaTypeConnectedToMapAndDatabase (areaType);
            }
        }

        protected override void OnNewAreaCreated (int areaOid)
        {
            base.OnNewAreaCreated (areaOid);

            IFogRunoffSourceAreaType areaType = Structure.RunoffAreaTypes.SelectedItem;
            // Returning here leaves the new area unopened. An element without an object group is
            // skipped the same way, but an object group that cannot find the given OID is treated
            // as a bad argument.
            if (!areaType.EditItemAfterCreation)
            {
                return;
            }

            IFogObjectGroup objectGroup = areaType.Element.FogObjectGroup;
            if (objectGroup == null)
            {
                return;
            }

            IFogObject areaObject = objectGroup.GetObject (areaOid);
            if (areaObject == null)
            {
                throw new ArgumentOutOfRangeException ("areaOid");
            }

            ApplicationContext appContext = new ApplicationContext (Extension.Application);

            Structure.Editors.Show (appContext.ApplicationWnd, areaObject);
        }
    }
}
