/*
 * Builds connection geometries for HE7: each single source element is handled by
 * He7ConnectionToSourceElementGeometryBuilder, and catchments are added to the area elements the
 * base class defines.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.Construction;

namespace FOG.Project.HystemExtran7.Catchment.Construction
{
    internal class He7ConnectionGeometryBuilder: HeConnectionGeometryBuilder
    {
        public He7ConnectionGeometryBuilder()
        {
            SingleElementBuilder = new He7ConnectionToSourceElementGeometryBuilder();
        }
        protected override void DefineAreaElements()
        {
            base.DefineAreaElements();
            m_areaElements.Add(Structure[StructureConstants.Catchments.ELEMENT_NAME]);
        }
    }
}
