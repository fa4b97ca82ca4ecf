/*
 * Two storage formats for rain raster data, ASCII 0 and HDF5 1, backed by int rather than short.
 */
namespace FOG.Project.HystemExtran7
{
    using System.Runtime.Serialization;

    internal enum He7RainRasterRepoType
    {
        [EnumMember(Value = "0")]
        ASCII,

        [EnumMember(Value = "1")]
        HDF5,
    }
}
