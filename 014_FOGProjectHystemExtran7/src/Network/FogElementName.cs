/*
 * Element names as compile-time constants, so network code can compare an element's name against
 * one of these instead of reaching into the structure constants each time.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Network
{
    /// <summary>
    /// Internal names of the elements the selection completer works on.
    /// </summary>
    internal static class FogElementName
    {
        /// <summary>
        /// Manhole, Pipe, Catchment and ConnectionPoint take their values from StructureConstants
        /// in FOG.Interfaces.
        /// </summary>
        public const string Manhole = StructureConstants.Manholes.ELEMENT_NAME;
        public const string Pipe = StructureConstants.Pipes.ELEMENT_NAME;
        public const string Catchment = StructureConstants.Catchments.ELEMENT_NAME;
        public const string ConnectionPoint = StructureConstants.ConnectionPoints.ELEMENT_NAME;
        /// <summary>
        /// From here on the names come from He7StructureConstants.
        /// </summary>
        public const string ExternalAreas = He7StructureConstants.ExternalAreas.ELEMENT_NAME;
        public const string PointSource = He7StructureConstants.PointFlowSource.ELEMENT_NAME;
        public const string StormwaterTreatment = He7StructureConstants.StormwaterTreatments.ELEMENT_NAME;
        public const string Raingauge = He7StructureConstants.Raingauge.ELEMENT_NAME;
        public const string QController = He7StructureConstants.QController.ELEMENT_NAME;
        public const string HController = He7StructureConstants.HController.ELEMENT_NAME;
        public const string Inlets = He7StructureConstants.Inlets.ELEMENT_NAME;
    }
}
