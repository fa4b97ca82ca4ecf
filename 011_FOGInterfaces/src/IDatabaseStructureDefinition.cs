/*
 * A database layout given as its element definitions plus the domain definitions.
 */
using System.Collections.Generic;

namespace FOG.Interfaces {
	public interface IDatabaseStructureDefinition {
		IEnumerable<IDatabaseStructureElementDefinition> Elements { get; }
		IEnumerable<IFogDbSetDomainDefinition> Domains { get; }
	}
}
