/*
 * Collects the site layers that can take part in automatic assignment under the given options.
 * Point-source types consider only the structure's PointSource layer, while other types filter
 * options.SiteLayers, with null meaning none. A layer qualifies if it has an element and, for
 * Thiessen, polygon geometry. With SelectedData it also needs a valid feature layer whose
 * selection contains a feature with a non-null id. Dispose clears the list.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Catchment;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Site
{
	internal class ValidSiteLayers : IDisposable
	{
		private readonly IHe7AutomaticAssigningOptions m_options;

		private readonly List<IFogSiteLayer> m_validSiteLayers = new List<IFogSiteLayer>();

		public ValidSiteLayers(IFogStructure structure, IHe7AutomaticAssigningOptions options)
		{
			m_options = options;
			if (options == null)
			{
				throw new ArgumentNullException(nameof(options));
			}

			// For both point-source types the configured SiteLayers list is ignored.
			if (options.AssignmentSourceType == AssignmentSourceType.StormPointSource ||
				options.AssignmentSourceType == AssignmentSourceType.SanitaryPointSource)
			{
				IFogSiteLayer iFogSiteLayer = structure["PointSource"].SiteLayer;
				if (CheckIfSiteLayerIsCompatibeWithOptions(iFogSiteLayer))
				{
					m_validSiteLayers.Add(iFogSiteLayer);
				}
				return;
			}

			if (options.SiteLayers == null)
			{
				return;
			}
			foreach (IFogSiteLayer siteLayer in options.SiteLayers)
			{
				if (CheckIfSiteLayerIsCompatibeWithOptions(siteLayer))
				{
					m_validSiteLayers.Add(siteLayer);
				}
			}
		}

		private bool CheckIfSiteLayerIsCompatibeWithOptions(IFogSiteLayer siteLayer)
		{
			if (siteLayer == null || siteLayer.Element == null)
			{
				return false;
			}

			if (m_options.Method == CatchmentAssigningMethod.Thiessen &&
				siteLayer.Element.GeometryType != GeometryType.Polygon)
			{
				return false;
			}

			// Without SelectedData there is no selection check, so any layer that passes the
			// earlier checks qualifies.
			if (!m_options.SelectedData)
			{
				return true;
			}

			IFogElement element = siteLayer.Element;
			if (!element.IsFeatureLayer)
			{
				return false;
			}
			IFeatureLayer featureLayer = element.ESRIFeatureLayer;
			if (featureLayer == null || !featureLayer.Valid)
			{
				return false;
			}

			IFogField idField = element.Fields.IDField;

			// Only selected features with a non-null id count, so a selection made up only of
			// null-id features rejects the layer.
			IQueryFilter qf = GdbUtils.CreateQueryFilter(string.Empty, FogQueryConstructor.FieldIsNotNull(idField.ESRIName));
			return featureLayer.HasNotEmptySelection(qf);
		}

		public int Count => m_validSiteLayers.Count;

		public IEnumerable<IFogSiteLayer> ValidLayers => m_validSiteLayers;

		/// <summary>
		/// ValidLayers returns this same list, so enumerating it after Dispose yields nothing.
		/// </summary>
		public void Dispose()
		{
			m_validSiteLayers.Clear();
		}
	}
}
