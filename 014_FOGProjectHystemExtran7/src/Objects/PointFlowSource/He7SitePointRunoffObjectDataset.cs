/*
 * Runoff dataset for point sources that accepts combined, sanitary and storm connection points for
 * any object and target field. It reads the assignment state from the object's own fields.
 */
using System.Collections.Generic;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Objects.RunoffSource;

namespace FOG.Project.HystemExtran7.Objects.PointFlowSource
{
    internal class He7SitePointRunoffObjectDataset : He7SiteRunoffObjectDataset
    {
        public He7SitePointRunoffObjectDataset(IFogStructure structure)
            : base(structure)
        {
        }

        public override IEnumerable<HeSewerType> GetCompatibleConnectionTypesForSearchTarget(IFogObject fogObject, string targetField)
        {
            return new[] { HeSewerType.Combined, HeSewerType.Sanitary, HeSewerType.Storm };
        }

        public override IEnumerable<HeSewerType> GetCompatibleConnectionTypesForSearchTargetField(string targetField)
        {
            return new[] { HeSewerType.Combined, HeSewerType.Sanitary, HeSewerType.Storm };
        }

        public override bool IsIndependentlyAssignable(IFogObject fogObject)
        {
            return fogObject.GetValue("IndependentAssignment").ToBoolean();
        }

        public override bool IsAssigned(IFogObject fogObject)
        {
            // A point source counts as assigned when its InletID is non-empty. The cast throws if
            // the field holds a non-string value.
            return !string.IsNullOrEmpty((string)fogObject.GetValue("InletID"));
        }
    }
}
