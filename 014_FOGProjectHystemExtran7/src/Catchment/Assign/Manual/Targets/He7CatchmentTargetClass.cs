/*
 * Target class for assigning to catchments. The constructor binds it to the catchment element and
 * its id field, and the two factory overrides pass that element and field to the project's
 * catchment collector and error checker. The structure is kept only so it can be given to the
 * error checker's connection-type finder.
 */
using FOG.Interfaces;
using FOG.Project.Catchment.Assignment.Manual;
using FOG.Project.HystemExtran7.Catchment.Assign.Manual.Collectors;
using FOG.Project.HystemExtran7.Catchment.Assign.Manual.Errors;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Manual.Targets
{
    internal sealed class He7CatchmentTargetClass : He7RunoffSourceTargetClass
    {
        public He7CatchmentTargetClass(IFogStructure structure)
        {
            Structure = structure;
            Element = structure[StructureConstants.Catchments.ELEMENT_NAME];
            IdField = Element.Fields.IDField;
        }

        private IFogStructure Structure { get; set; }

        /// <summary>
        /// Sealed here, so a subclass cannot replace the catchment collector.
        /// </summary>
        protected sealed override FogAssignEntityCollector CreateAssignableItemsCollector()
        {
            return CreateCatchmentCollector();
        }

        private He7CatchmentCollector CreateCatchmentCollector()
        {
            return new He7CatchmentCollector()
            {
                TargetElement = Element,
                IdField = IdField
            };
        }

        protected override FogAssignErrorChecker CreateErrorChecker()
        {
            return new He7CatchmentAssignErrorChecker()
            {
                AssignTarget = this,
                IdField = IdField,
                ConnectionTypeFinder = new He7RunoffSourceConnectionTypeBatchFinder()
                {
                    Structure = Structure
                }
            };
        }
    }
}
