using System.Collections.Generic;
using System.Linq;

namespace FOG.Interfaces
{
	/// <summary>
	///  Allows to show window for managing individual results reports list.
	/// </summary>
	public interface IFogResultReportsManager
	{
		/// <summary>
		/// Allows to open the window with result reports list
		/// </summary>
		/// <returns>Allows to collect selected reports from the result reports list</returns>
		IList<IFogResultReport> SelectReportsToMake();
	}
}
