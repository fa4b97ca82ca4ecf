using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.GroupFiltering
{
    /// <summary>
    /// Represents the different types of group filter as used for selecting which features to display.
    /// </summary>
    public enum EGroupFilterType
    {
        /// <summary>
        /// Specifies all to filter by.
        /// </summary>
        All,

        /// <summary>
        /// Specifies selection to filter by.
        /// </summary>
        Selection,

        /// <summary>
        /// Specifies meta-group to filter by.
        /// </summary>
        MetaGroup,

        /// <summary>
        /// Specifies single group to filter by.
        /// </summary>
        SingleGroup,
    }

    /// <summary>
    /// Contract for basic group filters.
    /// More specialised group filters will derive from this.
    /// </summary>
    public interface IHe7GenericGroupFilter
    {
        /// <summary>
        /// Gets the name of the group or filter.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the type of the filter.
        /// </summary>
        EGroupFilterType Type { get; }
    }

    /// <summary>
    /// Contract for single-group filters.
    /// </summary>
    public interface IHe7GroupFilter : IHe7GenericGroupFilter, System.IComparable
    {
    }

    /// <summary>
    /// Contract for meta-group filters.
    /// </summary>
    public interface IHe7MetaGroupFilter : IHe7GenericGroupFilter, System.IComparable
    {
        /// <summary>
        /// Gets all the groups.
        /// </summary>
        IEnumerable<IHe7GroupFilter> Groups { get; }
    }

    /// <summary>
    /// Splits the groups in two: those that belong to a meta-group and those reachable only as
    /// single groups.
    /// </summary>
    public interface IHe7MetaGroupFilterCollection
    {
        /// <summary>
        /// Gets the meta-groups; each one lists its own member groups.
        /// </summary>
        IEnumerable<IHe7MetaGroupFilter> MetaGroups { get; }
        /// <summary>
        /// Gets the groups that appear in no meta-group, so they do not show up again under
        /// MetaGroups.
        /// </summary>
        IEnumerable<IHe7GroupFilter> GroupsNotContainedInAnyMetaGroup { get; }
    }
}
