/*
 * A manual assignment class with a display name and target classes that can tell whether its layer
 * is usable and has selected features.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogManualAssignmentStrategy : IFogManualAssignmentClass
    {
        string DisplayName { get; }

        IList<IFogAssignTargetClass> Targets { get; }

        bool CanElementLayerBeUsedInAssignment();

        bool HasSelectedFeatures();
    }
}
