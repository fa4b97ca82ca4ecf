/*
 * Reads an application configuration from an XML file whose root is APP_CONFIG with XmlSerializer.
 * The id and caption attributes and the TASKS element map onto this class, and the tasks are held
 * in a concrete property that is exposed through an interface.
 */
#region Using Directives

using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;

using FOG.Common;
using FOG.Interfaces;

#endregion

namespace FOG.Project
{
	[Serializable]
	[ComVisible(false)]
	[XmlRoot("APP_CONFIG", IsNullable = false)]
	public sealed class FOGConfiguration : FOGBaseProjectConfiguration, IFOGConfiguration
	{
		[XmlAttribute("id")]
		public string ID { get; set; }

		[XmlAttribute("caption")]
		public string Caption { get; set; }

		/// <summary>
		/// XmlSerializer cannot serialize interface-typed members, so this view is ignored and
		/// reads through to Tasks_2.
		/// </summary>
		[XmlIgnore]
		public IFOGTasks Tasks => Tasks_2;

		[XmlElement("TASKS", typeof(FOGTasks))]
		public FOGTasks Tasks_2 { get; set; }

		/// <summary>
		/// Any failure, such as a missing file or malformed XML, is caught and null is returned, so
		/// callers must check the result.
		/// </summary>
		internal static IFOGConfiguration CreateApplicationConfig(string filename)
		{
			IFOGConfiguration newConfig = null;
			try
			{
				using (TextReader reader = new StreamReader(filename))
				{
					var serializer = new XmlSerializer(typeof(FOGConfiguration));
					newConfig = serializer.Deserialize(reader) as IFOGConfiguration;
					reader.Close();
				}
			}
			catch (Exception exc)
			{
				var e = new FOGException($"Can't create configuration config:{exc}", null, true);
			}

			return newConfig;
		}
		#region Overrides of Object
		public override string ToString()
		{
			return Caption;
		}
		#endregion
	}
}
