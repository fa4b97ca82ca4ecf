namespace FogHeInterfaces
{
    /// <summary>
    /// Kinds of sources, and of reassignments, that the manual assignment tools work on.
    /// </summary>
    public enum ManualAssignmentSourceType
    {
        DWF,
        Catchment,
        AllCatchments,
        SanitaryCatchment,
        SanitarySite,
        SiteArea,
        IndirectSurface,
        PointSource,
        PointFlowSource,
        ExternalArea,
        ExternalAreaAndInlet,
        StormwaterTreatment,
        Inlet,
        ReassignedToManhole,
        ReassignedToPipe,
        workbench_nodes,
        workbench_runoffarea
    }
}
