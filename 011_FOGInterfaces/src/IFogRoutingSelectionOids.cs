using System.Linq;

namespace FOG.Interfaces
{
	/// <summary>
	/// Selection of objects sent from Results Live Data application to output files.
	/// </summary>
	public interface IFogRoutingSelectionOids
	{
		/// <summary>
		/// ID of manhole to be selected first.
		/// </summary>
		int FirstSelectedManholeOid { get; set; }

		/// <summary>
		/// Selected manholes.
		/// </summary>
		int[] SelectedManholeOids { get; set; }

		/// <summary>
		/// Selected sewers.
		/// </summary>
		int[] SelectedPipeOids { get; set; }

		/// <summary>
		/// Clears all fields in this instance.
		/// </summary>
		void Clear();

		/// <summary>
		/// Gets a value indicating whether there are not manholes or sewers selected, and all the additional information like a result of partial simulation.
		/// </summary>
		bool IsEmpty { get; }
	}
}
