/*
 * Declares a collection of longitudinal sections addressed by string ID. It creates sections,
 * optionally from given content, saves (with a success flag) and loads them, and exposes the
 * editor's dockable window.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
    public interface IFogLongitudinalSectionCollection : ICollection<IFogLongitudinalSection>
    {
        IFogLongitudinalSection Add();
        IFogLongitudinalSection Add(IFOGLongitudinalSectionContent sectionContent);

        IFogLongitudinalSection this[string id] {get;set;}

        bool Save();
        void Load();

        ESRI.ArcGIS.Framework.IDockableWindow EditorDockableWindow { get; }

    }
}
