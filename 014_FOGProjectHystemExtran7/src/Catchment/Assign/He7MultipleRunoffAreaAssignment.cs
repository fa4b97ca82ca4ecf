/*
 * Holds one area's two connections, a sanitary and a storm inlet ID, each with its own lock flag,
 * plus an overall Locked flag. Constructors fill it from another assignment, a partial assignment
 * or a connection-type record. Clone and ChangeAreaId both go through the copy constructor, so
 * copies carry all six values.
 */
using System;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    internal class He7MultipleRunoffAreaAssignment : IHe7MultipleRunoffAreaAssignment
    {
        public He7MultipleRunoffAreaAssignment(string id)
        {
            AreaId = id;
        }

        /// <summary>
        /// this(id) sets AreaId first, then Assign copies every field, AreaId again included.
        /// </summary>
        public He7MultipleRunoffAreaAssignment(IHe7MultipleRunoffAreaAssignment assignment)
            : this(assignment.AreaId)
        {
            Assign(assignment);
        }

        /// <summary>
        /// Combined fills both sides: inlet X locked gives SanitaryInletId = StormInletId = X, both
        /// locked. Sanitary or Storm fills one side; other types leave both null and unlocked. The
        /// overall Locked flag is never set here.
        /// </summary>
        public He7MultipleRunoffAreaAssignment(IHe7PartialAreaAssignment partialAssignment)
            : this(partialAssignment.AreaId)
        {
            if (partialAssignment.ConnectionPointType == HeSewerType.Combined
                || partialAssignment.ConnectionPointType == HeSewerType.Sanitary)
            {
                SanitaryInletId = partialAssignment.InletId;
                IsSanitaryLocked = partialAssignment.Locked;
            }

            if (partialAssignment.ConnectionPointType == HeSewerType.Combined
                || partialAssignment.ConnectionPointType == HeSewerType.Storm)
            {
                StormInletId = partialAssignment.InletId;
                IsStormLocked = partialAssignment.Locked;
            }
        }

        /// <summary>
        /// Copies only the per-side values; the overall Locked flag stays false.
        /// </summary>
        public He7MultipleRunoffAreaAssignment(IHe7RunoffSourceMultipleConnectionType multipleConnectionType)
            : this(multipleConnectionType.RunoffSourceId)
        {
            SanitaryInletId = multipleConnectionType.SanitaryConnectionId;
            StormInletId = multipleConnectionType.StormConnectionId;
            IsSanitaryLocked = multipleConnectionType.IsSanitaryLocked;
            IsStormLocked = multipleConnectionType.IsStormLocked;
        }

        #region IHe7MultipleRunoffAreaAssignment Members

        public string AreaId { get; private set; }

        public bool Locked { get; set; }

        /// <summary>
        /// The copy's AreaId is overwritten in the object initializer, leaving this instance
        /// unchanged.
        /// </summary>
        public FOG.Interfaces.IFogRunoffAreaAssignment ChangeAreaId(string newAreaId)
        {
            return new He7MultipleRunoffAreaAssignment(this)
            {
                AreaId = newAreaId
            };
        }

        public string SanitaryInletId { get; set; }

        public string StormInletId { get; set; }

        public bool IsSanitaryLocked { get; set; }

        public bool IsStormLocked { get; set; }

        /// <summary>
        /// A side is free when its inlet ID is null or empty; CanAssignCombined needs both sides
        /// free.
        /// </summary>
        public bool CanAssignStorm => string.IsNullOrEmpty(StormInletId);

        public bool CanAssignSanitary => string.IsNullOrEmpty(SanitaryInletId);

        public bool CanAssignCombined => CanAssignStorm && CanAssignSanitary;

        #endregion

        #region IFogClone Members

        public void Assign(FOG.Interfaces.IFogClone originalObject)
        {
            // Any object not implementing the multiple-assignment interface, null included, throws
            // before any field changes.
            var assignment = originalObject as IHe7MultipleRunoffAreaAssignment;
            if (assignment == null)
            {
                throw new ArgumentOutOfRangeException("originalObject");
            }

            AreaId = assignment.AreaId;
            Locked = assignment.Locked;
            
            StormInletId = assignment.StormInletId;
            SanitaryInletId = assignment.SanitaryInletId;
            IsSanitaryLocked = assignment.IsSanitaryLocked;
            IsStormLocked = assignment.IsStormLocked;
        }

        public FOG.Interfaces.IFogClone Clone()
        {
            return new He7MultipleRunoffAreaAssignment(this);
        }

        #endregion
    }
}
