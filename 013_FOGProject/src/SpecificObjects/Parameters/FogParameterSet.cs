/*
 * Base class for a parameter set: it holds its name, category, display name and structure, and
 * fixes the order of the initialize and load steps that subclasses fill in. Initialize stores the
 * structure and then calls CreateEssentialComponents and OnInitialized. Load calls LoadData and
 * then UpdateLoadedData before it clears IsUnloaded. Saving, aborting, the ids and the editor
 * control are left to subclasses.
 */
using FOG.Interfaces;
using FOG.Project.SpecificObjects.Parameters.Errors;
using System;
using System.Collections.Generic;

namespace FOG.Project.SpecificObjects.Parameters
{
	public abstract class FogParameterSet : IFogParameterSet
	{
		public string ElementName
		{
			get;
			protected set;
		}

		public string Category
		{
			get;
			protected set;
		}

		public string DisplayName
		{
			get;
			protected set;
		}

		protected IFogStructure Structure
		{
			get;
			private set;
		}

		public void Initialize(IFogStructure structure)
		{
			Structure = structure;
			CreateEssentialComponents();
			OnInitialized();
		}

		protected virtual void CreateEssentialComponents()
		{ }

		protected virtual void OnInitialized()
		{ }

		public void Load()
		{
			LoadData();
			UpdateLoadedData();
			// Reached only if both load steps succeed; if LoadData throws, IsUnloaded keeps its
			// earlier value.
			IsUnloaded = false;
		}

		protected abstract void LoadData();

		protected virtual void UpdateLoadedData()
		{ }

		public virtual IFogParameterSetLoadingError LoadIgnoringErrors()
		{
			this.Load();
			// The base version passes every exception on and reports an empty list of dataset
			// errors.
			return new FogParameterSetLoadingError(this, new IFogRowProvidingDatasetLoadingError[0]);
		}

		public virtual void Unload()
		{
			// Only sets the flag; no data is released here.
			IsUnloaded = true;
		}

		public abstract bool Save();

		public abstract void Abort();

		public abstract FOG.Interfaces.IFogParameterControl CreateControl();

		public abstract IEnumerable<string> Ids { get; }

		public abstract int MaxIdLength { get; }

		public virtual void OnOtherParameterRenamed(string elementName, string oldName, string newName)
		{ }

		public virtual bool IsVisible
		{
			get { return true; }
		}

		public bool IsUnloaded
		{
			get;
			protected set;
		}

		public int ApplyingPriority
		{
			get;
			set;
		}

		public IFogParameterSets Parent
		{
			get;
			set;
		}

		public event EventHandler SynchronizedWithDatabase;

		protected void OnSynchronizedWithDatabase()
		{
			SynchronizedWithDatabase?.Invoke(this, EventArgs.Empty);
		}
	}
}
