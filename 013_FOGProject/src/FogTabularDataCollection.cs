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
            // The base collection keeps no read-only field name, so the tabular data's
            // "ReadOnly" field is not named here.
            m_fogTypeFieldName = StructureConstants.TabularData.TYPE;
            m_fogDescriptionFieldName = StructureConstants.TabularData.DESCRIPTION;

            m_hasZ = true;
        }

        /// <summary>
        /// The tabular data editor window has a fixed UID.
        /// </summary>
        protected override string CreateEditorDocableWindowGuid()
        {
            return "{43CB4C7A-9701-4ff6-8B53-B7D24CD7D1A4}";
        }
    }
}
