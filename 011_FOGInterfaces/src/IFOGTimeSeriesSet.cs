using System.Collections.Generic;

namespace FOG.Interfaces
{
/// <summary>
/// Time series collection with simulation settings.
/// </summary>
public interface IFOGTimeSeriesSet
	:FOG.Interfaces.IFOGSpecificObjectTypedCollection<IFogTimeSeries>
{
	/// <summary>
	/// Find first OID for thematic object with specified type
	/// </summary>
	/// <param name="type">specified type</param>
	/// <returns>value of OID or -1</returns>
	int FindFirstOIDByType( short type );

	#region Simulation parameters

	/// <summary>
	/// Time step and duration of the simulation.
	/// </summary>
	double TimeStepSimulation { get; set; }
	double TimeDurationSimulation { get; set; }

	#endregion

	IFogTimeSeries[] GetSpecialTimeSeries(IList<IFogTimeSeries> seriesList);
	
	/// <summary>
	/// Makes a new series from an origin series and a calibrating series, using the mode.
	/// </summary>
	IFogTimeSeries Generate(IFogTimeSeries originSeries,
		IFogTimeSeries calibratingSeries,
		fogTimeSeriesGeneratingMode mode);

	void StoreTimeSerie(IFogTimeSeries timeSerie);

	/// <summary>
	/// Empty set of 2D tables.
	/// </summary>
	IFOGSetOfTabData2D GetEmptySetOfTabData2D();
}	
}
