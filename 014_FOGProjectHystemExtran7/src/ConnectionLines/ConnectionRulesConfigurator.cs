/*
 * Builds the fixed set of allowed connection-line types for a structure. Each entry pairs a source
 * element with a target element, both looked up by name in the structure. Entries with a foreign
 * key name the source field that holds the target reference. Several source elements appear twice,
 * once towards Pipe through StormInletID and once towards StormwaterTreatment through
 * StormwaterTreatmentID, and StormwaterTreatment is itself a source towards Pipe.
 */
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Project.Catchment.Connection.Line;

namespace FOG.Project.HystemExtran7.ConnectionLines
{
    internal class ConnectionRulesConfigurator
    {
        public ConnectionRulesConfigurator(IFogStructure structure)
        {
            Structure = structure;
        }

        private IFogStructure Structure { get; }

        /// <summary>
        /// Every call resolves the element names again and returns a new collection, so later
        /// changes to Structure's contents affect only calls made after them.
        /// </summary>
        public He7ConnectionLineTypeCollection Configure()
        {
            // Eighteen entries: seventeen He7ConnectionLineType pairs, each with exactly one
            // foreign key, and one HeStructureConnectionLineType linking Bauwerk to Bauwerk with
            // no foreign key set here.
            var result = new He7ConnectionLineTypeCollection(new List<FogConnectionLineType>
            {
                new He7ConnectionLineType
                {
                    // SourceForeignKeys = { ... } is a collection initializer. It calls Add on the
                    // collection the object already holds rather than assigning a new one, so that
                    // property must be non-null after construction.
                    SourceElement = Structure["ExternalAreas"],
                    TargetElement = Structure["Manhole"],
                    SourceForeignKeys = { "ManholeId" }
                },
                new He7ConnectionLineType
                {
                    SourceElement = Structure["Catchment"],
                    TargetElement = Structure["Pipe"],
                    SourceForeignKeys = { "StormInletID" }
                },
                new He7ConnectionLineType
                {
                    SourceElement = Structure["Catchment"],
                    TargetElement = Structure["StormwaterTreatment"],
                    SourceForeignKeys = { "StormwaterTreatmentID" }
                },
                new He7ConnectionLineType
                {
                    SourceElement = Structure["SanitaryCatchment"],
                    TargetElement = Structure["Pipe"],
                    SourceForeignKeys = { "InletID" }
                },
                new He7ConnectionLineType
                {
                    SourceElement = Structure["Building"],
                    TargetElement = Structure["Pipe"],
                    SourceForeignKeys = { "StormInletID" }
                },
                new He7ConnectionLineType
                {
                    SourceElement = Structure["Green"],
                    TargetElement = Structure["Pipe"],
                    SourceForeignKeys = { "StormInletID" }
                },
                new He7ConnectionLineType
                {
                    SourceElement = Structure["Road"],
                    TargetElement = Structure["Pipe"],
                    SourceForeignKeys = { "StormInletID" }
                },
                new He7ConnectionLineType
                {
                    SourceElement = Structure["Water"],
                    TargetElement = Structure["Pipe"],
                    SourceForeignKeys = { "StormInletID" }
                },
                new He7ConnectionLineType
                {
                    SourceElement = Structure["VirtualArea"],
                    TargetElement = Structure["Pipe"],
                    SourceForeignKeys = { "StormInletID" }
                },
                new He7ConnectionLineType
                {
                    SourceElement = Structure["Building"],
                    TargetElement = Structure["StormwaterTreatment"],
                    SourceForeignKeys = { "StormwaterTreatmentID" }
                },
                new He7ConnectionLineType
                {
                    SourceElement = Structure["Green"],
                    TargetElement = Structure["StormwaterTreatment"],
                    SourceForeignKeys = { "StormwaterTreatmentID" }
                },
                new He7ConnectionLineType
                {
                    SourceElement = Structure["Road"],
                    TargetElement = Structure["StormwaterTreatment"],
                    SourceForeignKeys = { "StormwaterTreatmentID" }
                },
                new He7ConnectionLineType
                {
                    SourceElement = Structure["Water"],
                    TargetElement = Structure["StormwaterTreatment"],
                    SourceForeignKeys = { "StormwaterTreatmentID" }
                },
                new He7ConnectionLineType
                {
                    SourceElement = Structure["VirtualArea"],
                    TargetElement = Structure["StormwaterTreatment"],
                    SourceForeignKeys = { "StormwaterTreatmentID" }
                },
                new He7ConnectionLineType
                {
                    SourceElement = Structure["PointSource"],
                    TargetElement = Structure["Pipe"],
                    SourceForeignKeys = { "InletID" }
                },
                new He7ConnectionLineType
                {
                    SourceElement = Structure["Inlets"],
                    TargetElement = Structure["Manhole"],
                    SourceForeignKeys = { "ManholeConnection" }
                },
                new He7ConnectionLineType
                {
                    SourceElement = Structure["StormwaterTreatment"],
                    TargetElement = Structure["Pipe"],
                    SourceForeignKeys = { "InletID" }
                },
                new HeStructureConnectionLineType
                {
                    SourceElement = Structure["Bauwerk"],
                    TargetElement = Structure["Bauwerk"]
                }
            });
            // Callers receive the collection directly; nothing here caches it or checks it for
            // duplicate source/target pairs.
            return result;
        }
    }
}
