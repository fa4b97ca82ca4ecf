/*
 * Flags for content kinds that can be imported. All combines the five flags, giving 31, and
 * DataTable is an alias of Table.
 */
using System;

namespace FOG.Project
{
    [Flags]
    public enum ImportContentType
    {
        None = 0,
        Table = 1,
        Points = 2,
        Multipoints = 4,
        Polylines = 8,
        Polygons = 16,
        All = Table | Points | Multipoints | Polylines | Polygons,
        DataTable = Table
    }
}
