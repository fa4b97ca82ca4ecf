namespace PelraRo
{
	/// <summary>
	/// Step sizes of the range selector, in the order of its track bar positions 0 to 4.
	/// </summary>
	public enum NZeitraum
	{
		Stund = 0,
		Tag = 1,
		Woche = 2,
		Monat = 3,
		Jahr = 4
	}
}
