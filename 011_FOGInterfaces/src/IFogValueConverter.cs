namespace FOG.Interfaces
{
	/// <summary>
	/// Summary description for IFOGValueConverter.
	/// </summary>
	public interface IFogValueConverter
	{
		/// <summary>
		/// Converts one value to the type chosen when the factory created the converter.
		/// </summary>
		object Convert(object sourceValue);
	}
}
