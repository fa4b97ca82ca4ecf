/*
 * Turns twelve rain rasters into per-model-cell rain values. GetRainSeriesFromRasters first
 * measures each model cell's area. Then, for each 5-minute step, it opens the matching raster,
 * converts it to polygons and intersects those polygons with the model cells. The summing step
 * adds gridcode times overlap area per cell, and FillValuesToRainSeries divides each sum by the
 * cell's full area and scales it by 0.1. Results go into that step's slot of the cell's 12-element
 * array. The result is keyed by model element ID, so every model cell appears, with zeros where no
 * raster polygon overlaps it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.Utilities.Quick.Intersections;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;


namespace FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents
{
	internal class RainSeriesCalculator : IHe7RainSeries2DCalculator
	{
		/// <summary>
		/// This method takes a raster workspace and the model area features and returns a dictionary with
		/// 12 datablocks. Each datablock contains the rain (in mm/h) per model element for the particular
		/// time block (time block 0 equals 5min, block 1 equals 10min etc.).
		/// </summary>
		public IDictionary<int, double[]> GetRainSeriesFromRasters(IRasterWorkspaceEx rasterWorkspace,
			IFeatureClass modelFeatureClass, IFogProgressBar progressBar)
		{
			// 37 shares are one for the area pass plus three for each of the 12 rasters (polygon
			// conversion, intersection, summing); each using block below consumes one share.
			progressBar.PrepareSimpleTaskSharing(37);
			IDictionary<int, double> modelCellAreas;

			using (IFogProgressBar progressBarShareCoverer = progressBar.CreateShareCoverer())
			{
				modelCellAreas = GetModelCellAreas(modelFeatureClass, progressBarShareCoverer);
			}

			// Create raster feature classes
			const int c_rasterSpacingMinutes = 5;
			const int c_dataBlocksCount = 12;

			// Initialize the list of zero rain for each model element for each of the 12 time series (datablocks).
			var rainSeries = new Dictionary<int, double[]>();
			// Every model cell gets an array of 12 zeros up front, so a cell that no raster
			// polygon overlaps in a step still reports 0 for it.
			foreach (int modelCellId in modelCellAreas.Keys)
			{
				rainSeries.Add(modelCellId, Enumerable.Repeat(0.0, c_dataBlocksCount).ToArray());
			}

			var rasterFeatureProvider = new RasterFeatureClassProvider();
			// Resolves the common name prefix once, before any conversion work starts; it throws a
			// validation exception unless the workspace holds a single complete set of twelve
			// rasters.
			string rasterPrefix = RasterPrefixProvider.GetRasterPrefix(rasterWorkspace);

			// For each raster file we create a polygon feature class
			for (int index = 0; index < c_dataBlocksCount; index++)
			{
				// Index 0 gives 5 minutes and the name prefix + "05"; index 11 gives 60 and prefix
				// + "60", matching the time strings the prefix provider checks.
				int currentRasterMinutes = (index + 1) * c_rasterSpacingMinutes;
				string rasterName = string.Format("{0}{1:D2}", rasterPrefix, currentRasterMinutes);
				IRasterDataset rasterDataset = rasterWorkspace.OpenRasterDataset(rasterName);
				IFeatureClass rasterFeatureClass;
				IFeatureClass intersectedFeatureClass;
				IDictionary<int, double> cellValuesMultipliedByArea;

				using (IFogProgressBar progressBarShareCoverer = progressBar.CreateShareCoverer())
				{
					rasterFeatureClass =
						rasterFeatureProvider.CreateRasterFeatureClass(rasterDataset, rasterName,
							progressBarShareCoverer);
				}

				using (IFogProgressBar progressBarShareCoverer = progressBar.CreateShareCoverer())
				{
					intersectedFeatureClass = CreateIntersectedFeatureClass(modelFeatureClass, rasterFeatureClass,
						progressBarShareCoverer);
				}

				using (IFogProgressBar progressBarShareCoverer = progressBar.CreateShareCoverer())
				{
					cellValuesMultipliedByArea =
						GetRainMultipliedByAreaFromInterectedFeatureClass(intersectedFeatureClass, progressBarShareCoverer);
				}

				// Only cells present in the intersection are overwritten for this index; the
				// others keep 0.
				FillValuesToRainSeries(rainSeries, cellValuesMultipliedByArea, modelCellAreas, index);
			}

			return rainSeries;
		}

		/// <summary>
		/// Converts area-weighted sums into a mean per cell: 0.1 × Σ(gridcode × overlap area) /
		/// cell area. Example: a cell of area 100 covered by 60 of gridcode 20 and 40 of gridcode
		/// 10 sums to 1600, giving 0.1 × 1600 / 100 = 1.6. Parts of a cell covered by no raster
		/// polygon add nothing to the sum.
		/// </summary>
		private void FillValuesToRainSeries(IDictionary<int, double[]> rainSeries, IDictionary<int, double> valuesWithArea,
			IDictionary<int, double> modelCellAreas, int timeIndex)
		{
			foreach (int cellId in valuesWithArea.Keys)
			{
				double value = 0;
				// The indexer has no fallback, so modelCellAreas must hold every ID that appears
				// in the intersection output.
				double area = modelCellAreas[cellId];

				// We can't divide by 0.
				if (area > Double.Epsilon)
				{
					// Scale the area-weighted raster value by 0.1.
					value = 0.1*valuesWithArea[cellId]/area;
				}

				// Areas at or below Double.Epsilon leave the value at 0 rather than dividing.
				rainSeries[cellId][timeIndex] = value;
			}
		}

		/// <summary>
		/// Each output feature is one piece of a model cell lying inside one raster polygon,
		/// carrying the attributes of both classes.
		/// </summary>
		private IFeatureClass CreateIntersectedFeatureClass(IFeatureClass modelFeatureClass,
			IFeatureClass rasterFeatureClass, IFogProgressBar progressBar)
		{
			var quickIntersectionClassConstructor = new QuickIntersectionClassConstructor();
			quickIntersectionClassConstructor.ContainerClass = modelFeatureClass;
			quickIntersectionClassConstructor.InnerClass = rasterFeatureClass;
			quickIntersectionClassConstructor.ProgressBar = progressBar;
			// All attributes are joined, as the summing step reads "ID" and "gridcode" from the
			// output.
			quickIntersectionClassConstructor.AttributeJoiningPolicy = QuickIntersectionAttributes.All;
			quickIntersectionClassConstructor.OutputGeometryType = QuickIntersectionOutputGeometry.SameAsInput;
			// The tolerance comes from the model class's spatial reference, so both inputs are
			// snapped at the model's precision.
			quickIntersectionClassConstructor.ClusterTolerance =
				GeometryUtils.GetSpatialReferenceTolerance(GdbUtils.GetSpatialReference(modelFeatureClass));

			return ((IQuickIntersectionClassConstructor) quickIntersectionClassConstructor).CreateIntersection(null);
		}

		/// <summary>
		/// Sums gridcode × piece area per model element ID over all intersection pieces, so a cell
		/// split across several raster polygons gets one combined total.
		/// </summary>
		private IDictionary<int, double> GetRainMultipliedByAreaFromInterectedFeatureClass(
			IFeatureClass intersectionFeatureClass, IFogProgressBar progressBar)
		{
			IDictionary<int, double> modelElementsWithValues = new Dictionary<int, double>(); // modelElementId, (value * area)
			int modelElementIdFieldIndex = intersectionFeatureClass.FindField("ID");
			int rainValueFieldIndex = intersectionFeatureClass.FindField("gridcode");
			// A recycling cursor reuses one feature object, which is why every value is read
			// before NextFeature is called.
			IFeatureCursor featureCursor = intersectionFeatureClass.Search(null, true);
			progressBar.Initialize(Resources.CREATING_MAPPING_PROGRESS, intersectionFeatureClass.FeatureCount(null));

			// iterate over features
			IFeature feature = featureCursor.NextFeature();
			while (feature != null)
			{
				double area = ((IArea) feature.Shape).Area;
				var modelElementId = (int) feature.get_Value(modelElementIdFieldIndex);
				// The unboxing cast requires the gridcode field to hold a 32-bit integer.
				var rainValue = (int) feature.get_Value(rainValueFieldIndex);

				double valueTimesArea = area*rainValue;

				if (!modelElementsWithValues.ContainsKey(modelElementId))
				{
					modelElementsWithValues.Add(modelElementId, valueTimesArea);
				}
				else
				{
					modelElementsWithValues[modelElementId] += valueTimesArea;
				}

				feature = featureCursor.NextFeature();
				progressBar.Step();
			}

			Marshal.ReleaseComObject(featureCursor);
			return modelElementsWithValues;
		}

		/// <summary>
		/// Maps each model element ID to its polygon area; if two features share an ID, the later
		/// one overwrites the earlier area.
		/// </summary>
		private IDictionary<int, double> GetModelCellAreas(IFeatureClass modelFeatureClass, IFogProgressBar progressBar)
		{
			IDictionary<int, double> cellAreas = new Dictionary<int, double>();
			int modelElementIdFieldIndex = modelFeatureClass.FindField("ID");
			IFeatureCursor featureCursor = modelFeatureClass.Search(null, true);
			progressBar.Initialize(Resources.CREATING_MAPPING_PROGRESS, modelFeatureClass.FeatureCount(null));

			// iterate over features
			IFeature feature = featureCursor.NextFeature();
			while (feature != null)
			{
				double area = ((IArea) feature.Shape).Area;
				var modelElementId = (int) feature.get_Value(modelElementIdFieldIndex);

				cellAreas[modelElementId] = area;

				feature = featureCursor.NextFeature();
				progressBar.Step();
			}

			Marshal.ReleaseComObject(featureCursor);
			return cellAreas;
		}
	}
}
