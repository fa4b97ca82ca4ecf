/*
 * Base for an application that reads the version of the loaded ArcGIS Framework assembly when it
 * is constructed and leaves the about display and the update check to subclasses, which also set
 * the description, the application version and the strict validation flag.
 */
using System;
using System.Reflection;
using ESRI.ArcGIS.Framework;
using FOG.Interfaces;

namespace FOG.Project.ApplicationManagement
{
	/// <summary>
	///Абстрактный класс приложения FOG.
	/// </summary>
	
	public abstract class AbstractApplication : IFogApplication
	{
		#region Свойства и поля

		public IFogApplicationDescription Description { get; protected set; }

		public Version ApplicationVersion
		{
			get; 
			protected set; 
		}

		public Version ArcMapVersion { get; private set; }


		public bool IsStrictProjectVersionValidation { get; protected set; }

		#endregion

		#region Конструкторы
		protected AbstractApplication()
		{
			DeriveArcMapVersion();
		}
		#endregion
		#region Методы
		private void DeriveArcMapVersion()
		{
			// The version is parsed from the full name of the assembly that defines IApplication,
			// so it is the version of the Framework assembly actually loaded into the process.
			var q = new AssemblyName(typeof(IApplication).Assembly.FullName);
			ArcMapVersion = q.Version;
		}

		public abstract void ShowAbout(IBelnoTra extension);

		public abstract void CheckForApplicationUpdates();
		#endregion
	}
}
