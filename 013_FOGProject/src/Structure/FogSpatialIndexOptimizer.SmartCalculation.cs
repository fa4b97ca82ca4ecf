/*
 * Accumulates the overall bounding rectangle of many envelopes, plus the largest and smallest
 * envelope side seen, for the index grid size calculation. Callers add envelopes with AddExtent
 * and then call UpdateExtent to write the collected bounds into Extent; Append merges in another
 * finished result.
 */
using ESRI.ArcGIS.Geometry;
using FOG.Common;

namespace FOG.Project.Structure {
	//For SmartCalculation
	public class FeatureClassExtentAnalysisResult {
		/// <summary>
		/// The bounds start inverted, so the first added envelope replaces each of them.
		/// </summary>
		private double m_xMin = double.MaxValue;
		private double m_xMax = double.MinValue;
		private double m_yMin = double.MaxValue;
		private double m_yMax = double.MinValue;

		public FeatureClassExtentAnalysisResult() {
			// -1 and MaxValue mean nothing has been registered yet, so any real side length
			// replaces them.
			MaxExtentSize = -1;
			MinExtentSize = double.MaxValue;
		}

		public double MaxExtentSize { get; set; }
		public double MinExtentSize { get; set; }
		public IEnvelope Extent { get; private set; }

		/// <summary>
		/// Null or empty envelopes are ignored, and the spatial reference comes from the first
		/// envelope accepted.
		/// </summary>
		public void AddExtent(IEnvelope extent) {
			if (GeometryUtils.IsNullOrEmpty(extent))
				return;

			if (Extent == null)
				Extent = new EnvelopeClass {
					SpatialReference = extent.SpatialReference
				};

			m_xMin = System.Math.Min(m_xMin, extent.XMin);
			m_xMax = System.Math.Max(m_xMax, extent.XMax);
			m_yMin = System.Math.Min(m_yMin, extent.YMin);
			m_yMax = System.Math.Max(m_yMax, extent.YMax);

			RegisterFeatureExtent(extent.Width, extent.Height);
		}
		/// <summary>
		/// For a 30 by 10 envelope, 30 competes for MaxExtentSize and 10 competes for
		/// MinExtentSize; a point gives 0 for both.
		/// </summary>
		private void RegisterFeatureExtent(double width, double height) {
			double max = System.Math.Max(width, height);
			double min = System.Math.Min(width, height);
			if (max > MaxExtentSize)
				MaxExtentSize = max;
			if (min < MinExtentSize)
				MinExtentSize = min;
		}

		/// <summary>
		/// The corners may come in any order: (5, 8, 1, 2) widens the bounds to x 1..5 and y 2..8,
		/// and registers sides 4 and 6.
		/// </summary>
		public void AddExtent(double x1, double y1, double x2, double y2) {
			if (Extent == null)
				Extent = new EnvelopeClass();

			m_xMin = System.Math.Min(m_xMin, System.Math.Min(x1, x2));
			m_xMax = System.Math.Max(m_xMax, System.Math.Max(x1, x2));
			m_yMin = System.Math.Min(m_yMin, System.Math.Min(y1, y2));
			m_yMax = System.Math.Max(m_yMax, System.Math.Max(y1, y2));

			RegisterFeatureExtent(System.Math.Abs(x2 - x1), System.Math.Abs(y2 - y1));
		}

		/// <summary>
		/// If m_xMin is still untouched, no envelope was added, so Extent keeps no coordinates.
		/// </summary>
		public void UpdateExtent() {
			if (m_xMin != double.MaxValue)
				Extent.PutCoords(m_xMin, m_yMin, m_xMax, m_yMax);
		}

		public void Append(FeatureClassExtentAnalysisResult otherExtent) {
			if (GeometryUtils.IsNullOrEmpty(otherExtent.Extent))
				return;
			if (GeometryUtils.IsNullOrEmpty(Extent))
				Extent = GeometryUtils.CreateCopy(otherExtent.Extent);
			else
				Extent.Union(GeometryUtils.CopyAndProject(otherExtent.Extent, Extent.SpatialReference));

			MaxExtentSize = System.Math.Max(MaxExtentSize, otherExtent.MaxExtentSize);
			MinExtentSize = System.Math.Min(MinExtentSize, otherExtent.MinExtentSize);
		}

	}


}
