using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace FOG.Project.ProjectManagement
{
	/// <summary>
	/// Загрузчик плагинов заданного типа из папки
	/// </summary>
	/// <typeparam name="T">
	/// Интерфейс плагина
	/// </typeparam>
	public class FogAbstractPluginLoaderFromDirectory<T>
	{
		/// <summary>
		/// Путь к папке, из которой грузятся плагины
		/// </summary>
		public string DirectoryPath { get; set; }

		/// <summary>
		/// Маска имени сборки
		/// </summary>
		public string AssemblyFileNameFilter { get; set; }

		/// <summary>
		/// Загрузить плагины
		/// </summary>
		/// <returns>
		/// Все загружаемые плагины
		/// </returns>
		public IEnumerable<T> Load()
		{
			CompositionContainer container = GetContainer();
			// Each call builds a new container, so plugins are new instances every time. With no
			// exports, the result is empty.
			IEnumerable<T> result = container.GetExportedValues<T>();
			return result;
		}
		
		/// <summary>
		/// Загрузить плагины по контрактному имени
		/// </summary>
		/// <returns>
		/// Все загружаемые плагины
		/// </returns>
		public IEnumerable<T> LoadByContract(string contractName)
		{
			CompositionContainer container = GetContainer();
			IEnumerable<T> result = container.GetExportedValues<T>(contractName);
			return result;
		}

		private CompositionContainer GetContainer()
		{
			// Enumerating Parts forces the assemblies to load here, so each type load failure is
			// traced. The container is still built from the same catalog.
			DirectoryCatalog catalog = new DirectoryCatalog(DirectoryPath, AssemblyFileNameFilter);

			try
			{
				catalog.Parts.ToArray();
			}
			catch (ReflectionTypeLoadException rtle)
			{
				foreach (var loaderException in rtle.LoaderExceptions)
				{
					Trace.WriteLine("Available applications loading: " + loaderException);
				}

			}
			CompositionContainer container = new CompositionContainer(catalog);
			return container;
		}
	}
}
