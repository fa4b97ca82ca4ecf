/*
 * Gives the runoff object control a map selection processor: the single-object one for single-item
 * editing, otherwise the group one, both bound to the project structure.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Objects.RunoffSource
{
    internal class He7RunoffObjectControl : FogObjectControl
    {
        protected override IFogObjectMapSelectionProcessor CreateMapSelectionProcessor()
        {
            // The single-object processor can check the edited object itself. The group one checks
            // only the target field.
            if (IsSingleItemEditing)
            {
                return new He7SingleRunoffObjectMapSelectionProcessor
                {
                    Structure = ObjectGroupFactory.Project.Structure
                };
            }

            return new He7GroupRunoffObjectMapSelectionProcessor
            {
                Structure = ObjectGroupFactory.Project.Structure
            };
        }
    }
}
