/*
 * Value object that holds an area id, an inlet id and a lock flag. Its constructors copy these
 * from another single assignment, a partial assignment, or a source connection type. Clone and
 * ChangeAreaId return new copies made through Assign, so the original stays unchanged. CanAssign
 * reports whether there is no inlet yet.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    internal class He7SingleRunoffAreaAssignment : IHe7SingleRunoffAreaAssignment
    {
        public He7SingleRunoffAreaAssignment(string id)
        {
            AreaId = id;
        }

        public He7SingleRunoffAreaAssignment(IHe7SingleRunoffAreaAssignment assignment)
        {
            this.Assign(assignment);
        }

        public He7SingleRunoffAreaAssignment(IHe7PartialAreaAssignment partialAssignment) : this(partialAssignment.AreaId)
        {
            InletId = partialAssignment.InletId;
            Locked = partialAssignment.Locked;
        }

        public He7SingleRunoffAreaAssignment(IHe7RunoffSourceSingleConnectionType singleConnectionType)
            :this(singleConnectionType.RunoffSourceId)
        {
            InletId = singleConnectionType.ConnectionId;
            Locked = singleConnectionType.IsLocked;
        }

        /// <summary>
        /// Any object that is not an IHe7SingleRunoffAreaAssignment, including null, throws
        /// ArgumentOutOfRangeException, because the as cast gives null.
        /// </summary>
        public void Assign(IFogClone originalObject)
        {
            var assignment = originalObject as IHe7SingleRunoffAreaAssignment;
            if (assignment == null)
                throw new ArgumentOutOfRangeException(nameof(originalObject));
            AreaId = assignment.AreaId;
            Locked = assignment.Locked;
            InletId = assignment.InletId;
        }

        public IFogClone Clone()
        {
            return new He7SingleRunoffAreaAssignment(this);
        }

        public string AreaId { get; private set; }
        public bool Locked { get; set; }

        public IFogRunoffAreaAssignment ChangeAreaId(string newAreaId)
        {
            // Copies every value and then replaces only AreaId. The private setter is reachable in
            // the initializer because it runs inside the class.
            return new He7SingleRunoffAreaAssignment(this) {AreaId = newAreaId};
        }

        public string InletId { get; set; }
        public bool CanAssign
        {
            // True when InletId is null or empty, so both ways of storing "unassigned" allow a new
            // assignment.
            get { return string.IsNullOrEmpty(InletId); }
        }
    }
}
