/*
 * Finds duplicated local IDs by asking the structure's naming politics for a local duplicates
 * collector and running it over the given elements with the progress bar.
 */
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project.Validation.Layers
{
    public class FogNotUniqueLocalIdValidator : FogUniqueIdValidator {
        public FogNotUniqueLocalIdValidator(IFogStructure structure) : base(structure) { }

        protected override IFogModelDuplicatedIds CollectDuplicates(List<IFogElement> elements, IFogProgressBar progressBar) {
	        var collector = Structure.NamingPolitics.CreateLocalDuplicatesCollector();
	        return collector.CollectDuplicates(elements, progressBar);
        }
    }
}
