/*
 * Wraps one element for group editing, pairing a content store with a presentation that the
 * constructor initializes from the element. Load builds a loader with the element and factory and
 * passes the selection flag and the content to it. Save hands the same content to a saver.
 * EditedObjectFactory must be set before Load; otherwise Load throws InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Project.Objects.GroupEditing;

namespace FOG.Project.Objects
{
	public sealed class FogElementGroupEditing : IFogElementGroupEditing
	{
		public FogElementGroupEditing(IFogElement element)
		{
			Content = new FogElementGroupEditingContent();
			Presentation = new FogElementGroupEditingPresentation();
			Name = element.FOGName;
			Element = element;

			Presentation.Initialize(element);
		}

		public IFogGroupEditedObjectFactory EditedObjectFactory { get; set; }

		public string Name { get; private set; }
		public IFogElement Element { get; private set; }
		public bool IsSelectionLoaded { get { return Content.IsSelectionLoaded; } }
		public bool IsAllDataLoaded { get { return Content.IsAllDataLoaded; } }
		public IFogElementGroupEditingPresentation Presentation { get; private set; }

		/// <summary>
		/// Private. Objects and the two load flags are read through it.
		/// </summary>
		private FogElementGroupEditingContent Content { get; set; }

		public IEnumerable<IFogGroupEditedObject> Objects
		{
			get
			{
				return Content.Objects;
			}
		}

		public void Load(bool selection)
		{
			if (Element == null)
				throw new InvalidOperationException("Element is null");
			if (EditedObjectFactory == null)
				throw new InvalidOperationException("EditedObjectFactory is null");

			var loader = new FogElementGroupEditingLoader()
			{
				Element = Element,
				EditedObjectFactory = EditedObjectFactory
			};
			loader.Load(selection, Content);
		}

		/// <summary>
		/// Save makes no null checks and builds a new saver on each call, as Load builds a new
		/// loader.
		/// </summary>
		public void Save()
		{
			var saver = new FogElementGroupEditingSaver() { Element = Element };
			saver.Save(Content);
		}
	}
}
