/*
 * Scans the given elements for duplicated IDs, reporting progress, and returns the duplicates per
 * dataset.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogLocalDuplicatesCollector
    {
        IFogModelDuplicatedIds CollectDuplicates(IEnumerable<IFogElement> elements, IFogProgressBar progressBar);
    }
}
