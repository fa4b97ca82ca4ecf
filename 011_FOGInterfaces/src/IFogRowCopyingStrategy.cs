using System.Linq;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
	/// <summary>
	/// Represents copying strategy from origin DGMManager data row to destination DGMManager data row.
	/// A strategy has three modi distinguished by selection of common and exclisive, origin or destination only,
	/// DGMManager fields into the origin-to-destination copying. Those modi are copying all, copying from origin only
	/// and copying exclisively common fields.
	/// </summary>
	public interface IFogRowCopyingStrategy
	{
		/// <summary>
		/// Copies values from origin to destination.
		/// </summary>
		/// <param name="sourceRow">Origin data row.</param>
		/// <param name="targetRowBuffer">Destination data row buffer.</param>
		void CopyValues(IRow sourceRow, IRowBuffer targetRowBuffer);

		/// <summary>
		/// Copies values from origin to destination.
		/// </summary>
		/// <param name="sourceRow">Origin data row.</param>
		/// <param name="targetRow">Destination data row.</param>
		void CopyValues(IRow sourceRow, IFogPartialRowBuffer targetRow);		
	}
}
