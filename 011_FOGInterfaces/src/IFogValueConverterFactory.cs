namespace FOG.Interfaces
{
	/// <summary>
	/// Summary description for IFOGValueConverterFactory.
	/// </summary>
	public interface IFogValueConverterFactory
	{
		/// <summary>
		/// Creates a converter for the type named in typeAsString.
		/// </summary>
		IFogValueConverter CreateConverter(string typeAsString);
	}
}
