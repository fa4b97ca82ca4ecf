using System.Diagnostics.CodeAnalysis;
using FOG.Common;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project
{
    /// <summary>
    /// Base for tabular data collections; the constructor only fixes which element and fields the
    /// base collection works against.
    /// </summary>
    public abstract class FogTabularDataCollection : FogSpecificObjectCollection
    {
        protected FogTabularDataCollection(IFogProject project)
            : base(project)
        {
            m_fogFClassName = StructureConstants.TabularData.ELEMENT_NAME;
            m_fogIDFieldName = StructureConstants.TabularData.CURVE_ID;
            m_fogGUIDFieldName = StructureConstants.TabularData.GUID;
            // This field name is a literal, unlike the others, which come from the structure
            // constants.
            m_fogReadOnlyFieldName = "ReadOnly";
            m_fogTypeFieldName = StructureConstants.TabularData.TYPE;
            m_fogDescriptionFieldName = StructureConstants.TabularData.DESCRIPTION;

            m_dockableWindowUID = "{43CB4C7A-9701-4ff6-8B53-B7D24CD7D1A4}";
            m_hasZ = true;
        }
    }
}
