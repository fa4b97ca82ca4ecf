/*
 * Names the forms an assignment dialog can take: a standard one, two that go between manhole and
 * pipe inverts in opposite directions, and one for a manhole distance.
 */
namespace FOG.Interfaces
{
    public enum AssignmentDialogType
    {
        Standard,

        ManholeInvertToPipeInvert,

        PipeInvertToManholeInvert,

        ManholeDistanceTo
    }
}
