/*
 * Describes a named, renamable rain raster parameter whose storage, location, grid layout and time
 * span are all settable members. Most coordinates, sizes and dates are nullable, so each may be
 * left unset. Columns, Rows and OffsetToUTC are value types and always hold a value.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7RainRaster : IFogParameter, IFogParameterBuffer, IDistinguishable, IRenamable
    {
        String Name { get; set; }
        
        String Comment { get; set; }
        
        He7RainRasterRepoType? RepoType { get; set; }
        
        String Directory { get; set; }
        
        String CoordinateSystem { get; set; }
        
        String Location { get; set; }

        double? X { get; set; }

        double? Y { get; set; }

        double? XShift { get; set; }

        double? YShift { get; set; }

        /// <summary>
        /// Unlike the nullable coordinates and CellSize, the grid dimensions are plain Int32
        /// values.
        /// </summary>
        Int32 Columns { get; set; }

        Int32 Rows { get; set; }

        double? CellSize { get; set; }

        Nullable<DateTime> Begin { get; set; }
       
        Nullable<DateTime> End { get; set; }
        
        Nullable<Int16> Extension { get; set; }

        TimeSpan OffsetToUTC { get; set; }
    }
}
