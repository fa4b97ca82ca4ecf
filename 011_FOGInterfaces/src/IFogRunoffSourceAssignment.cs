using System.ComponentModel;

namespace FOG.Interfaces
{
	/// <summary>
	/// Assignment of a runoff source to an inlet.
	/// </summary>
	public interface IFogRunoffSourceAssignment : ITracksStatus, IPocoParameterBuffer, INotifyPropertyChanged, INotifyPropertyChanging
	{
		/// <summary>
		/// Identifies the source by element name and ID together, since IDs are unique only within
		/// one element.
		/// </summary>
		string SourceId { get; }
		string SourceElementName { get; }
		string InletId { get; }
		bool IsAssigned { get; set; }
		bool IsLocked { get; set; }
		/// <summary>
		/// Whether the pairing of this source and inlet is acceptable.
		/// </summary>
		bool IsValidAssignment { get; }
	}
}
