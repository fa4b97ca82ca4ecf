using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Interfaces
{
    /// <summary>
    /// Creates and owns all object groups of a project; Dispose releases them.
    /// </summary>
    public interface IFogObjectGroupFactory : IDisposable
    {
        /// <summary>
        /// Project whose groups this factory creates.
        /// </summary>
        IFogProject Project { get; }

        /// <summary>
        /// All groups of the project, looked up by name through GetGroup.
        /// </summary>
        IList<IFogObjectGroup> Groups { get; }

        IFogObjectGroup GetGroup(string sGroupName);

        /// <summary>
        /// Walks Parent links up to the topmost object.
        /// </summary>
        IFogObject GetTopObject(IFogObject obj);
        
        /// <summary>
        /// Opens editing for all objects; when showSelectedOnly is true, only the selected ones.
        /// </summary>
        void EditAllObjects(bool showSelectedOnly);

        IFogGroupObjectControl GetGroupControl(string groupName);

        /// <summary>
        /// Opens the group editing form for the selected objects.
        /// </summary>
        void ShowObjectsBySelection();

        /// <summary>
        /// Updater that writes dataset rows for the groups of this factory.
        /// </summary>
        IFogDatasetRowsUpdater DatasetRowsUpdater { get; }

        /// <summary>
        /// Adds or removes map graphics for the object.
        /// </summary>
        void AddGraphicsToMap(IFogObject objectToRepresentWithGraphics);

        void RemoveGraphicsFromMap(IFogObject objectHavingGraphicRepresentation);

        /// <summary>
        /// Disposes all objects of every group.
        /// </summary>
        void DisposeAllFogObjects();


        // This object provides mehtods manipulating with current routing selection.
        // In case of editing started with FOG API, the editing EVENTS results in updating routing selection.
        // But in case of editing from GUI, the application doesn't fire this event,
        // so the Routing Controls refuse to work.
        IFogRoutingSelectionOids RoutingSelection { get; }

        // This object allows to subscribe for editing events for features from FOG-db without getting one event per object.
        // The user of ths interface should manualy inform this object about the start and stop of editing.
        IFogDatasetChangeEventsPump DatasetEvents { get;}
    }


}
