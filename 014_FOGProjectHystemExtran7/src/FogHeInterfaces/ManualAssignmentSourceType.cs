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
        SiteArea,
        PointSource,
        ExternalArea,
        ExternalAreaAndInlet,
        StormwaterTreatment,
        Inlet,
        workbench_nodes,
        workbench_runoffarea,

        // Other names the tools use for the same sources: the choice of the source type list and the
        // layers each tool selects; a reassignment works on all sources assigned to a pipe, or to a manhole.
        SanitarySite = SanitaryCatchment,
        IndirectSurface = SiteArea,
        PointFlowSource = PointSource,
        ReassignedToPipe = AllCatchments,
        ReassignedToManhole = ExternalAreaAndInlet
    }
}
