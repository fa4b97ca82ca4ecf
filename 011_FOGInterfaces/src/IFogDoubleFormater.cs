namespace FOG.Interfaces
{
	/// <summary>
	/// Ensures that a double-precision value is formatted correctly for internal storing.
	/// </summary>
	public interface IFogDoubleFormater
	{
		/// <summary>
		/// Converts a double to a more valid value.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <returns>A valid value.</returns>
		double ConvertToValidValue(double value);
	}
}
