namespace FOG.Interfaces
{
/// <summary>
/// Time series table; time is kept in seconds, beside the data columns.
/// </summary>
public interface IFOGTable4TimeSeries
{
	int DataColumnCount { get; set; }
	int Add( double timeInSeconds, double[] values );
	int Add( double timeInSeconds, double value );

	int RowCount { get; }
	
	/// <summary>
	/// Loops all time series array to get current data from source object
	/// </summary>
	double[] GetData( int rowIndex );
	/// <summary>
	/// Text time plus data for a row.
	/// </summary>
	object[] GetTimeAsStringAndData( int rowIndex );
	double[] GetTimeInSecondsAndData(int rowIndex);
	double GetData( int rowIndex, int columnIndex );
	string GetTime( int rowIndex );
	double GetTimeInSeconds(int rowIndex);
	void SetData   ( int rowIndex, double[] data );
	void SetData   ( int rowIndex, int dataColumnIndex, double value );
	void SetTime   ( int rowIndex, double timeInSeconds );
	bool MoveUp    ( int rowIndex );
	bool MoveDown  ( int rowIndex );
	bool Delete    ( int rowIndex );

	/// <summary>
	/// Returns wether data in the time series are updated or not (must be saved).
	/// </summary>
	bool IsUpdated
	{
		get;set;
	}

	bool IsEmpty { get; }
	void Clear();
    
	/// <summary>
	/// Converts time for display.
	/// </summary>
	IFogTimeInfoConverter Converter{get;}

	/// <summary>
	/// Time range of the rows, in seconds.
	/// </summary>
	double MaxTime { get;}
	double MinTime { get; }		  
}
}
