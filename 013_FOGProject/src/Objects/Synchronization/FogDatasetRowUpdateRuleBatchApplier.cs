using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.Objects.Synchronization
{
    /// <summary>Defines a class to apply the update rules defined in a set of FogDatasetRowUpdateRule objects.</summary>
    /// <remarks>
    /// This class defines the minimal structure that an applier of FogDatasetRowUpdateRule objects should implement.
    /// </remarks>
    public abstract class FogDatasetRowUpdateRuleBatchApplier
    {
        /// <summary>
        /// Creates a new applier instance based on the given rule.
        /// </summary>
        /// <param name="parentRule">The rule that defines the behavior of this applier.</param>
        protected FogDatasetRowUpdateRuleBatchApplier(FogDatasetRowUpdateRule parentRule)
        {
            ParentRule = parentRule;
        }

        /// <summary>
        /// Gets the rule instance that defines the behavior of this applier.
        /// </summary>
        public FogDatasetRowUpdateRule ParentRule { get; private set; }

        /// <summary>
        /// Adds a row to the list of rows where this applier's rule must be processed.
        /// </summary>
        /// <param name="row">The row that matched the rule's criteria.</param>
        /// <param name="element">The element that owns the row.</param>
        public abstract void AddToProcessingList(IRowBuffer row, IFogElement element);

        /// <summary>Applies the rule to all rows that where added to the processing list using AddToProcessingList.</summary>
        public abstract void Apply();
    }
}
