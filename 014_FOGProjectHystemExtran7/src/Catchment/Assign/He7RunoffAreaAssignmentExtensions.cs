/*
 * Extension helpers that read inlet IDs from an assignment, whether single-connection or multiple
 * simplified. IsEmpty reports whether an assignment holds any inlet. GetUniqueConnectionPoints
 * lists its inlets with duplicates dropped.
 */
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.Assign;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    public static class He7RunoffAreaAssignmentExtensions
    {
        #region NEW

        public static bool IsEmpty(this FOG.Interfaces.IFogRunoffAreaAssignment assignment)
        {
            // The single-connection test comes first, so an object implementing both interfaces is
            // judged by InletId alone.
            if (assignment is IFogSingleConnectionRunoffAreaAssignment)
            {
                return string.IsNullOrEmpty(((IFogSingleConnectionRunoffAreaAssignment)assignment).InletId);
            }

            if (assignment is IHe7MultipleSimplifiedRunoffAreaAssignment)
            {
                var multipleSimplifiedAssignment = (IHe7MultipleSimplifiedRunoffAreaAssignment)assignment;

                return string.IsNullOrEmpty(multipleSimplifiedAssignment.StormInletId)
                       && string.IsNullOrEmpty(multipleSimplifiedAssignment.SanitaryInletId);
            }

            // Any other type, and null (the type tests fail for null), counts as empty.
            return true;
        }

        #endregion

        /// <summary>
        /// Yields lazily, storm before sanitary: storm "A" with sanitary "A" yields only "A"; an
        /// empty storm with sanitary "B" yields "B". Unknown types and null yield nothing.
        /// </summary>
        public static IEnumerable<string> GetUniqueConnectionPoints(this FOG.Interfaces.IFogRunoffAreaAssignment assignment)
        {
            if (assignment is IHe7MultipleSimplifiedRunoffAreaAssignment)
            {
                var multipleSimplifiedAssignment = (IHe7MultipleSimplifiedRunoffAreaAssignment) assignment;

                if (!string.IsNullOrEmpty(multipleSimplifiedAssignment.StormInletId))
                {
                    yield return multipleSimplifiedAssignment.StormInletId;
                }

                if (!string.IsNullOrEmpty(multipleSimplifiedAssignment.SanitaryInletId)
                    && multipleSimplifiedAssignment.StormInletId != multipleSimplifiedAssignment.SanitaryInletId)
                {
                    yield return multipleSimplifiedAssignment.SanitaryInletId;
                }
            }
            else if (assignment is IFogSingleConnectionRunoffAreaAssignment)
            {
                var singleConnAssignment = (IFogSingleConnectionRunoffAreaAssignment) assignment;
                
                if (!string.IsNullOrEmpty(singleConnAssignment.InletId))
                {
                    yield return singleConnAssignment.InletId;
                }
            }
        }
    }
}
