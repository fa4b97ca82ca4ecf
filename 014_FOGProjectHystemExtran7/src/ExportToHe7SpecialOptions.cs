/*
 * Carries the settings an HE7 export reads through IHe7SpecialExportOptions. The constructor fixes
 * three flags and a group filter, while the node and edge string lists stay settable so callers
 * can fill them after construction.
 */
using System.Collections.Generic;

using FOG.Project.HystemExtran7.GroupFiltering;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Options that narrow what is exported, fixed when created; only the node and edge filter
    /// lists can be set later.
    /// </summary>
    public sealed class ExportToHe7SpecialOptions : IHe7SpecialExportOptions
    {
        /// <summary>
        /// Only the two area flags are required. Pipes without connection points are kept by
        /// default, and a null groupFilter is stored as given, so code reading GroupFilter must
        /// allow for null.
        /// </summary>
        public ExportToHe7SpecialOptions(bool ignoreAreasWithoutConnection, bool ignoreAreasWithoutRunoffParameter,
                                         bool ignorePipesWithoutConnectionPoints = false,
                                         IHe7GenericGroupFilter groupFilter = null)
        {
            IgnoreAreasWithoutConnection = ignoreAreasWithoutConnection;
            IgnoreAreasWithoutRunoffParameter = ignoreAreasWithoutRunoffParameter;
            IgnorePipesWithoutConnectionPoints = ignorePipesWithoutConnectionPoints;
            GroupFilter = groupFilter;
        }

        public bool IgnoreAreasWithoutConnection { get; }

        public bool IgnoreAreasWithoutRunoffParameter { get; }

        public bool IgnorePipesWithoutConnectionPoints { get; }

        public IHe7GenericGroupFilter GroupFilter { get; }

        /// <summary>
        /// Both lists stay null until a caller assigns them.
        /// </summary>
        public IEnumerable<string> NodeFilterList { get; set; }

        public IEnumerable<string> EdgeFilterList { get; set; }
    }
}
