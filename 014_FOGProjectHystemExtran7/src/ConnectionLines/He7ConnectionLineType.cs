using System.Collections.Generic;
using FOG.Project.Catchment.Connection.Line;

namespace FOG.Project.HystemExtran7.ConnectionLines
{
    /// <summary>
    /// Adds a set of source foreign-key field names. The set is empty at creation.
    /// </summary>
    public class He7ConnectionLineType : FogConnectionLineType
    {
        private HashSet<string> m_sourceForeignKeys;

        public He7ConnectionLineType()
        {
            m_sourceForeignKeys = new HashSet<string>();
        }

        public virtual HashSet<string> SourceForeignKeys
        {
            get { return m_sourceForeignKeys; }
        }

        /// <summary>
        /// Source field that marks a source as assigned independently of the catchments; empty
        /// when the source has none.
        /// </summary>
        public string IsIndependentAssignmentField { get; set; }
    }

    public class He7ConnectionLineTypeCollection : FogConnectionLineTypeCollection<FogConnectionLineType>
    {
        public He7ConnectionLineTypeCollection(IEnumerable<FogConnectionLineType> connectionLineTypes)
            : base(connectionLineTypes)
        { }
    }
}
