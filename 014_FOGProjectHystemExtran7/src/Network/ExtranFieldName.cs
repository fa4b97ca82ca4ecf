namespace FOG.Project.HystemExtran7.Network
{
    /// <summary>
    /// Internal names of the fields that tie external areas and inlets to manholes.
    /// </summary>
    internal static class ExtranFieldName
    {
        public const string ManholeId = He7StructureConstants.ExternalAreas.MANHOLE_ID;
        public const string ManholeConnection = He7StructureConstants.Inlets.MANHOLE_CONNECTION;
    }
}
