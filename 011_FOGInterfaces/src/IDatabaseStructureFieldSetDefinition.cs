/*
 * A set of field definitions with the id field's internal name, given both as one name and as a
 * list.
 */
using System.Collections.Generic;

namespace FOG.Interfaces {
	public interface IDatabaseStructureFieldSetDefinition {
		string IdFieldInternalName { get; }


		List<string> IdFieldInternalNames { get; }
		IEnumerable<IDatabaseStructureFieldDefinition> Fields { get; }
	}
}
