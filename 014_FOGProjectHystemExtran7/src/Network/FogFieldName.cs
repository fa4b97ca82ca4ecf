namespace FOG.Project.HystemExtran7.Network
{
    /// <summary>
    /// Internal field names the selection completer reads on areas, catchments and connection
    /// points.
    /// </summary>
    internal static class FogFieldName
    {
        public const string Type = He7StructureConstants.ConnectionPoints.TYPE;
        public const string RaingaugeId = He7StructureConstants.SiteAreas.RAINGAUGE_ID;
        public const string StormwaterTreatmentID = He7StructureConstants.SiteAreas.STORMWATER_TREATMENT;
    }
}
