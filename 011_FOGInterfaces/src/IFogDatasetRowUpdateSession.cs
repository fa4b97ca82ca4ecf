/*
 * Disposable session that receives rows through OnChangingRow.
 */
using System;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
	public interface IFogDatasetRowUpdateSession : IDisposable
	{
		void OnChangingRow(IRow row);
	}
}
