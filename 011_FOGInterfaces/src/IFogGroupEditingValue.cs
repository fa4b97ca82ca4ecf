/*
 * Aggregates one field's values across edited objects. It exposes the common value when all match,
 * the per-object values, the non-empty count and the numeric average, maximum and minimum.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogGroupEditingValue
    {
        string FieldName { get; }
        object SameValueForAll { get; }
        bool IsSameValueForAll { get; }
        IDictionary<int, object> Values { get; }
        int NotEmptyCount { get; }

        double Average { get; }
        double Max { get; }
        double Min { get; }
    }
}
