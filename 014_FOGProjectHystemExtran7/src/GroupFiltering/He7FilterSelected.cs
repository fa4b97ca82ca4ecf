/*
 * A filter that reports the Selection type and carries only the name passed to its constructor.
 */
using System;

namespace FOG.Project.HystemExtran7.GroupFiltering
{
    class He7FilterSelected : He7Filter
    {
        public He7FilterSelected(string name) : base(name)
        {
        }

        public override EGroupFilterType Type
        {
            get { return EGroupFilterType.Selection; }
        }
    }
}
