using FOG.Interfaces;

namespace FOG.Project.Topology
{
    /// <summary>
    /// Encapsulates topology error fixing suggestion
    /// </summary>
    public class FogTopologyErrorFixingInfo : IFogTopologyErrorFixingInfo
    {
        /// <summary>
        /// A new suggestion starts with OID -1 until one is set.
        /// </summary>
        public FogTopologyErrorFixingInfo()
        {
            // -1 marks that no feature OID is set; OIDs assigned by the geodatabase are not
            // negative.
            OID = -1;
        }

        #region Implementation of IErrorFixingSuggestion

        /// <summary>
        /// Gets topology feature class which this suggestion refers to
        /// </summary>
        public IFogTopologyFeatureClass TopologyFeatureClass { get; set; }

        /// <summary>
        /// This suggestion indicates the use of the following correction strategy
        /// </summary>
        public IFogTopologyErrorCorrectionStrategy FixingStrategy { get; set; }

        /// <summary>
        /// If suggestion value indicates merging features, the relative area of the feature involved 
        /// to the size of the gap should be stored in this property as a percentage [0...1].
        /// <para>Valid only if FixingStrategy = MergeToLargest</para>
        /// </summary>
        public double AreaRelativeToRecipient { get; set; }

        /// <summary>
        /// If suggestion value indicates merging features, the edgeLength with the 
        /// merge recipient feature should be stored in this property
        /// <para>Valid only if FixingStrategy = MergeToLargest</para>
        /// </summary>
        public double EdgeLengthWithRecipient { get; set; }
        #endregion

        /// <summary>
        /// OID of the feature this suggestion refers to. It stays -1 until assigned.
        /// </summary>
        public int OID { get; set; }
    }
}
