/*
 * Finds selected pipes by delegating to the element locator, fixed to the element named "Pipe".
 * The result is that element's objects intersecting the selection.
 */
using System;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using FOG.Project.Structure;

namespace FOG.Project.Network.Location
{
	public class FogSelectedPipesLocator
	{
		private readonly FogElementItemsLocator m_innerLocator;

		public FogSelectedPipesLocator(IFogStructure structure)
		{
			if (structure == null) { throw new ArgumentNullException("structure"); }
			m_innerLocator = new FogElementItemsLocator(structure);
		}

		public IFogGroupObjectNamesList FindSelectedPipes(IGeometry selection)
		{
			return m_innerLocator.Find("Pipe", selection);
		}
	}
}
