/*
 * Keeps the project's tabular-data items of the HystemExtran kind. The base collection calls
 * CreateSpecificObject and GenerateSpecificObjectID when it needs a new item and an ID for it.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.TabularData;
using FOG.Project.SpecificObjects.TabularData;

namespace FOG.Project.HystemExtran7
{
    sealed class FogHystemExtran7TabularDatas : FogTabularDataCollection
    {
        public FogHystemExtran7TabularDatas(IFogProject project)
            : base(project)
        {
            m_type = new FOGHystemExtranTypeTabularData();
        }

        protected override IFOGSpecificObject CreateSpecificObject()
        {
            return new FOGHystemExtranTabularData(m_project);
        }

        protected override string GenerateSpecificObjectID()
        {
            // Delegates to the base GetFreeID, passing the shared TABULAR_DATA_PATTERN resource.
            return base.GetFreeID(FOG.Common.Properties.Resources.TABULAR_DATA_PATTERN);
        }
    }
}
