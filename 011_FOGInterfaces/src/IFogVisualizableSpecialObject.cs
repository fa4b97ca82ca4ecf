/*
 * Wraps a settable visual special object and a settable table layout as its data format, and
 * exposes a sequence of IVisualizablePoints.
 */
using System.Collections.Generic;

namespace FOG.Interfaces
{
	public interface IFogVisualizableSpecialObject
	{
		IFogVisualSpecialObject VisualizableObject { get; set; }

        IEnumerable<IVisualizablePoints> VisualRepresentation { get; }

        IFogSpecialObjectTableLayout DataFormat { get; set; }
	}
}
