namespace FOG.Project.HystemExtran7.Objects
{
    /// <summary>
    /// Names of the object groups that the stormwater treatment and 2D zone groups refer to; each
    /// group is named after its element.
    /// </summary>
    internal static class He7ObjectGroupCollection
    {
        public const string StormwaterTreatment = He7StructureConstants.StormwaterTreatments.ELEMENT_NAME;
        public const string Streets = He7StructureConstants.Streets.ELEMENT_NAME;
        public const string FlowPatterns = He7StructureConstants.FlowPatterns.ELEMENT_NAME;
        public const string SpecialResolutionZones = He7StructureConstants.SpecialResolutionZones.ELEMENT_NAME;
    }

    /// <summary>
    /// Names of the site area groups whose areas drain to a stormwater treatment.
    /// </summary>
    internal static class He7SiteAreaObjectGroupCollection
    {
        public const string Building = He7StructureConstants.Buildings.ELEMENT_NAME;
        public const string Road = He7StructureConstants.Roads.ELEMENT_NAME;
        public const string Green = He7StructureConstants.Greens.ELEMENT_NAME;
        public const string Water = He7StructureConstants.Waters.ELEMENT_NAME;
        public const string VirtualArea = He7StructureConstants.VirtualAreas.ELEMENT_NAME;
    }

    /// <summary>
    /// Field names shared by every site area object.
    /// </summary>
    internal static class He7SiteAreaObject
    {
        public const string PROPERTY_STORMWATERTREATMENTID = He7StructureConstants.SiteAreas.STORMWATER_TREATMENT;
        public const string PROPERTY_STORMINLETID = He7StructureConstants.SiteAreas.STORM_INLET_ID;
    }
}
