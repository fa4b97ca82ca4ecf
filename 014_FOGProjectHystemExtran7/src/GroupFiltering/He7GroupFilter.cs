/*
 * A filter for one named group, of type SingleGroup, that can be ordered among other group filters
 * by name.
 */
using System;

namespace FOG.Project.HystemExtran7.GroupFiltering
{
    class He7GroupFilter : He7Filter, IHe7GroupFilter
    {
        public He7GroupFilter(string name) : base(name)
        {
        }

        public override EGroupFilterType Type
        {
            get { return EGroupFilterType.SingleGroup; }
        }

        /// <summary>
        /// Anything that is not an IHe7GroupFilter, null included, yields -1; otherwise the names
        /// are compared culture-sensitively.
        /// </summary>
        public int CompareTo(object obj)
        {
            var other = obj as IHe7GroupFilter;

            if (other == null)
                return -1;

            return string.Compare(Name, other.Name, StringComparison.CurrentCulture);
        }
    }
}
