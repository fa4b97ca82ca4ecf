/*
 * Two pipe snapping modes, straight line or last segment ends, stored as 0 and 1.
 */
namespace FOG.Project.Network
{
    public enum PipeSnappingMode
    {
        StraightLine = 0,
        LastSegmentsEnds = 1
    }
}
