/*
 * File names of the map and distance projection files.
 */
namespace FOG.Project
{
    public static class FogProjectMetadataFiles
    {
        public const string MAP_PRJ_FILE_NAME = "map.prj";
        public const string DISTANCE_PRJ_FILE_NAME = "distance.prj";
    }
}
