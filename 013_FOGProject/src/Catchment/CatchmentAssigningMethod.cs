/*
 * The catchment assigning methods, with implicit values from zero to five.
 */
namespace FOG.Project.Catchment
{
    public enum CatchmentAssigningMethod
    {
        Natural,
        Nearest,
        ClosestRepresentationPoints,
        Thiessen,
        ClosestArea,
        ClosestRepresentationPoint
    }
}
