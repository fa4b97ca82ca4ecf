using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ExportImport
{
    /// <summary>
    /// Interface for collecting results of assigning run off source classes to existing sources.
    /// </summary>
    public interface IHeRunoffSourceClassAssignerResults
    {
        /// <summary>
        /// Sources created while run-off source classes were assigned.
        /// </summary>
        List<IRunoffAreaDescription> NewlyCreatedSources { get; }

        /// <summary>
        /// Existing sources that the assignment changed.
        /// </summary>
        IEnumerable<IFogRowName> ExistingSourcesAffected { get; set; }

        /// <summary>
        /// True when any source with an empty name was skipped.
        /// </summary>
        bool WereSourcesWithEmptyNamesFoundAndIgnored { get; set; }

        /// <summary>
        /// Merges results from another assigner into this one, so results from several runs can be
        /// collected together.
        /// </summary>
        void Add(IHeRunoffSourceClassAssignerResults otherResults);
    }
}
