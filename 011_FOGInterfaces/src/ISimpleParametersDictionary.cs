using System.Collections.Generic;

namespace FOG.Interfaces
{
	/// <summary>
	/// Named values handed along with an operation (for example "UseSelection" or the parent area
	/// description); it can be copied as a whole.
	/// </summary>
	public interface ISimpleParametersDictionary : IDictionary<string, object>, IFogClone
	{
	}
}
