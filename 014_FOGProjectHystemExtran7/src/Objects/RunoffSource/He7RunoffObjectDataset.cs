/*
 * Base for He7 runoff datasets. It stores the project structure and leaves to subclasses the rules
 * for which connection types fit and whether an object can be, or is, assigned.
 */
using FOG.Interfaces;
using System;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.Objects.RunoffSource
{
    internal abstract class He7RunoffObjectDataset : IHe7RunoffObjectDataset
    {
        public abstract IEnumerable<HeSewerType> GetCompatibleConnectionTypesForSearchTarget(IFogObject fogObject, string targetField);

        public abstract IEnumerable<HeSewerType> GetCompatibleConnectionTypesForSearchTargetField(string targetField);

        public abstract bool CanAssign(IFogObject fogObject);

        public abstract bool IsAssigned(IFogObject fogObject);

        protected He7RunoffObjectDataset(IFogStructure structure)
        {
            // A null structure fails here, so subclasses can use Structure without checking for
            // null.
            if (structure == null)
                throw new ArgumentNullException(nameof(structure));

            Structure = structure;
        }

        protected IFogStructure Structure { get; private set; }
    }
}
