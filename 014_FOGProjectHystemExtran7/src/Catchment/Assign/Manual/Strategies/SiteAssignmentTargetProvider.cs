/*
 * Supplies the list of target classes used by the connection-point strategies. It holds only the
 * structure passed to its constructor, and builds the targets from it on demand.
 */
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.Assign.Manual.Targets;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Manual.Strategies
{
    internal sealed class SiteAssignmentTargetProvider
    {
        private readonly IFogStructure m_structure;

        public SiteAssignmentTargetProvider (IFogStructure structure)
        {
            m_structure = structure;
        }

        public IList<IFogAssignTargetClass> Targets
        {
            get
            {
                // Each read of Targets creates new target class instances in a fixed order: the
                // catchment first, then six site classes. The result is an array exposed as IList,
                // so calling Add or Remove on it throws NotSupportedException.
                return new IFogAssignTargetClass[]
                       {
                            new He7CatchmentTargetClass(m_structure),
                            new He7SiteTargetClass(m_structure, He7StructureConstants.Buildings.ELEMENT_NAME),
                            new He7SiteTargetClass(m_structure, He7StructureConstants.Roads.ELEMENT_NAME),
                            new He7SiteTargetClass(m_structure, He7StructureConstants.Greens.ELEMENT_NAME),
                            new He7SiteTargetClass(m_structure, He7StructureConstants.Waters.ELEMENT_NAME),
                            new He7SiteTargetClass(m_structure, He7StructureConstants.VirtualAreas.ELEMENT_NAME),                            
                            new He7SiteTargetClass(m_structure, He7StructureConstants.PointFlowSource.ELEMENT_NAME)
                        };
                        
            }
        }
    }
}
