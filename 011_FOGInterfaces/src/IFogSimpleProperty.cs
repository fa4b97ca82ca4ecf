namespace FOG.Interfaces
{
	/// <summary>
	/// Named property with a text value.
	/// </summary>
	public interface IFogSimpleProperty
	{
		string Name { get; set; }
		string Value { get; set; }
		/// <summary>
		/// Same value as Value, read or written as a boolean or an integer.
		/// </summary>
		bool ValueBool { get; set; }
		int ValueInt { get; set; }
	}
}
