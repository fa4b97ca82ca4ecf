/*
 * Numbers the kinds of time series with short codes that start at 1, so a stored zero matches no
 * kind.
 */
namespace FOG.Interfaces {
	public enum BaseTimeSeriesType : short {
		Demand = 1,
		Simulation = 2,
		TimeSeries = 3,
		ReservoirHead = 4,
		Levels = 5,
		Flows = 6,
		Velocity = 7,
		Volume = 8,
		Temparature = 9,
		Rainfall = 10,
		Evaporation = 11,
		HydraulicNode = 12,
		HydraulicLink = 13
	}
}
