/*
 * A distinguishable, renamable, double-formatting object that exposes a sequence of
 * IVisualizablePoints.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
	public interface IFogVisualSpecialObject : IDistinguishable, IFogDoubleFormater, IRenamable
	{
		IEnumerable<IVisualizablePoints> VisualRepresentation { get; }
	}
}
