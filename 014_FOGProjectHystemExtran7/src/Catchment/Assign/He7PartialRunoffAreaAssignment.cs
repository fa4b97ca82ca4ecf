/*
 * Holds one runoff area's link to an inlet: the area id, a locked flag, the inlet id and the sewer
 * type of the connection point. All copying goes through Assign, which the copy constructor, Clone
 * and ChangeAreaId reuse. A property that Assign does not copy is lost in every clone and every id
 * change.
 */
using System;
using FOG.Common;
using FOG.Common.Utilities;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    internal sealed class He7PartialRunoffAreaAssignment : IHe7PartialAreaAssignment
    {
        public He7PartialRunoffAreaAssignment(string areaId)
        {
            AreaId = areaId;
        }

        public He7PartialRunoffAreaAssignment(IHe7PartialAreaAssignment assignment) : this(assignment.AreaId)
        {
            Assign(assignment);
        }

        public string AreaId { get; private set; }
        
        public bool Locked { get; set; }

        public IFogRunoffAreaAssignment ChangeAreaId(string newAreaId)
        {
            // The copy constructor copies every field, then the initializer replaces only the area
            // id, so the source object keeps its own id.
            return new He7PartialRunoffAreaAssignment(this) {AreaId = newAreaId};
        }

        public string InletId { get; set; }
        public HeSewerType ConnectionPointType { get; set; }

        public void Assign(IFogClone originalObject)
        {
            // A null argument, or one that does not implement IHe7PartialAreaAssignment, ends in
            // ArgumentOutOfRangeException, not ArgumentNullException.
            var original = originalObject as IHe7PartialAreaAssignment;

            if (original == null)
            {
                throw new ArgumentOutOfRangeException(nameof(originalObject));
            }

            AreaId = original.AreaId;
            Locked = original.Locked;

            InletId = original.InletId;
            ConnectionPointType = original.ConnectionPointType;
        }

        public IFogClone Clone()
        {
            return new He7PartialRunoffAreaAssignment(this);
        }
    }
}
