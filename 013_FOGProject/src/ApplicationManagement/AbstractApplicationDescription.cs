/*
 * Base application description that takes the application name from resources, forms the product
 * name by adding a resource suffix to it, and holds two paths that subclasses set and that are
 * kept out of XML serialization.
 */
using System.Xml.Serialization;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.ApplicationManagement
{
	public abstract class AbstractApplicationDescription : IFogApplicationDescription
	{
		#region Свойства и поля

		#region Реализация интерфейса IFogApplicationDescription

		abstract public string ApplicationDescription { get; }

		/// <summary>
		/// The explicit interface member forwards to the static property, so the same name is
		/// available with or without an instance.
		/// </summary>
		string IFogApplicationDescription.ApplicationName
		{
			get { return ApplicationName; }
		}

		public static string ApplicationName
		{
			get { return FOG_INVARIANT_NAME; }
		}

		public string ProductName
		{
			get { return ApplicationName +" "+ Resources.EXTENSION_NAME_SUFFIX; }
		}
		#endregion

		/// <summary>
		/// XmlIgnore keeps this and RegistryKeyPath out of XmlSerializer output even though they
		/// have setters.
		/// </summary>
		[XmlIgnore]
		public string CommonProgramDataSubpath { get; protected set; }


		[XmlIgnore]
		public string RegistryKeyPath { get; protected set; }

		public const string GALROVEL_APPLICATION_CONTACT_NAME = "Galrovel App";
		public const string EVDANIA_APPLICATION_CONTACT_NAME = "Evdania App";

		public const string ARCGIS_VERSION_10 = "10";
		public const string ARCGIS_VERSION_9_3 = "9.3";

		/// <summary>
		/// Read once when the type is initialized; ApplicationName and ProductName both return this
		/// cached value.
		/// </summary>
		private static readonly string FOG_INVARIANT_NAME = Resources.FOG_INVARIANT_NAME;
		#endregion
		#region Конструкторы

		protected AbstractApplicationDescription()
		{
		}
		#endregion
	}
}
