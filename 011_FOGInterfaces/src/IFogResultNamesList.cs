using System;
using System.Collections.Generic;

namespace FOG.Interfaces
{
	/// <summary>
	/// List of names of FOG results simulation results
	/// </summary>
	public interface IFogResultNamesList : IDisposable
	{
		/// <summary>
		/// Gets all result names
		/// </summary>
		IEnumerable<IFogResultName> Items { get; }

		/// <summary>
		/// Updates the dataset with data in the database.
		/// </summary>
		void Update();

		/// <summary>
		/// Updates the list without changing the current result.
		/// </summary>
		void UpdateNotChangingCurrent();

		/// <summary>
		/// Updates current result.
		/// </summary>
		void UpdateCurrentResult();

		/// <summary>
		/// Gets or sets the current result name.
		/// </summary>
		IFogResultName Current { get; set; }

		/// <summary>
		/// Saves all result names to the database.
		/// </summary>
		void Save();

		/// <summary>
		/// Adds result name.
		/// </summary>
		/// <param name="item">Result name to be added.</param>
		void Add(IFogResultName item);

		/// <summary>
		/// Adds the result name and makes it current.
		/// </summary>
		/// <param name="item">Result name to be added.</param>
		void AddNewCurrentItem(IFogResultName item);

		/// <summary>
		/// Deletes specific item form the list.
		/// </summary>
		/// <param name="item">Result name to be deleted.</param>
		void Delete(IFogResultName item);

		/// <summary>
		/// Clears the list.
		/// </summary>
		void Clear();

		/// <summary>
		/// Occurs when current result has been changed.
		/// </summary>
		event EventHandler CurrentResultManagerObjectChanged;

		/// <summary>
		/// Occurs when the name of the result has been changed.
		/// </summary>
		event EventHandler ResultNameChanged;
	}
}
