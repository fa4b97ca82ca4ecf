/*
 * Finds the objects of one named element whose shapes intersect a selection geometry, and returns
 * their object names. The element's id and object id make up each name. An empty list comes back
 * when the element is unknown, has no object group or lacks an id field.
 */
using System;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Structure;

namespace FOG.Project.Network.Location
{
	public class FogElementItemsLocator
	{
		private readonly IFogStructure m_structure;

		public FogElementItemsLocator(IFogStructure structure)
		{
			if (structure == null) { throw new ArgumentNullException("structure"); }
			m_structure = structure;
		}

		public IFogGroupObjectNamesList Find(string elementName, IGeometry selection)
		{
			var results = new FogGroupObjectNamesList();
			var element = m_structure[elementName];
			if (element == null)
			{
				return results;
			}

			var fogObjectGroup = element.FogObjectGroup;
			var idFieldIndex = element.Fields.IDField.ESRIIndex;

			// A negative index means the id field is not present in the element's table.
			if (fogObjectGroup == null || idFieldIndex < 0)
			{
				return results;
			}

			// The selection is copied into the element's spatial reference so the intersection
			// test compares coordinates in the same system.
			var projectedSelection = selection.CopyAndProject(element.ESRISpatialReference);
			// The query reads only the fields that are needed and skips rows whose id is null
			// before they reach the cursor.
			var spatialFilter = GdbUtils.CreateSpatialFilter(FogQueryConstructor.MakeFieldsList(element, true, true, element.Fields.IDFieldName),
			                                                 FogQueryConstructor.FieldIsNotNull(element.Fields.IDField.ESRIName),
			                                                 projectedSelection, element.Fields.ShapeFieldName, esriSpatialRelEnum.esriSpatialRelIntersects);
			using (var cursor = element.Search(spatialFilter))
			{
				// With an empty projected selection, features are kept whatever their shape.
				// Otherwise features with a null or empty shape are dropped. In both branches,
				// rows with an empty id string produce no name.
				foreach (var fogObjectName in (projectedSelection.IsNullOrEmpty() ? cursor.Features.Select(feature => new { feature, id = (string)feature.GetRowValue(idFieldIndex) }).Where(b => !string.IsNullOrEmpty(b.id)).Select(b => fogObjectGroup.CreateObjectName(b.id, b.feature.OID))
				                                                                  : cursor.Features.Where(feature => !feature.Shape.IsNullOrEmpty()).Select(feature => new { feature, id = (string)feature.GetRowValue(idFieldIndex) }).Where(b => !string.IsNullOrEmpty(b.id)).Select(b => fogObjectGroup.CreateObjectName(b.id, b.feature.OID))))
				{
					results.Add(fogObjectName);
				}
			}

			// Released only after the cursor's using block has ended, because the search needs
			// both the filter and the projected geometry while it runs.
			spatialFilter.ReleaseComObject();
			projectedSelection.ReleaseComObject();

			return results;
		}
	}
}
