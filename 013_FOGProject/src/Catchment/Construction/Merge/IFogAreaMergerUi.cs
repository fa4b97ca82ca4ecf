/*
 * User interaction for an area merge: picking the main component, selecting the merged feature,
 * and showing warnings.
 */
using System.Collections.Generic;

namespace FOG.Project.Catchment.Construction.Merge
{
    public interface IFogAreaMergerUi
    {
        FogAreaMergeComponentItem SelectMainMergeComponent(IEnumerable<FogAreaMergeComponentItem> mergeComponents);

        void SelectMergedFeature(FogAreaMergeTaskDefinition mergeDefinition);

        void WarnUser(string message);
    }
}
