/*
 * Area description wrapper that adds construction parameters for an area being split.
 */
using FOG.Interfaces;

namespace FOG.Project.Catchment.Split
{
    public class AreaToSplitDescription : RunoffAreaDescriptionDecorator
    {
        public IFogAreaConstructionParameters ConstructionParameters { get; set; }
    }
}
