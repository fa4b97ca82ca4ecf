/*
 * Tracks element changes that can be accepted or declined together, and lists the ids of the
 * changed objects.
 */
using System.Collections.Generic;

namespace FOG.Interfaces {
	public interface IChangableArray {
		bool ContainsChangedElements { get; }

		bool AcceptChanges();


		bool DeclineChanges();

		IList<string> GetChangedObjectIds();
	}
}
