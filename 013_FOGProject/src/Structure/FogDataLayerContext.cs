using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Structure.Core;
using FOG.Project.Structure.Descriptions;

namespace FOG.Project.Structure
{
	/// <summary>
	///     Implementation of <see cref="IFogDbContext"/> which takes db context layout definition directly from structure
	///     descriptions.
	///     This class provides elements of database context as dictionaries and implements common logic.
	///     More specific operations should be done my the derivatives.
	/// </summary>
	/// <typeparam name="TElement">
	///     Type of elements which will be present in the context.
	/// </typeparam>
	public abstract class FogDataLayerContext<TElement> : IFogDbContext<TElement> where TElement : class, IFogDataLayerSet
	{
		#region Structure

		/// <summary>
		///     Initializes context with prepared layouts.
		///     Can be used to restore context from deserialized file.
		/// </summary>
		public abstract void Init();

		#endregion Structure

		#region Workspace

		/// <summary>
		///     Workspace of the database.
		/// </summary>
		public IWorkspace Workspace { get; protected set; }

		/// <summary>
		///     Opens a database workspace.
		/// </summary>
		public abstract void OpenDatabaseWorkspace();

		#endregion

		#region Elements

		/// <summary>
		///     Elements of the context.
		/// </summary>
		public IEnumerable<TElement> Elements => m_elements != null? m_elements.Values : Enumerable.Empty<TElement>();

		/// <summary>
		/// Explicit interface members forward to the typed members, so both views share one lookup
		/// and the same null rules.
		/// </summary>
		IEnumerable<IFogDataLayerSet> IFogDbContext.Elements => Elements;

		/// <summary>
		///     Allows to get element by internal name.
		/// </summary>
		/// <param name="fogName">Internal name of the element.</param>
		public TElement this[string fogName]
		{
			get
			{
				// A null name is rejected here even after Destroy, before the map is checked.
				if (fogName == null)
				{
					throw new ArgumentNullException(nameof(fogName));
				}
				// After Destroy the map is null, so lookups by internal name return null instead
				// of throwing.
				if (m_elements == null)
				{
					return null;
				}
				// Matching ignores case (invariant culture), so "Roads" and "ROADS" find the same
				// element; an unknown name yields null.
				m_elements.TryGetValue(fogName, out TElement element);
				return element;
			}
		}

		IFogDataLayerSet IFogDbContext.this[string fogName] => this[fogName];

		/// <summary>
		///     Allows to get element by database name.
		/// </summary>
		/// <param name="databaseName">Database name of the element.</param>
		public TElement GetElementByDatabaseName(string databaseName)
		{
			// Unlike the indexer, this has no guard: it must not be called after Destroy, and a
			// null name throws from the dictionary.
			m_elementByDbName.TryGetValue(databaseName, out var element);
			return element;
		}

		IFogDataLayerSet IFogDbContext.GetElementByDatabaseName(string databaseName)
		{
			return GetElementByDatabaseName(databaseName);
		}

		#endregion

		#region Abstracts

		/// <summary>
		///     Creates element by description.
		/// </summary>
		/// <param name="elementDefinitionProvider">
		///     Element definition provider.
		/// </param>
		/// <returns>
		///     New entity.
		/// </returns>
		protected abstract TElement CreateElementByDescription(IFogDbSetDefinitionProvider elementDefinitionProvider);

		#endregion Abstracts

		#region Helpers

		protected virtual IWorkspace OpenWorkspaceFromDatabase(string path)
		{
			return GdbUtils.OpenWorkspaceFromFile(path, WorkspaceType.GDB);
		}

		protected void AddElementsFromSchema(IDatabaseStructureDefinition structureDescription)
		{
			foreach (var elementDescription in structureDescription.Elements)
			{
				AddElement(elementDescription, structureDescription);
			}
		}

		/// <summary>
		/// Existing entries are not removed first; reloaded definitions replace entries with the
		/// same names and leave all others in place.
		/// </summary>
		protected void ReloadElementsFromSchema(IEnumerable<IDatabaseStructureElementDefinition> elementDefinitions, IDatabaseStructureDefinition structureDescription)
		{
			foreach (var elementDefinition in elementDefinitions)
			{
				AddElement(elementDefinition, structureDescription);
			}
		}

		private void AddElement(IDatabaseStructureElementDefinition elementDescription,
			IDatabaseStructureDefinition structureDescription)
		{
			// All elements share one lazily created parser, so it is built once per context.
			var element = CreateElementByDescription(new FogElementDefinitionProvider(elementDescription, LayerDefinitionParser, structureDescription));
			// Both maps ignore case, and a repeated name overwrites the earlier element, so the
			// last definition wins. If two definitions share a database name but differ in
			// internal name, both stay by internal name, but only the later one is found by
			// database name.
			m_elementByDbName[elementDescription.DatabaseName] = element;
			m_elements[elementDescription.InternalName] = element;
		}

		#endregion Helpers

		#region Serialize
		
		private IFogDataLayerDefinitionParser LayerDefinitionParser
		{
			get
			{
				// Created on first use so derived classes can override CreateDefinitionParser
				// without it running during base construction.
				if(m_definitionParser == null) 
				{ 
					m_definitionParser = CreateDefinitionParser(); 
				}
				return m_definitionParser;
			}
		}

		protected virtual IFogDataLayerDefinitionParser CreateDefinitionParser()
		{
			return new FogDataLayerDefinitionParser();
		}

		protected void SerializeToFile(string fileName)
		{
			var converter = new StructureToStructureDescriptionConverter();
			// The saved description is built from the current elements, so it reflects any
			// reloads.
			var structureDescription = converter.ToDescription(this);
			IObjectSerializer<StructureDescription> serializer = new Descriptions.StructureUsualXmlSerializer();
			serializer.Serialize(structureDescription, fileName);
		}
		
		#endregion

		#region Disposable

		/// <summary>
		///     Destroys the context.
		/// </summary>
		public virtual void Destroy()
		{
			// Every element must be a FogElement or the cast throws. Elements are destroyed before
			// the workspace is released because they may still hold objects from it. A second call
			// throws because the maps are null by then.
			foreach (var element in m_elements.Values)
			{
				((FogElement)(IFogElement) element).Destroy();
			}
			m_elements.Clear();
			m_elements = null;
			m_elementByDbName.Clear();
			m_elementByDbName = null;
			// The workspace is a COM object, so it is released explicitly rather than left to
			// garbage collection.
			CommonUtils.ReleaseComObject(Workspace);
			Workspace = null;
		}

		#endregion Disposable

		#region Fields

		/// <summary>
		///     Parser of data layer definitions.
		/// </summary>
		private IFogDataLayerDefinitionParser m_definitionParser;

		/// <summary>
		///     Elements of the database context.
		/// </summary>
		protected Dictionary<string, TElement> m_elements = new Dictionary<string, TElement>(StringComparer.InvariantCultureIgnoreCase);

		/// <summary>
		///     Elements of the database context mapped with database names. 
		/// </summary>
		protected Dictionary<string, TElement> m_elementByDbName = new Dictionary<string, TElement>(StringComparer.InvariantCultureIgnoreCase);

		#endregion Fields
	}
}
