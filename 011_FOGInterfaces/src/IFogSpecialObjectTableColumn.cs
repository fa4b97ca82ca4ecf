using System;

namespace FOG.Interfaces
{
	/// <summary>
	/// Column of a special object table.
	/// </summary>
	public interface IFogSpecialObjectTableColumn
	{
		string Name { get; }
		string Caption { get; }
		string Units { get; }
		bool IsReadOnly { get; }
		Type ValueType { get; }
		/// <summary>
		/// Converts cell text to ValueType and returns false instead of throwing when the text does
		/// not parse.
		/// </summary>
		bool TryParse(string cellValue, out object parsedValue);
		string Format { get; }
	}
}
