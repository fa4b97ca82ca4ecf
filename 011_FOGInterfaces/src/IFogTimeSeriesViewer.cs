namespace FOG.Interfaces
{
	/// <summary>
	/// Summary description for IFogTimeSeriesViewer.
	/// </summary>
	public interface IFogTimeSeriesViewer
	{
		/// <summary>
		/// Add the records of the set to the current listed result
		/// </summary>
		void LoadData(IFOGTimeSeriesSet tsSet);

		/// <summary>
		/// Holds the records added by LoadData, which appends rather than replaces.
		/// </summary>
		IFOGTimeSeriesSet CurrentData { get; }

		ITimeSerieViewerControl Viewer { get; set; }
	}
}
