/*
 * Supplies, per element name, the field that links that element to the sewer network, with one
 * table for links to pipes and one for links to manholes. Each call builds a new dictionary, so a
 * caller can change the returned map without affecting later calls. The inactive-element
 * validators read these tables to decide which field of which element to check.
 */
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.Validation.InactiveNetworkElements
{
    internal static class ConnectionHelper
    {
        public static Dictionary<string, string> GetPipeAssigmentFieldsByElementName()
        {
            var pipeNetworkAssignmentsByElementName = new Dictionary<string, string>
            {
                { "Catchment", "StormInletID" },
                { "SanitaryCatchment", "InletID" },
                { "PointSource", "InletID" },
                { "Building", "StormInletID" },
                { "Road", "StormInletID" },
                { "Green", "StormInletID" },
                { "Water", "StormInletID" },
                { "VirtualArea", "StormInletID" },
                { "StormwaterTreatment", "InletID" }
            };
            return pipeNetworkAssignmentsByElementName;
        }

        public static Dictionary<string, string> GetManholeAssignmentFieldsByElementName()
        {
            var manholeNetworkAssignmentsByElementName = new Dictionary<string, string>
            {
                { "ExternalAreas", "ManholeId" },
                { "Inlets", "ManholeConnection" }
            };
            return manholeNetworkAssignmentsByElementName;
        }
    }
}
