/*
 * Chooses logical or spatial pipe snapping, stored as 0 and 1.
 */
namespace FOG.Project.Network
{
    public enum PipeSnappingType
    {
        Logical = 0,
        Spatial = 1
    }
}
