using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;

namespace FOG.Project.Objects.GroupEditing
{
    /// <summary>
    /// The values of one field over the checked objects of a group, with the value they share
    /// (if any) and their average, minimum and maximum.
    /// </summary>
    public class FogGroupEditingValue : IFogGroupEditingValue
    {
        public string FieldName { get; set; }

        public object SameValueForAll { get; set; }

        public bool IsSameValueForAll { get; set; }

        public IDictionary<int, object> Values { get; set; }

        /// <summary>
        /// Null and DBNull values are empty.
        /// </summary>
        public int NotEmptyCount
        {
            get { return Values == null ? 0 : Values.Values.Count(value => value != null && !(value is DBNull)); }
        }

        public double Average { get; set; }

        public double Max { get; set; }

        public double Min { get; set; }
    }
}
