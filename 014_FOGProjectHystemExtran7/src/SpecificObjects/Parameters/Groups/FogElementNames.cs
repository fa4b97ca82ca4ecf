/*
 * Declares twenty-three string constants, one per element kind, each holding exactly its own
 * member name as text.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Groups
{
    /// <summary>
    /// Internal names of the network and area elements a group can hold.
    /// </summary>
    internal static class FogElementNames
    {
        /// <summary>
        /// The values are case-sensitive text, so the name of each member and its value stay the
        /// same.
        /// </summary>
        public const string Basin = "Basin";
        public const string Soakaway = "Soakaway";
        public const string HController = "HController";
        public const string Manhole = "Manhole";
        public const string Orifice = "Orifice";
        public const string Outlet = "Outlet";
        public const string PointSource = "PointSource";
        public const string Pipe = "Pipe";
        public const string Pump = "Pump";
        public const string Valve = "Valve";
        public const string QController = "QController";
        public const string Throttle = "Throttle";
        public const string Weir = "Weir";
        public const string Catchment = "Catchment";
        public const string SanitaryCatchment = "SanitaryCatchment";
        public const string Building = "Building";
        public const string Road = "Road";
        public const string Green = "Green";
        public const string Water = "Water";
        public const string VirtualArea = "VirtualArea";
        /// <summary>
        /// This is the only plural name, and its value keeps the plural form.
        /// </summary>
        public const string ExternalAreas = "ExternalAreas";
        public const string StormwaterTreatment = "StormwaterTreatment";
        /// <summary>
        /// Raingauge is one word with a lower-case g, in both the member and the value.
        /// </summary>
        public const string Raingauge = "Raingauge";
    }
}
