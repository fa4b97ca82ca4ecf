/*
 * A geometry-carrying row name that adds two settable values, IsIndependentAssignment and
 * SourceType, for IHe7SimplifiedSourceDescriptionForAssignment, with no logic of its own.
 */
using FOG.Interfaces;
using FOG.Project.Catchment.Assignment.Manual;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Manual
{
    internal class He7SimplifiedSourceDescriptionForAssignment : SimplifiedRowNameWithGeometry, IHe7SimplifiedSourceDescriptionForAssignment
    {
        public He7SimplifiedSourceDescriptionForAssignment(int oid, string id) : base(oid, id)
        {
        }

        public bool IsIndependentAssignment { get; set; }

        public HeSewerType SourceType { get; set; }
    }
}
