using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Editor;
using FOG.Common;
using FOG.Interfaces;
using FOG.Common.ArcGisSystem.Events;

namespace FOG.Project.ProjectCore
{
    /// <summary>
    /// ¬отор€ ка "черных €щиков" - событий контекста.
    /// </summary>
    public class FogOwnContextEventFactory: IFogContextEventFactory
    {
        #region ‘абрика "черных €щиков"
        /// <summary>
        /// —обытийна€ фабрика слоев объектов. 
        /// </summary>
        /// <param name="objectClass"> лассс объектов (слои геообъектов) </param>
        /// <returns> —обытийна€ фабрика слоев объектов </returns>
        public IFogObjectClassEvents CreateObjectClassEventsEmitter(IObjectClass objectClass)
        {
            // Each call builds a new emitter for the given object class; the factory keeps no
            // instances, so callers own the lifetime of what they receive.
            return new FogObjectClassEvents(objectClass);
        }

        /// <summary>
        /// —обытийна€ фабрика ”правлени€ редактированием.
        /// </summary>
        /// <param name="editor"> –едактор </param>
        /// <param name="extension"> ”правлени€ редактированием </param>
        /// <returns> —обытийна€ фабрика редактора </returns>
        public IFogEditorEvents CreateEditorEventsEmitter(IEditor editor, IBelnoTra extension)
        {
            // The emitter is bound to both the editor and the extension passed in; a new instance
            // is built on every call.
            return new FogEditorEvents(editor, extension);
        }

        /// <summary>
        /// —обытийна€ фабрика контекста дл€ определенного локального документа.
        /// </summary>
        /// <param name="document"></param>
        /// <returns> —обытийна€ фабрика контекста документа </returns>
        public IFogDocumentEvents CreateDocumentEventsEmitter(IDocument document)
        {
            // Document events and active-view events are built from the same document by two
            // separate methods, each returning a fresh emitter.
            return new FogContextDocumentEvents(document);
        }

        /// <summary>
        /// —обытийна€ фабрика рабочего пространства.
        /// </summary>
        /// <param name="document"></param>
        /// <returns> —обытийна€ фабрика рабочей области </returns>
        public IFogActiveViewEvents CreateActiveViewEventsEmitter(IDocument document)
        {
            return new FogContextActiveViewEvents(document);
        }
        #endregion
    }
}
