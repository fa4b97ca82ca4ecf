/*
 * Value object for assigning one area to a single inlet, holding an area id, an inlet id and a
 * lock flag. The copy constructor, Clone and ChangeAreaId all copy through Assign, which transfers
 * all three values. Equality compares all three values against any object implementing the
 * interface, while the hash uses only the area id.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using FOG.Interfaces;
using FOG.Common;

namespace FOG.Project.Catchment
{
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "using asserts")]
    public class FogSingleConnectionAreaAssignment : IFogSingleConnectionRunoffAreaAssignment
    {
        #region constructor

        public FogSingleConnectionAreaAssignment(string id)
        {
            AreaId = id;
        }

        /// <summary>
        /// Chaining sets AreaId first, then Assign overwrites it along with Locked and InletId.
        /// </summary>
        public FogSingleConnectionAreaAssignment(IFogSingleConnectionRunoffAreaAssignment assignment) : this(assignment.AreaId)
        {
            Assign(assignment);
        }
        #endregion constructor

        #region Properties

        public string AreaId { get; private set; }

        public bool Locked { get; set; }

        public string InletId { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Returns a modified copy and leaves this instance unchanged; the initializer runs after
        /// the copy constructor, so the new id replaces the copied one.
        /// </summary>
        public IFogRunoffAreaAssignment ChangeAreaId(string newAreaId)
        {
            return new FogSingleConnectionAreaAssignment(this) {AreaId = newAreaId};
        }
        #endregion Methods

        #region IFogClone

        public void Assign(IFogClone originalObject)
        {
            IFogSingleConnectionRunoffAreaAssignment original = originalObject as IFogSingleConnectionRunoffAreaAssignment;
            if (original == null)
            {
                // Null, or any object not implementing the single-connection interface, throws
                // ArgumentOutOfRangeException.
                throw new ArgumentOutOfRangeException("originalObject");
            }
            AreaId = original.AreaId;
            Locked = original.Locked;
            InletId = original.InletId;
        }

        public IFogClone Clone()
        {

            return new FogSingleConnectionAreaAssignment(this);
        }

        #endregion

        /// <summary>
        /// Hashing on AreaId alone stays consistent with Equals, because objects that compare equal
        /// always share AreaId.
        /// </summary>
        public override int GetHashCode()
        {
            return AreaId == null
                       ? 0
                       : AreaId.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Any implementation of the interface can compare equal to this object, not only this
            // class.
            IFogSingleConnectionRunoffAreaAssignment assignment = obj as IFogSingleConnectionRunoffAreaAssignment;
            if (assignment == null)
            {
                return false;
            }

            return AreaId == assignment.AreaId && 
                   InletId == assignment.InletId && 
                   Locked == assignment.Locked;
        }

    }
}
