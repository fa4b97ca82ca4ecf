using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Common;

namespace FOG.Project.Validation.Layers
{
    /// <summary>
    /// Defines validation used to check id network elements have non-unique Id.
    /// </summary>
    [FogUniqueIdValidator(IsGlobal = true)]
    public class FogNotUniqueGlobalIdValidator : FogUniqueIdValidator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FogNotUniqueGlobalIdValidator"/> class.
        /// </summary>
        /// <param name="structure">Modeling structure.</param>
        public FogNotUniqueGlobalIdValidator(IFogStructure structure)
            : base(structure)
        { }

        /// <summary>
        /// Collects the duplicates.
        /// </summary>
        /// <param name="elements">Network elements.</param>
        /// <param name="progressBar">Status bar.</param>
        /// <returns>Duplicates</returns>
        protected override IFogModelDuplicatedIds CollectDuplicates(List<IFogElement> elements, IFogProgressBar progressBar)
        {
                // Only the collector differs from the base class. FogGlobalDuplicatesCollector
                // looks for duplicates across all the elements passed in, matching the IsGlobal
                // flag on the attribute.
                return new FogGlobalDuplicatesCollector().CollectDuplicates(elements, progressBar);
        }
    }
}
