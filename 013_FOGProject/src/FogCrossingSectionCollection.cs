/*
 * Configures an abstract object collection for cross sections: the constructor sets the feature
 * class and field names in fields the base class holds, and the editor window GUID is looked up
 * through the application's dockable-window registry.
 */
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using FOG.Interfaces.Settings;
using Fog.Application;
using System;

namespace FOG.Project
{
    /// <summary>
    /// Collection of CrossSections
    /// </summary>
    public abstract class FogCrossingSectionCollection : FogSpecificObjectCollection
    {
        /// <summary>
        /// Creates new collection
        /// </summary>
        /// <param name="project">The current project</param>
        protected FogCrossingSectionCollection(IFogProject project)
            : base(project)
        {
            // The class and field names are set in the constructor so they are in place before any
            // collection code reads them.
            m_fogFClassName = "CrossSection";
            m_fogIDFieldName = "CrossSectionID";
            m_fogGUIDFieldName = "GUID";
            m_fogTypeFieldName = "Type";
            m_fogDescriptionFieldName = "Description";
            m_hasZ = false;
        }

        protected override string CreateEditorDocableWindowGuid()
        {
            // The cast throws if the extension environment does not implement IDockableWindows;
            // the "B" format wraps the GUID in braces.
            return ((IDockableWindows)new FogApplicationFactory().CreateApplication().ExtensionEnvironment).GetImplementatingType<ICrossSectionEditorFormSetting>().GUID.ToString("B");
        }
    }
}
