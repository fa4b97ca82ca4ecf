using System.Xml.Serialization;

namespace FOG.Project.ExportImport.Results
{
	/// <summary>
	/// Serializable Header Entry
	/// </summary>
	[XmlRoot("RESULT_ENTRY", IsNullable = false)]
	[System.Serializable]
	public abstract class FOGBaseResultFileEntry
	{
		public FOGBaseResultFileEntry()
		{
			MainSetIndex = -1;
			Position = 0;
			ParentId = string.Empty;
		}

		/// <summary>
		/// Gets or sets the ParentId
		/// </summary>
		[XmlElement("PARENT_ID", typeof(string))]
		public string ParentId { get; set; }

		/// <summary>
		/// Gets or sets the MainSetIndex
		/// </summary>
		[XmlIgnore]
		public int MainSetIndex { get; set; }
		/// <summary>
		/// Gets or sets the Position
		/// </summary>
		[XmlElement("POSITION", typeof(float))]
		public float Position { get; set; }

		/// <summary>
		/// Equality and hashing use ParentId and Position only, so separately created instances
		/// with the same pair share one cache slot.
		/// </summary>
		public override int GetHashCode()
		{
			return ParentId.GetHashCode() | Position.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (obj is FOGBaseResultFileEntry)
			{
				FOGBaseResultFileEntry entry = (FOGBaseResultFileEntry)obj;
				return entry.ParentId == ParentId && entry.Position == Position;
			}
			else
			{
				return false;
			}
		}
	}

}
