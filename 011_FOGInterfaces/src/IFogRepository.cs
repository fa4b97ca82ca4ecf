using FOG.Interfaces;
using System;
using System.Linq;

namespace FOG.Interfaces
{
	/// <summary>
	/// Represents a container of projects.
	/// Allows projects to be opened and retrieved.
	/// </summary>
	public interface IFogRepository
	{
		/// <summary>
		/// Indicates whether this instance already contains given project.
		/// </summary>
		bool Contains(IFogProject project);

		/// <summary>
		/// Indicates whether among registered FOG projects there is one based on given mxd file.
		/// </summary>
		/// <param name="mxdFileName">The file name of the mxd document to be checked.</param>
		bool Contains(string mxdFileName);

		/// <summary>
		/// Gets the configuration manager of the given repository.
		/// </summary>
		IFogConfigurationManager ConfigurationManager { get; }

		/// <summary>
		/// Gets the count of the FOG projects registered in this repository.
		/// </summary>
		int ProjectsCount { get; }

		/// <summary>
		/// Gets FOG project active in current ArcMap document.
		/// </summary>
		IFogProject CurrentProject { get; }

		/// <summary>
		/// Opens specified project in ArcMap.
		/// </summary>
		/// <param name="project">The FOG project to be opened.</param>
		/// <seealso cref="IFogApplication"/>
		void OpenProject(IFogProject project);

		/// <summary>
		/// Gets the FOG project at the given index.
		/// </summary>
		/// <param name="index">Index of FOG project in repository.</param>
		IFogProject GetProject(int index);

		/// <summary>
		/// Loads project from ArcMap document.
		/// </summary>
		/// <param name="mxdFileName">ArcMap document file name.</param>
		void LoadProject(string mxdFileName);

		/// <summary>
		/// Deletes the given project from file system.
		/// </summary>
		/// <param name="project">The FOG project to be deleted.</param>
		void DeleteProject(IFogProject project);

		/// <summary>
		/// Deletes the given project from this repository, but its database and files aren't deleted.
		/// </summary>
		/// <param name="project">The FOG project to be removed.</param>
		void RemoveProjectFromProjectList(IFogProject project);
	}
}
