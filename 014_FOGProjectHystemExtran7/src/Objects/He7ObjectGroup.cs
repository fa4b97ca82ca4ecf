/*
 * Adds a helper for groups: when the named objects' parents belong to Pipe, their StructureType
 * becomes short 1, and any exception while doing so is swallowed.
 */
using FOG.Interfaces;
using FOG.Project.Objects;

namespace FOG.Project.HystemExtran7.Objects
{
    public abstract class He7ObjectGroup : FogObjectGroup
    {
        protected void SetStructureTypeToPipe(IFogGroupObjectNamesList objectNamesToDelete)
        {
            try
            {
                if (AreParentsOfGroup(objectNamesToDelete, "Pipe"))
                {
                    SetParentsPropertyToValue(objectNamesToDelete, "StructureType", (short)1);
                }
            }
            catch
            { }
        }
    }
}
