using System.Runtime.InteropServices;
using System.Xml.Serialization;

using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project
{
	/// <summary>
	/// The serializer fills the settings only through Tasks_2. Tasks is excluded from XML and
	/// throws if the TASKS element was missing.
	/// </summary>
	[System.Serializable]
	[ComVisible(false)]
	[XmlRoot("USER_SETTINGS", IsNullable = false)] // Overrides the default XmlRootAttribute for serialization.
	public sealed class FOGUserSettings : IFogUserSettings
	{
		/// <summary>
		/// Container class for various setup parameters
		/// </summary>
		[XmlIgnore]
		public IFOGTasks Tasks
		{
			get
			{
				var result = m_tasks;
				if(result == null)
					throw new System.Exception("One of the user settings files does not contain a valid TASKS tag");
				return result;
			}
		}
		/// <summary>
		/// This is the public property that the XML serializer reads and writes. Code should use
		/// Tasks instead.
		/// </summary>
		[XmlElement("TASKS", typeof(FOGTasks))]
		public FOGTasks Tasks_2
		{
			get { return m_tasks; }
			set { m_tasks = value; }
		}

		/// <summary>
		/// The tasks
		/// </summary>
		private FOGTasks m_tasks;
	}
}
