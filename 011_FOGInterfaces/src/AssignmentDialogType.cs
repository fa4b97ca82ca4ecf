namespace FOG.Interfaces
{
    public enum AssignmentDialogType
    {
        Standard,

        ManholeInvertToPipeInvert,

        PipeInvertToManholeInvert,

        ManholeDistanceTo,

        // Other names the callers use for the same dialog types.
        Types = Standard,
        ManholeTopLevelTo = Standard,
        ManholeLevel = ManholeInvertToPipeInvert,
        PipeLevel = PipeInvertToManholeInvert,
        PipeLevelsTo = PipeInvertToManholeInvert,
        ManholeByDistance = ManholeDistanceTo,
    }
}
