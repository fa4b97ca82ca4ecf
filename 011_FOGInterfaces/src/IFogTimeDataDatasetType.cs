namespace FOG.Interfaces
{
    /// <summary>
    /// Represents the Dataste type containing a <see cref="IFogTimeSeriesTableLayout"/> that
    /// can be shared with other datasets of the same type. This is a replacement for the previously used
    /// <see cref="IFogTabularDataTableLayout"/> that was embedded in the dataset itself.
    /// </summary>
	public interface IFogTimeDataDatasetType
	{
		int NummericCode { get; }
		bool IsEditable { get; set; }
		IFogTimeSeriesTableLayout TableLayout { get; set; }
	}
}
