/*
 * Holds one link between a runoff source, identified by element name and source ID, and an inlet,
 * together with assigned and locked flags. It tracks a row status for saving. A new object starts
 * as `Created`. Every property set goes through the `SetPropertyValue` override, which moves
 * `Unchanged` to `Modified` and leaves `Created` and `Modified` as they are.
 */
using FOG.Interfaces;
using FOG.Project.Objects.PocoParameters;

namespace FOG.Project.Catchment.Assignment.Manual
{
    public class FogRunoffSourceAssignment : PocoParameterBuffer, IFogRunoffSourceAssignment, ITracksStatus, IFogRunoffSourceAssignmentImplEditing
    {
        private string m_sourceId;

        private string m_sourceElementName;

        private string m_inletId;

        private bool m_isAssigned;

        private bool m_isLocked;

        public FogRunoffSourceAssignment()
        {
            // `Status` is set before any property, so the chained constructor's property sets
            // leave a new row `Created` rather than `Modified`.
            Status = FogRowStatuses.Created;
        }

        /// <summary>
        /// The arguments run inlet, element name, source ID, which is the reverse of the property
        /// order; swapping them silently produces a different link.
        /// </summary>
        public FogRunoffSourceAssignment(string inletId, string sourceElementName, string sourceId) : this()
        {
            SourceId = sourceId;
            SourceElementName = sourceElementName;
            InletId = inletId;
        }

        public string SourceId
        {
            get
            {
                return m_sourceId;
            }

            set
            {
                SetPropertyValue(value, () => SourceId, newValue => m_sourceId = newValue);
            }
        }

        public string SourceElementName
        {
            get
            {
                return m_sourceElementName;
            }

            set
            {
                SetPropertyValue(value, () => SourceElementName, newValue => m_sourceElementName = newValue);
            }
        }

        public string InletId
        {
            get
            {
                return m_inletId;
            }

            set
            {
                SetPropertyValue(value, () => InletId, newValue => m_inletId = newValue);
            }
        }

        public bool IsAssigned
        {
            get
            {
                return m_isAssigned;
            }

            set
            {
                SetPropertyValue(value, () => IsAssigned, newValue => m_isAssigned = newValue);
            }
        }

        public bool IsLocked
        {
            get
            {
                return m_isLocked;
            }

            set
            {
                SetPropertyValue(value, () => IsLocked, newValue => m_isLocked = newValue);
            }
        }

        /// <summary>
        /// After the base setter runs, any row marked `Unchanged` becomes `Modified`. This check
        /// does not compare the old and new values, so it runs for every set routed here.
        /// </summary>
        protected override void SetPropertyValue<TValue>(TValue value, System.Linq.Expressions.Expression<System.Func<TValue>> oldValueExpression, System.Action<TValue> setter)
        {
            base.SetPropertyValue(value, oldValueExpression, setter);
            if (Status == FogRowStatuses.Unchanged)
            {
                Status = FogRowStatuses.Modified;
            }
        }

        /// <summary>
        /// This is a plain auto-property, so assigning it bypasses `SetPropertyValue`. Setting it
        /// to `Unchanged` is what lets later edits mark the row as `Modified`.
        /// </summary>
        public FogRowStatuses Status
        {
            get; set; 
        }

        /// <summary>
        /// Copies all five values through the setters, so an `Unchanged` target becomes `Modified`
        /// even when the values are equal. The other object's `Status` is not copied.
        /// </summary>
        public void AssignFrom(IFogRunoffSourceAssignment other)
        {
            SourceId = other.SourceId;
            SourceElementName = other.SourceElementName;
            InletId = other.InletId;
            IsAssigned = other.IsAssigned;
            IsLocked = other.IsLocked;
        }

        public bool IsValidAssignment
        {
            get
            {
                // Valid only when all three identifiers are non-null and non-empty; the assigned
                // and locked flags play no part.
                return !string.IsNullOrEmpty(InletId) &&
                       !string.IsNullOrEmpty(SourceElementName) &&
                       !string.IsNullOrEmpty(SourceId);
            }
        }
    }
}
