/*
 * Flashes on the map the object that Target points to in a given group. If the group is Target's
 * own, Target's ID is used; otherwise, and only when Target is not Incomplete, the named field's
 * value is used. UsesOidAsId decides whether that value is read as a string ID or an integer OID.
 * Nothing happens when Target is null or no ID is found.
 */
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;

namespace FOG.Project.Objects.FromMap
{
    public class FogObjectMapSearchProcessor : IFogObjectMapSearchProcessor
    {
        public IFogStructure Structure { get; set; }
        public IFogObject Target { get; set; }

        public void FlashItemInMap(string groupName, string fieldName)
        {
            // -1 and null mean "not found"; the check below flashes only when one of them was set.
            var oid = -1;
            string locatedId = null;
            if (Target == null)
                return;

            if (!Target.UsesOidAsId)
            {
                if (Target.Group.GroupName == groupName)
                    locatedId = Target.ID;
                else if(Target.Status != FogObjectStatus.Incomplete)
                    locatedId = (string)((IFogDynamicObject)Target).GetValue(fieldName);
            }
            else
            {
                if (Target.Group.GroupName == groupName)
                    oid = System.Convert.ToInt32(Target.ID);
                else if (Target.Status != FogObjectStatus.Incomplete)
                    oid = System.Convert.ToInt32(((IFogDynamicObject)Target).GetValue(fieldName));
            }

            if (!string.IsNullOrEmpty(locatedId) || oid > -1)
            {
                var group = Structure[groupName].FogObjectGroup;
                // Only one of the two identifiers is filled; the other keeps its sentinel value.
                var identifier = group.CreateObjectName(locatedId, oid);
                group.FlashObject(identifier);
            }
        }
    }
}
