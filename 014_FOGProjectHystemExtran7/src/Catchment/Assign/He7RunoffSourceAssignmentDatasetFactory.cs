/*
 * Picks the assignment dataset class from the element's InternalName. Building, Road, Green, Water
 * and StormwaterTreatment get the area source dataset, VirtualArea gets the virtual area dataset,
 * and PointSource gets the point source dataset. Any other name throws InvalidOperationException.
 * The element must also be an IFogDataLayerSet, otherwise the cast throws. Names are compared
 * exactly, with case sensitivity.
 */
using System;
using FOG.Interfaces;
using FOG.Project.Catchment;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
	internal class He7RunoffSourceAssignmentDatasetFactory : IHe7RunoffSourceAssignmentDatasetFactory
	{
		public IHe7RunoffSourceAssignmentDataset CreateDataset(IFogElement element)
		{
            var dataLayerSet = (IFogDataLayerSet) element;
            if ((dataLayerSet.InternalName == "Building") || 
			    (dataLayerSet.InternalName == "Road") ||
			    (dataLayerSet.InternalName == "Green") ||
			    (dataLayerSet.InternalName == "Water"))
			{
				return new He7RunoffAreaSourceAssignmentDataset(element);
            }
            if (dataLayerSet.InternalName == "VirtualArea")
            {
				return new He7VirtualRunoffAreaAssignmentDataset(element);
            }
            if (dataLayerSet.InternalName == "PointSource")
            {
				return new He7RunoffPointSourceAssignmentDataset(element);
            }
			if (dataLayerSet.InternalName == "StormwaterTreatment")
			{
				return new He7RunoffAreaSourceAssignmentDataset(element);
			}
			throw new InvalidOperationException("Unexpected element");
		}
	}
}
