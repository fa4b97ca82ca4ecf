/*
 * Holds one runoff area's assignment: its id, an overall Locked flag, and separate sanitary and
 * storm inlet ids, each with its own lock flag. Constructors fill it from another assignment, from
 * a single-sewer partial assignment or from a connection type. Clone and ChangeAreaId copy through
 * the copy constructor. The Can* properties treat a null or empty inlet id as a free slot.
 */
using System;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Catchment.Assign;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    public class He7RunoffAreaAssignment : IHe7RunoffAreaAssignment
    {
        public He7RunoffAreaAssignment( string id )
        {
            AreaId = id;
        }

        /// <summary>
        /// Copies every field through Assign, including Locked.
        /// </summary>
        public He7RunoffAreaAssignment( IHe7RunoffAreaAssignment assignment )
            : this( assignment.AreaId )
        {
            Assign( assignment );
        }

        /// <summary>
        /// A combined point fills both slots, a sanitary point only the sanitary slot and a storm
        /// point only the storm slot. Example: Combined with inlet I1, locked, gives both ids I1
        /// and both locks true. Any other type leaves both slots empty. Locked stays false in every
        /// case.
        /// </summary>
        public He7RunoffAreaAssignment( IHe7PartialAreaAssignment partialAssignment )
            : this( partialAssignment.AreaId )
        {
            if (partialAssignment.ConnectionPointType == HeSewerType.Combined || partialAssignment.ConnectionPointType == HeSewerType.Sanitary)
            {
                SanitaryInletId = partialAssignment.InletId;
                IsSanitaryLocked = partialAssignment.Locked;
            }

            if (partialAssignment.ConnectionPointType == HeSewerType.Combined || partialAssignment.ConnectionPointType == HeSewerType.Storm)
            {
                StormInletId = partialAssignment.InletId;
                IsStormLocked = partialAssignment.Locked;                    
            }          
        }

        /// <summary>
        /// Locked is not taken from the connection type and stays false.
        /// </summary>
        public He7RunoffAreaAssignment( IHe7RunoffSourceConnectionType connectionType )
            : this( connectionType.RunoffSourceId )
        {
            SanitaryInletId = connectionType.SanitaryConnectionId;
            StormInletId = connectionType.StormConnectionId;
            IsSanitaryLocked = connectionType.IsSanitaryLocked;
            IsStormLocked = connectionType.IsStormLocked;
        }

        #region IHe7RunoffAreaAssignment Members

        public string AreaId { get; private set; }
        public bool Locked { get; set; }
        
        public IFogRunoffAreaAssignment ChangeAreaId( string newAreaId )
        {
            // The id is set after the copy, so the result matches this object in everything but
            // AreaId.
            return new He7RunoffAreaAssignment( this ) { AreaId = newAreaId };
        }
        
        public string SanitaryInletId { get; set; }

        public string StormInletId { get; set; }

        public bool IsSanitaryLocked { get; set; }

        public bool IsStormLocked { get; set; }

        public bool CanAssignStorm
        {
            get { return String.IsNullOrEmpty( StormInletId ); }
        }

        public bool CanAssignSanitary
        {
            get { return String.IsNullOrEmpty( SanitaryInletId ); }
        }

        public bool CanAssignCombined
        {
            // Both slots must be free: an empty storm id with sanitary id S gives false.
            get { return CanAssignStorm && CanAssignSanitary; }
        }

        /// <summary>
        /// Copies the same four values as the connection-type constructor; AreaId and Locked are
        /// left unchanged.
        /// </summary>
        public void UpdateByConnectionType( IHe7RunoffSourceConnectionType connectionType )
        {
            SanitaryInletId = connectionType.SanitaryConnectionId;
            StormInletId = connectionType.StormConnectionId;
            IsSanitaryLocked = connectionType.IsSanitaryLocked;
            IsStormLocked = connectionType.IsStormLocked;
        }

        public bool IsGenerallyTheSame( IHe7SimplifiedRunoffAreaAssignment other )
        {
            // AreaId and Locked are not compared, so assignments of different areas can match.
            // String equality compares by value, and null and an empty string count as different.
            return SanitaryInletId == other.SanitaryInletId &&
                   StormInletId == other.StormInletId &&
                   IsSanitaryLocked == other.IsSanitaryLocked &&
                   IsStormLocked == other.IsStormLocked;
        }

        #endregion

        public void Assign( IFogClone originalObject )
        {
            var assignment = originalObject as IHe7RunoffAreaAssignment;
            // Anything that is not an IHe7RunoffAreaAssignment, including null, is rejected with
            // ArgumentOutOfRangeException.
            if (assignment == null)
            {
                throw new ArgumentOutOfRangeException( "originalObject" );
            }

            AreaId = assignment.AreaId;
            Locked = assignment.Locked;

            StormInletId = assignment.StormInletId;
            SanitaryInletId = assignment.SanitaryInletId;
            IsSanitaryLocked = assignment.IsSanitaryLocked;
            IsStormLocked = assignment.IsStormLocked;
        }

        public IFogClone Clone()
        {
            return new He7RunoffAreaAssignment( this );
        }
    }
}
