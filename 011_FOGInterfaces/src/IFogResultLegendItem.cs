namespace FOG.Interfaces
{
	/// <summary>
	/// Represents a legend item for FOG Results
	/// </summary>
	public interface IFogResultLegendItem
	{
		/// <summary>
		/// Gets or sets the label text
		/// </summary>
		string Label { get; set; }

		/// <summary>
		/// Gets ors et the value
		/// </summary>
		object Value { get; set; }

		/// <summary>
		/// Gets or sets the color
		/// </summary>
		int Color { get; set; }

		/// <summary>
		/// Gets or sets the size
		/// </summary>
		int Size { get; set; }

		/// <summary>
		/// Creates a deep copy of this instance
		/// </summary>
		/// <returns></returns>
		IFogResultLegendItem Clone();	
	}
}
