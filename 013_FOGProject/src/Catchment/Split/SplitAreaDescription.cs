/*
 * Describes one piece of a split catchment and its percentage of the original area. It takes its
 * construction parameters from the parent when the parent is an AreaToSplitDescription, and
 * returns null otherwise.
 */
using FOG.Interfaces;

namespace FOG.Project.Catchment.Split
{
    public class SplitAreaDescription : RunoffAreaDescriptionDecorator
    {
        public double PercentageOfOriginalArea { get; set; }

        public IFogAreaConstructionParameters ConstructionParameters 
        {
            get
            {
                var parentAreaDescription = ParentArea as AreaToSplitDescription;
                return parentAreaDescription == null ? null : parentAreaDescription.ConstructionParameters;
            }
        }
    }
}
