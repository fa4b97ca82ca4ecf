/*
 * A filter that reports the All type and carries only the name passed to its constructor.
 */
using System;

namespace FOG.Project.HystemExtran7.GroupFiltering
{
    class He7FilterAll : He7Filter
    {
        public He7FilterAll(string name) : base(name)
        {
        }

        public override EGroupFilterType Type
        {
            get { return EGroupFilterType.All; }
        }
    }
}
