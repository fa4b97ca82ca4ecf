/*
 * Zooms the default map to the combined extent of the project's element feature classes. It keeps
 * elements that have both a feature class and a layer, at least one feature, a class type other
 * than the three falling types, and an internal name other than "ConnectionLine". Each remaining
 * non-empty dataset extent is copied, projected to the map's spatial reference and unioned into
 * one envelope. If the union stays empty, the map extent is left unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using Fog.Extension.Impl;
using FOG.Extension.Properties;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using FOG.Common;
using ESRI.ArcGIS.Geometry;

namespace Fog.Extension.Utilities
{
	public abstract class ZoomFullExtentCommand : FogMxCommand
	{
		public ZoomFullExtentCommand()
		{
			BitmapName = "Fog.Extension.Utilities.res.ZoomFullExtentBitmap.bmp";
			CommandName = "FOG_ZoomFullExtent";
			ResetCaptionMessageTooltip();
		}

		#region Function members
		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown, Resources.ZOOM_FULL_EXTENT_COMMAND_CAPTION, Resources.ZOOM_FULL_EXTENT_COMMAND_MESSAGE, Resources.ZOOM_FULL_EXTENT_COMMAND_TOOLTIP);
		}

		protected override void OnClicked()
		{
			ZoomToFullExtent();
		}

		protected override bool IsEnabled()
		{
			// Unlike the other commands, this one skips base.IsEnabled and only requires an open
			// project.
			return CurrentProject != null;
		}

		private void ZoomToFullExtent()
		{
			var elements = CurrentProject.Structure.Elements;
			var map = Context.DefaultMapContext.Map;
			IEnvelope total = new EnvelopeClass();
			// The total envelope takes the map's spatial reference first, so every projected
			// extent is unioned in one coordinate system.
			total.SpatialReference = map.SpatialReference;
            var excudedElementTypes = new HashSet<ObjectClassType>
            {
                ObjectClassType.FallingFlow,
                ObjectClassType.FallingElement,
                ObjectClassType.SimpleFallingElement
            };
            var source = (from element in elements
                          where !excudedElementTypes.Contains(element.ClassType)
                          where element.ESRIFeatureClass != null &&
                                element.ESRIFeatureLayer != null
                          where element.InternalName != "ConnectionLine"
                          where element.ESRIFeatureClass.FeatureCount(null) > 0
                          select element).ToList();
			foreach (var element in source)
			{
				var geoDataset = element.ESRIFeatureClass as IGeoDataset;
				if (geoDataset == null)
					continue;

				if (GeometryUtils.IsNullOrEmpty(geoDataset.Extent))
					continue;
				// The extent is copied before projecting, so the object returned by Extent is not
				// itself reprojected.
				var envelope = GeometryUtils.CreateCopy(geoDataset.Extent);
				GeometryUtils.Project(envelope, total.SpatialReference);

				total.Union(envelope);
			}

			if (!GeometryUtils.IsNullOrEmpty(total))
			{
				Context.DefaultMapContext.SetMapExtent(total, 5);
				Context.DefaultMapContext.Refresh();
			}
		}
		#endregion Function members
	} // ZoomFullExtentCommand
} // Fog.Extension.Utilities
