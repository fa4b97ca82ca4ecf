/*
 * Describes one element's group-editing session. Load takes a selection flag and a query filter to
 * fill Objects, IsSelectionLoaded and IsAllDataLoaded report what has been loaded, and Save
 * persists the edits.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    public interface IFogElementGroupEditing
    {
        string Name { get; }
        IFogElement Element { get; }
        bool IsSelectionLoaded { get; }
        bool IsAllDataLoaded { get; }
        IFogElementGroupEditingPresentation Presentation { get; }
        IEnumerable<IFogGroupEditedObject> Objects { get; }
        
        void Load(bool selection, IQueryFilter filter);

        void Save();
    }
}
