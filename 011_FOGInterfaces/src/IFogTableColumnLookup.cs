using System.Collections.Generic;

namespace FOG.Interfaces
{
	/// <summary>
	/// Summary description for IFogTableColumnLookup.
	/// </summary>
	public interface IFogTableColumnLookup
	{
        /// <summary>
        /// Builds the list of values offered for a lookup column.
        /// </summary>
        IEnumerable<string> CreateLookupList();
	}
}
