/*
 * Finds one object and flashes it on the map. The identifier comes from TargetControl when no
 * Target is set, or otherwise from the Target itself, either as a string ID or as an integer
 * object ID. If neither yields an identifier, nothing is flashed.
 */
using FOG.Interfaces;

namespace FOG.Project.Objects
{
    public class FogObjectMapSearchProcessor : IFogObjectMapSearchProcessor
    {
        public IFogStructure Structure { get; set; }

        public IFogObject Target { get; set; }

        public IFogObjectControl TargetControl { get; set; }

        /// <summary>
        /// For a Target in the requested group, its own ID is used. For another group, the field is
        /// read from the Target as IFogDynamicObject, but only when the Target is not New, so a new
        /// Target in another group yields no identifier.
        /// </summary>
        public void FlashItemInMap(string groupName, string fieldName)
        {
            int locatedObjectId = -1;
            string locatedId = null;

            // When Target is null, the type of the control value decides which branch below applies.
            if (Target == null ? !(TargetControl.GetValue(fieldName) is int) : !Target.UsesOidAsId)
            {
                if (Target == null)
                {
                    locatedId = (string) TargetControl.GetValue(fieldName);
                }
                else if (Target.Group.GroupName == groupName)
                {
                    locatedId = Target.ID;
                }
                else if (Target.Status != FogObjectStatus.New)
                {
                    locatedId = (string) ((IFogDynamicObject) Target).GetValue(fieldName);
                }
            }
            else
            {
                if (Target == null)
                {
                    locatedObjectId = (int) TargetControl.GetValue(fieldName);
                }
                else if (Target.Group.GroupName == groupName)
                {
                    locatedObjectId = System.Convert.ToInt32(Target.ID);
                }
                else if (Target.Status != FogObjectStatus.New)
                {
                    locatedObjectId = System.Convert.ToInt32(((IFogDynamicObject) Target).GetValue(fieldName));
                }
            }

            // An integer ID of 0 counts as found; -1 and an empty string mean no identifier.
            if (!string.IsNullOrEmpty(locatedId) || locatedObjectId > -1)
            {
                var group = Structure[groupName].FOGObjectGroup;
                var groupObjectName = group.CreateObjectName(locatedId, locatedObjectId);
                group.FlashObject(groupObjectName);
            }
        }
    }
}
