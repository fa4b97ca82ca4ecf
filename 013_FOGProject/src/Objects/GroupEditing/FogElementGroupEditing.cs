/*
 * Groups one element's editing state: the constructor creates an empty content store and a
 * presentation from the element's structure factory, then initializes that presentation with the
 * element. Load passes the element, the assigned edited-object factory and the shared content to a
 * new loader. Save passes the same content to a new saver. EditedObjectFactory has to be set
 * before Load, because Load throws without it.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Objects.GroupEditing
{
    public sealed class FogElementGroupEditing : IFogElementGroupEditing
    {
        public FogElementGroupEditing(IFogElement element)
        {
            Content = new FogElementGroupEditingContent();
            Presentation = element.Structure.ElementGroupEditingPresentationFactory.GetElementGroupEditingPresentation();
            Name = element.InternalName;
            Element = element;
            // Initialize runs last, so the presentation sees a fully assigned element when it
            // builds its columns.
            Presentation.Initialize(element);
        }

        public IFogGroupEditedObjectFactory EditedObjectFactory { get; set; }

        public string Name { get; private set; }
        public IFogElement Element { get; private set; }

        public bool IsSelectionLoaded
        {
            get { return Content.IsSelectionLoaded; }
        }

        public bool IsAllDataLoaded
        {
            get { return Content.IsAllDataLoaded; }
        }

        public IFogElementGroupEditingPresentation Presentation { get; private set; }

        private FogElementGroupEditingContent Content { get; set; }

        #region IFogElementGroupEditing Members

        public IEnumerable<IFogGroupEditedObject> Objects
        {
            get { return Content.Objects; }
        }

        public void Load(bool selection, IQueryFilter filter)
        {
            if (Element == null)
                throw new InvalidOperationException("Element is null");
            if (EditedObjectFactory == null)
                throw new InvalidOperationException("EditedObjectFactory is null");
            // A new loader is made per call, but Content persists, so repeated loads add to what
            // is already held instead of replacing it.
            var loader = new FogElementGroupEditingLoader {Element = Element, EditedObjectFactory = EditedObjectFactory};
            loader.Load(selection, filter, Content);
        }

        public void Save()
        {
            // Save needs no factory; the saver only writes back objects already held in Content.
            var saver = new FogElementGroupEditingSaver { Element = Element };
            saver.Save(Content);
        }
        #endregion
    }
}
