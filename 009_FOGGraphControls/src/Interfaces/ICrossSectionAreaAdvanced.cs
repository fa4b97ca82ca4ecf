/*
 * A resizable graph area that exposes the point sets it visualizes, read-only.
 */
using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.GraphControls.Interfaces
{
    internal interface ICrossSectionAreaAdvanced : IGraphArea, IResizableArea
    {
        IEnumerable<IVisualizablePoints> PointsToVisualize { get; }
    }
}
