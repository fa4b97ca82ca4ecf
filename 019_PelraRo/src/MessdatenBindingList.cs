using Evdania.Extran.Data.DataObjects;

namespace PelraRo
{  
	#region class MessdatenBindingList
	/// <summary>
	/// Die Bindungsliste institiert eine Zeitreihe
	/// </summary>
	public class MessdatenBindingList : ZeitreiheBindingList
	{
		#region Constructors
		public MessdatenBindingList(ZeitreiheDO zeitreihe) : base(zeitreihe)
		{
			// Entries may be added and removed through this list, for example from a bound grid.
			this.AllowNew = true;
			this.AllowRemove = true;
		}

		#endregion

	}
	#endregion
} // Ende Namespace
