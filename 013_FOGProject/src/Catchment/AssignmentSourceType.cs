/*
 * Enumerates the five kinds of object an assignment can use as its source.
 */
namespace FOG.Project.Catchment
{
    public enum AssignmentSourceType
    {
        Catchment,
        SanitaryCatchment,
        SiteArea,
        StormPointSource,
        SanitaryPointSource
    }
}
